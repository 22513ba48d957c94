/*
 * Builds SII requests from DatosIVABase rows for received-invoice cancellations and for
 * intra-community operations, both registrations and cancellations, then sends them and records a
 * result for each invoice. GenerarIntracomunitarias and GenerarIntracomunitariasBajas create a
 * request through _Sii, fill its header from _VersionSII, _cNifEmpresa and _cNombreEmpresa, and
 * fill one record per row through the identification and detail helpers. They then pass the
 * request to their *Envio method. When _lEnvioAEAT is false, that method only writes a file and
 * marks the rows pending. Otherwise it saves the request, calls the service, saves the response
 * and processes its lines. _cErrorMessage is the shared state that decides the returned success
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.S50.CloudId;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.ValidationsAttribute;
using Sage.O365Management;
using brinoria.contabilidad;
using brinoria.objetos;
using brinoria.tpv;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII;

public partial class AdaptadorComponenteSII
{
	/// <summary>
	/// Fills the fiscal year and period of a received-invoice cancellation. The year is the year of
	/// the chosen date turned into a string, and ObtenerPeriodo gets the same date together with
	/// _PeriodoFactura, so the year and the period always come from one date.
	/// </summary>
	private void GenerarRecibidasBajasPeriodoImpositivo(ref IFactura toBajaFR, DatosIVABase toFactura)
	{
		// The accounting-entry date wins whenever it has a value, and the issue date is used only
		// when it is null. Intra-community records below always use the issue date.
		if (toFactura._FechaAsiento.HasValue)
		{
			toBajaFR.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(toFactura._FechaAsiento).Year.ToString().Trim();
			toBajaFR.PeriodoImpositivo.Periodo = ObtenerPeriodo(toFactura._FechaAsiento, toFactura._PeriodoFactura);
		}
		else
		{
			toBajaFR.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(toFactura._FechaExpedicion).Year.ToString().Trim();
			toBajaFR.PeriodoImpositivo.Periodo = ObtenerPeriodo(toFactura._FechaExpedicion, toFactura._PeriodoFactura);
		}
	}

	/// <summary>
	/// Sets the identification of a received invoice being cancelled. A blank
	/// _NumeroFacturaExpedicion falls back to _Factura, and only that fallback is uppercased when
	/// _SIIHistMayus is set.
	/// </summary>
	private void GenerarRecibidasBajasIdentificacionFactura(ref IFactura toBajaFR, DatosIVABase toFactura)
	{
		string numeroFactura = toFactura._NumeroFacturaExpedicion;
		if (string.IsNullOrWhiteSpace(numeroFactura))
		{
			numeroFactura = toFactura._Factura;
			if (toFactura._SIIHistMayus)
			{
				numeroFactura = numeroFactura.ToUpper();
			}
		}
		toBajaFR.IDFactura.NumSerieFacturaEmisor = numeroFactura;
		toBajaFR.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._FechaExpedicion);
		toBajaFR.IDFactura.IDEmisorFactura.NombreRazon = toFactura._NombreRazonSocial;
		string nif = toFactura._NIF;
		TipoIdentificacionFiscal tipoIdentificacion = toFactura._TipoIdentificacion;
		PersonaFisicaJuridicaIDTypeType idType = ObtenerIdentificacionFiscal(tipoIdentificacion);
		// A Spanish NIF whose type maps to something other than NotSpecified is written directly
		// as NIF, and the method returns without touching IDOtro. Every other case goes through
		// the IDOtro block below.
		if (tipoIdentificacion == TipoIdentificacionFiscal.NIF && idType != PersonaFisicaJuridicaIDTypeType.NotSpecified)
		{
			toBajaFR.IDFactura.IDEmisorFactura.NIF = nif;
			return;
		}
		string pais = toFactura._LetraPais;
		// When no tax id is present, the country letter is sent as the ID, so IDOtro.ID is never
		// left blank because of an empty NIF.
		if (string.IsNullOrWhiteSpace(nif))
		{
			nif = pais;
		}
		toBajaFR.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = true;
		toBajaFR.IDFactura.IDEmisorFactura.IDOtro.CodigoPais = ObtenerCodigoPais(pais);
		toBajaFR.IDFactura.IDEmisorFactura.IDOtro.IDType = idType;
		toBajaFR.IDFactura.IDEmisorFactura.IDOtro.ID = nif;
	}

	/// <summary>
	/// Records a Pendiente result for every row when nothing was sent to the tax agency. Each row
	/// uses the territory of the first row. toFilas[0] is read only inside the loop, so an empty
	/// list simply records nothing.
	/// </summary>
	private void GenerarRespuestaModelosSinEnvio(List<ILibroFila> toFilas, bool tlBaja)
	{
		IEnumerator<ILibroFila> enumerator = default(IEnumerator<ILibroFila>);
		try
		{
			enumerator = toFilas.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ILibroFila current = enumerator.Current;
				TipoEnvioModelos lTipoEnvio = TipoEnvioModelos.Pendiente;
				string cTerritorio = toFilas[0]._Territorio;
				GenerarRespuestaModelosBaseSinEnvio(lTipoEnvio, current._NIF, current._Codigo, current._IdentificacionFactura, current._Factura, cTerritorio, current._FechaExpedicion);
			}
		}
		finally
		{
			enumerator?.Dispose();
		}
	}

	/// <summary>
	/// Turns the lines of a received-invoice registration response into per-invoice results. A null
	/// response, or one whose RespuestaLinea was never instantiated, records nothing.
	/// </summary>
	private void GenerarRespuestaModelos(IRespuestaAltaFacturasRecibidas toRespuestaSII, List<ILibroFila> toFilas)
	{
		if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
		{
			// The send type is decided once from the first row and applied to every line. It is
			// Alta when _SIITeSig is 1 or _ProximoEnvio is Alta, and Modificacion in every other
			// case.
			TipoEnvioModelos tipoEnvio = (((DatosIVABase)toFilas[0])._SIITeSig == 1 || toFilas[0]._ProximoEnvio == TipoEnvioModelos.Alta) ? TipoEnvioModelos.Alta : TipoEnvioModelos.Modificacion;
			string cTerritorio = toFilas[0]._Territorio;
			int ultima = toRespuestaSII.RespuestaLinea.Count - 1;
			for (int i = 0; i <= ultima; i++)
			{
				// Each line is cast to the concrete RespuestaFactura type, so a line of any other
				// type would throw InvalidCastException here.
				CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura toRespuestaFactura = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura)toRespuestaSII.RespuestaLinea.Get(i);
				GenerarRespuestaModelosFactura(toRespuestaFactura, tipoEnvio, cTerritorio);
			}
		}
	}

	/// <summary>
	/// Same as the registration overload, except that every line is recorded as Baja without
	/// looking at the rows' flags.
	/// </summary>
	private void GenerarRespuestaModelos(IRespuestaBajaFacturasRecibidas toRespuestaSII, List<ILibroFila> toFilas)
	{
		if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
		{
			TipoEnvioModelos tENVIO_BAJA = TipoEnvioModelos.Baja;
			string cTerritorio = toFilas[0]._Territorio;
			int ultima = toRespuestaSII.RespuestaLinea.Count - 1;
			for (int i = 0; i <= ultima; i++)
			{
				CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura toRespuestaFactura = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura)toRespuestaSII.RespuestaLinea.Get(i);
				GenerarRespuestaModelosFactura(toRespuestaFactura, tENVIO_BAJA, cTerritorio);
			}
		}
	}

	/// <summary>
	/// Builds one intra-community registration request that holds all rows. An empty list returns
	/// true without creating or sending anything.
	/// </summary>
	private bool GenerarIntracomunitarias(List<ILibroFila> toFilas)
	{
		if (toFilas.Count() <= 0)
		{
			return true;
		}
		IAltaIntracomunitarias toFilaBaseIntracomunitarias = _Sii.CreateAltaIntracomunitarias();
		// The header, including A0 or A1, comes from the first row only, so all rows in one call
		// share that communication type.
		GenerarIntracomunitariasCabecera(ref toFilaBaseIntracomunitarias, toFilas[0]);
		DatosIVABase datosIVABase = null;
		int ultima = toFilas.Count - 1;
		for (int i = 0; i <= ultima; i++)
		{
			datosIVABase = (DatosIVABase)toFilas[i];
			IIntracomunitaria intracomunitaria = toFilaBaseIntracomunitarias.RegistroIntracomunitaria.Create();
			intracomunitaria.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(datosIVABase._FechaExpedicion).Year.ToString().Trim();
			intracomunitaria.PeriodoImpositivo.Periodo = ObtenerPeriodo(datosIVABase._FechaExpedicion, datosIVABase._PeriodoFactura);
			// The identification helper receives the header's Titular. The header therefore has to
			// be filled first, because rows with _Tipo 2 copy the company as issuer.
			GenerarIntracomunitariasIdentificacionFactura(ref intracomunitaria, toFilaBaseIntracomunitarias.Cabecera.Titular, datosIVABase);
			GenerarIntracomunitariasEntidadSucedida(ref intracomunitaria, datosIVABase);
			GenerarIntracomunitariasRegistroPrevio(ref intracomunitaria, datosIVABase);
			GenerarIntracomunitariasContraparte(ref intracomunitaria, datosIVABase);
			GenerarIntracomunitariasDatosIntracomunitaria(ref intracomunitaria, datosIVABase);
			// The billing-agreement registration number is copied unchanged from _Autorizacion.
			intracomunitaria.OperacionIntracomunitaria.NumRegistroAcuerdoFacturacion = datosIVABase._Autorizacion;
			toFilaBaseIntracomunitarias.RegistroIntracomunitaria.Add(intracomunitaria);
		}
		return GenerarIntracomunitariasEnvio(toFilaBaseIntracomunitarias, toFilas);
	}

	/// <summary>
	/// Sends or writes an intra-community registration request. It returns true only when the
	/// service was called and _cErrorMessage is blank afterwards.
	/// </summary>
	private bool GenerarIntracomunitariasEnvio(IAltaIntracomunitarias toAltasI, List<ILibroFila> toFilas)
	{
		// Without sending, it writes the SOAP file and marks the rows pending. It returns false
		// and appends an informational message to _cErrorMessage, so callers see that nothing was
		// submitted.
		if (!_lEnvioAEAT)
		{
			GenerarFicheroSIISoapLevel1("INTRACOM", toAltasI, false);
			GenerarRespuestaModelosSinEnvio(toFilas, false);
			_cErrorMessage += "Ficheros de facturas intracomunitarias generados correctamente.\r\n";
			return false;
		}
		// The request is saved before contacting the service. If saving fails, the method stops
		// before anything is sent.
		if (!GuardarFicheroSII("INTRACOM", false, toAltasI))
		{
			return false;
		}
		IRespuestaAltaIntracomunitarias respuesta = null;
		try
		{
			respuesta = _Sii.AltaIntracomunitarias(toAltasI);
		}
		catch (Exception ex)
		{
			// A service exception replaces any earlier text in _cErrorMessage instead of appending
			// to it.
			_cErrorMessage = ex.Message;
			return false;
		}
		// The response is saved for reference, and its save result does not affect the returned
		// value.
		GuardarFicheroSII("INTRACOM", true, respuesta);
		GenerarRespuestaModelos(respuesta, toFilas);
		// _cErrorMessage is not cleared in this method, so any text left in it from earlier also
		// makes this call return false.
		if (!string.IsNullOrWhiteSpace(_cErrorMessage))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Maps numeric codes to SII enums. _TipoOperacionIntra 1 gives A and any other value gives S.
	/// _ClaveDeclarado 1 gives A and any other value gives B. Each string field is trimmed, so none
	/// of them may be null.
	/// </summary>
	private void GenerarIntracomunitariasDatosIntracomunitaria(ref IIntracomunitaria toFI, DatosIVABase toFactura)
	{
		if (toFactura._TipoOperacionIntra == 1)
		{
			toFI.OperacionIntracomunitaria.TipoOperacion = OperacionIntracomunitariaTypeTipoOperacion.A;
		}
		else
		{
			toFI.OperacionIntracomunitaria.TipoOperacion = OperacionIntracomunitariaTypeTipoOperacion.S;
		}
		if (toFactura._ClaveDeclarado == 1)
		{
			toFI.OperacionIntracomunitaria.ClaveDeclarado = OperacionIntracomunitariaTypeClaveDeclarado.A;
		}
		else
		{
			toFI.OperacionIntracomunitaria.ClaveDeclarado = OperacionIntracomunitariaTypeClaveDeclarado.B;
		}
		toFI.OperacionIntracomunitaria.EstadoMiembro = ObtenerCodigoMiembro(toFactura._LetraPais);
		toFI.OperacionIntracomunitaria.PlazoOperacion = Convert.ToString(toFactura._PlazoOperacion).Trim();
		toFI.OperacionIntracomunitaria.DescripcionBienes = toFactura._DescripcionBien.Trim();
		toFI.OperacionIntracomunitaria.FacturasODocumentacion = toFactura._OtrasFacturasDocumentacion.Trim();
		// Address, town and postal code are joined with single spaces after trimming. For example,
		// "A", "" and "C" give "A  C" with two spaces, because an empty part keeps its separators.
		toFI.OperacionIntracomunitaria.DireccionOperador = toFactura._DireccionOperador.Trim() + " " + toFactura._Poblacion.Trim() + " " + toFactura._CodPostal.Trim();
	}

	/// <summary>
	/// The counterparty is always identified through IDOtro with a country code, never through the
	/// NIF field. A blank NIF is replaced by the country letter.
	/// </summary>
	private void GenerarIntracomunitariasContraparte(ref IIntracomunitaria toFI, DatosIVABase toFactura)
	{
		string pais = toFactura._LetraPais;
		string nif = toFactura._NIF.Trim();
		if (string.IsNullOrWhiteSpace(nif))
		{
			nif = pais;
		}
		toFI.Contraparte.NombreRazon = toFactura._NombreRazonSocial.Trim();
		toFI.Contraparte.IDOtro.CodigoPaisSpecified = true;
		toFI.Contraparte.IDOtro.CodigoPais = ObtenerCodigoPais(pais);
		toFI.Contraparte.IDOtro.IDType = ObtenerIdentificacionFiscal(toFactura._TipoIdentificacion);
		toFI.Contraparte.IDOtro.ID = nif;
	}

	/// <summary>
	/// The successor entity is added only on SII version 1.1 or later and only when its NIF is not
	/// blank. Otherwise EntidadSucedida stays uninstantiated.
	/// </summary>
	private void GenerarIntracomunitariasEntidadSucedida(ref IIntracomunitaria toFI, DatosIVABase toFactura)
	{
		string nifSucedida = toFactura._SIINifSuc.Trim();
		if (_lVersion11oSuperior && !string.IsNullOrWhiteSpace(nifSucedida))
		{
			toFI.OperacionIntracomunitaria.EntidadSucedidaInstantiated = true;
			toFI.OperacionIntracomunitaria.EntidadSucedida.NIF = nifSucedida;
			toFI.OperacionIntracomunitaria.EntidadSucedida.NombreRazon = toFactura._SIIRazSuc.Trim();
		}
	}

	/// <summary>
	/// The prior-registration flag is set to S only when _SIIPrevio is true. If not, both the flag
	/// and its Specified marker keep the values the created record had.
	/// </summary>
	private void GenerarIntracomunitariasRegistroPrevio(ref IIntracomunitaria toFI, DatosIVABase toFactura)
	{
		if (toFactura._SIIPrevio)
		{
			toFI.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetenciaSpecified = true;
			toFI.OperacionIntracomunitaria.RegPrevioGGEEoREDEMEoCompetencia = RegPrevioGGEEoREDEMEoCompetenciaType.S;
		}
	}

	/// <summary>
	/// For _Tipo 2 the company that holds the books is the issuer, copied from the header Titular.
	/// For any other value, the counterparty is the issuer and is identified through IDOtro, with a
	/// blank NIF replaced by the country letter.
	/// </summary>
	private void GenerarIntracomunitariasIdentificacionFactura(ref IIntracomunitaria toFI, IPersonaFisicaJuridica toTitular, DatosIVABase toFactura)
	{
		string pais = toFactura._LetraPais;
		string nif = toFactura._NIF.Trim();
		string numeroFactura = toFactura._NumeroFacturaExpedicion;
		if (string.IsNullOrWhiteSpace(numeroFactura))
		{
			numeroFactura = toFactura._Factura;
			if (toFactura._SIIHistMayus)
			{
				numeroFactura = numeroFactura.ToUpper();
			}
		}
		if (toFactura._Tipo == 2)
		{
			toFI.IDFactura.IDEmisorFactura.NIF = toTitular.NIF;
			toFI.IDFactura.IDEmisorFactura.NombreRazon = toTitular.NombreRazon;
		}
		else
		{
			PersonaFisicaJuridicaIDTypeType idType = ObtenerIdentificacionFiscal(toFactura._TipoIdentificacion);
			if (string.IsNullOrWhiteSpace(nif))
			{
				nif = pais;
			}
			toFI.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = true;
			toFI.IDFactura.IDEmisorFactura.IDOtro.CodigoPais = ObtenerCodigoPais(pais);
			toFI.IDFactura.IDEmisorFactura.IDOtro.IDType = idType;
			toFI.IDFactura.IDEmisorFactura.IDOtro.ID = nif;
			toFI.IDFactura.IDEmisorFactura.NombreRazon = toFactura._NombreRazonSocial.Trim();
		}
		toFI.IDFactura.NumSerieFacturaEmisor = numeroFactura;
		toFI.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._FechaExpedicion);
	}

	/// <summary>
	/// Fills the registration header. _ProximoEnvio Alta gives A0, and every other value gives A1.
	/// </summary>
	private void GenerarIntracomunitariasCabecera(ref IAltaIntracomunitarias toAltasI, ILibroFila toFila)
	{
		toAltasI.Cabecera.IDVersionSii = _VersionSII;
		if (toFila._ProximoEnvio == TipoEnvioModelos.Alta)
		{
			toAltasI.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
		}
		else
		{
			toAltasI.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A1;
		}
		toAltasI.Cabecera.Titular.NIF = _cNifEmpresa;
		toAltasI.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
	}

	/// <summary>
	/// Builds one intra-community cancellation request for all rows. An empty list returns true
	/// with no request. Unlike registrations, no communication type is set in this header.
	/// </summary>
	private bool GenerarIntracomunitariasBajas(List<ILibroFila> toFilas)
	{
		if (toFilas.Count() <= 0)
		{
			return true;
		}
		IBajaIntracomunitarias bajaIntracomunitarias = _Sii.CreateBajaIntracomunitarias();
		bajaIntracomunitarias.Cabecera.IDVersionSii = _VersionSII;
		bajaIntracomunitarias.Cabecera.Titular.NIF = _cNifEmpresa;
		bajaIntracomunitarias.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
		DatosIVABase datosIVABase = null;
		int ultima = toFilas.Count - 1;
		for (int i = 0; i <= ultima; i++)
		{
			datosIVABase = (DatosIVABase)toFilas[i];
			IFactura factura = bajaIntracomunitarias.RegistroBajaIntracomunitarias.Create();
			// The period is derived from the issue date, exactly as for registrations, so a
			// cancellation points at the same period as the record it removes.
			factura.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(datosIVABase._FechaExpedicion).Year.ToString().Trim();
			factura.PeriodoImpositivo.Periodo = ObtenerPeriodo(datosIVABase._FechaExpedicion, datosIVABase._PeriodoFactura);
			GenerarIntracomunitariasBajasIdentificacionFactura(ref factura, bajaIntracomunitarias.Cabecera.Titular, datosIVABase);
			bajaIntracomunitarias.RegistroBajaIntracomunitarias.Add(factura);
		}
		return GenerarIntracomunitariasBajasEnvio(bajaIntracomunitarias, toFilas);
	}

	/// <summary>
	/// Uses the same issuer rules as the registration identification: _Tipo 2 takes the header
	/// Titular, and other values use IDOtro with the country-letter fallback.
	/// </summary>
	private void GenerarIntracomunitariasBajasIdentificacionFactura(ref IFactura toBajaFI, IPersonaFisicaJuridica toTitular, DatosIVABase toFactura)
	{
		string nif = toFactura._NIF.Trim();
		string pais = toFactura._LetraPais.Trim();
		string numeroFactura = toFactura._NumeroFacturaExpedicion;
		if (string.IsNullOrWhiteSpace(numeroFactura))
		{
			numeroFactura = toFactura._Factura;
			if (toFactura._SIIHistMayus)
			{
				numeroFactura = numeroFactura.ToUpper();
			}
		}
		if (toFactura._Tipo == 2)
		{
			toBajaFI.IDFactura.IDEmisorFactura.NIF = toTitular.NIF;
			toBajaFI.IDFactura.IDEmisorFactura.NombreRazon = toTitular.NombreRazon;
		}
		else
		{
			PersonaFisicaJuridicaIDTypeType idType = ObtenerIdentificacionFiscal(toFactura._TipoIdentificacion);
			if (string.IsNullOrWhiteSpace(nif))
			{
				nif = pais;
			}
			toBajaFI.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = true;
			toBajaFI.IDFactura.IDEmisorFactura.IDOtro.CodigoPais = ObtenerCodigoPais(pais);
			toBajaFI.IDFactura.IDEmisorFactura.IDOtro.IDType = idType;
			toBajaFI.IDFactura.IDEmisorFactura.IDOtro.ID = nif;
			toBajaFI.IDFactura.IDEmisorFactura.NombreRazon = toFactura._NombreRazonSocial;
		}
		toBajaFI.IDFactura.NumSerieFacturaEmisor = numeroFactura;
		toBajaFI.IDFactura.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._FechaExpedicion);
	}

	/// <summary>
	/// Follows the same send and file flow as GenerarIntracomunitariasEnvio, but for cancellations,
	/// and returns true only when the service answered and _cErrorMessage is blank.
	/// </summary>
	private bool GenerarIntracomunitariasBajasEnvio(IBajaIntracomunitarias toBajasFI, List<ILibroFila> toFilas)
	{
		if (!_lEnvioAEAT)
		{
			GenerarFicheroSIISoapLevel1("INTRACOM", toBajasFI, true);
			GenerarRespuestaModelosSinEnvio(toFilas, true);
			_cErrorMessage += "Ficheros de facturas intracomunitarias(bajas) generados correctamente.\r\n";
			return false;
		}
		if (!GuardarFicheroSII("INTRACOM", false, toBajasFI))
		{
			return false;
		}
		IRespuestaBajaIntracomunitarias respuesta = null;
		try
		{
			respuesta = _Sii.BajaIntracomunitarias(toBajasFI);
		}
		catch (Exception ex)
		{
			_cErrorMessage = ex.Message;
			return false;
		}
		GuardarFicheroSII("INTRACOM", true, respuesta);
		GenerarRespuestaModelos(respuesta, toFilas);
		if (!string.IsNullOrWhiteSpace(_cErrorMessage))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Works like the received-invoice registration overload. The send type is Alta or
	/// Modificacion, chosen from the first row and applied to every response line.
	/// </summary>
	private void GenerarRespuestaModelos(IRespuestaAltaIntracomunitarias toRespuestaSII, List<ILibroFila> toFilas)
	{
		if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
		{
			TipoEnvioModelos tipoEnvio = (((DatosIVABase)toFilas[0])._SIITeSig == 1 || toFilas[0]._ProximoEnvio == TipoEnvioModelos.Alta) ? TipoEnvioModelos.Alta : TipoEnvioModelos.Modificacion;
			string cTerritorio = toFilas[0]._Territorio;
			int ultima = toRespuestaSII.RespuestaLinea.Count - 1;
			for (int i = 0; i <= ultima; i++)
			{
				CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura toRespuestaFactura = (CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura)toRespuestaSII.RespuestaLinea.Get(i);
				GenerarRespuestaModelosFactura(toRespuestaFactura, tipoEnvio, cTerritorio);
			}
		}
	}
}
