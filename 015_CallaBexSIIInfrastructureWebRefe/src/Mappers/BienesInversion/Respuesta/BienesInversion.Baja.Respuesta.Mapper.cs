#pragma warning disable
using System;
using System.Linq;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion;
using CallaBex.SII.Domain.Entities.Suministro;


namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.BienesInversion.Respuesta
{
    /// <summary>
    /// Maps the reply to a capital-goods deregistration in both directions. Every optional block is
    /// created only when its *Instantiated flag is set (outbound) or when the source member is
    /// non-null (inbound), so empty parts stay null instead of becoming empty objects.
    /// </summary>
    public class BienesInversionBajaRespuestaMapper : BienesInversionRespuestaMapper<CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta.IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType>
    {
        public BienesInversionBajaRespuestaMapper(ISiiConfig config) : base(config) {}
        public override RespuestaLRBajaBienesInversionType MapDomainToInfra(CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta.IRespuestaBajaBienesInversion respuesta)
		{
			RespuestaLRBajaBienesInversionType respuesta_ = new RespuestaLRBajaBienesInversionType();
			respuesta_.CSV = respuesta.CSV;
			respuesta_.EstadoEnvio = respuesta.EstadoEnvio;
			if(respuesta.CabeceraInstantiated)
			{
				respuesta_.Cabecera = new CabeceraSiiBaja();
				// A configured version overrides the one in the reply. Without it, the enum is
				// matched by member name, which only works while the domain and service enums keep
				// identical names.
				if(!String.IsNullOrEmpty(_iDVersionSii))
					respuesta_.Cabecera.IDVersionSii = (VersionSiiType)GetCode<VersionSiiType>(_iDVersionSii); 
				else
					respuesta_.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
				if(respuesta.Cabecera.TitularInstantiated)
				{
					respuesta_.Cabecera.Titular = new PersonaFisicaJuridicaESType();
					respuesta_.Cabecera.Titular.NIF = respuesta.Cabecera.Titular.NIF;
					respuesta_.Cabecera.Titular.NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante;
					respuesta_.Cabecera.Titular.NombreRazon = respuesta.Cabecera.Titular.NombreRazon;
				}
			}
			if(respuesta.DatosPresentacionInstantiated)
			{
				respuesta_.DatosPresentacion = new DatosPresentacionType();
				respuesta_.DatosPresentacion.NIFPresentador = respuesta.DatosPresentacion.NIFPresentador;
				respuesta_.DatosPresentacion.TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion;
			}
			if(respuesta.RespuestaLineaInstantiated)
			{
				// The array is sized from Count, and the loop fills it by index in list order, so
				// the line order of the reply is preserved.
				respuesta_.RespuestaLinea = new RespuestaBienBajaType[respuesta.RespuestaLinea.Count];
				int i = 0;
				// ToList() takes a snapshot, so the loop enumerates a copy rather than the live
				// list.
				foreach(IRespuestaBienInversion item in respuesta.RespuestaLinea.ToList())
				{
					RespuestaBienBajaType item_ = new RespuestaBienBajaType();
					item_.IdentificacionBien = item.IdentificacionBien;
					item_.EstadoRegistro = item.EstadoRegistro;
					item_.CodigoErrorRegistro = item.CodigoErrorRegistro;
					item_.DescripcionErrorRegistro = item.DescripcionErrorRegistro;
					item_.CSV = item.CSV;
					item_.RefExterna = item.RefExterna;
					if(item.PeriodoImpositivoInstantiated)
					{
						item_.PeriodoImpositivo = new RespuestaBienBajaTypePeriodoImpositivo();
						item_.PeriodoImpositivo.Ejercicio = item.PeriodoImpositivo.Ejercicio;
						item_.PeriodoImpositivo.Periodo = item.PeriodoImpositivo.Periodo;
					}
					if(item.IDFacturaInstantiated)
					{
						item_.IDFactura = new IDFacturaComunitariaType();
						item_.IDFactura.NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor;
						item_.IDFactura.FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor;
						if(item.IDFactura.IDEmisorFacturaInstantiated)
						{
							item_.IDFactura.IDEmisorFactura = new IDFacturaComunitariaTypeIDEmisorFactura();
							item_.IDFactura.IDEmisorFactura.NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon;
							// Both flags are recomputed here from the data and overwrite the flags
							// on the domain model, so the domain object is changed by this
							// mapping. If IDOtro is null or carries no ID, a NIF-only issuer falls
							// through to the NIF branch.
							item.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.IDOtro != null && item.IDFactura.IDEmisorFactura.IDOtro.ID != null;
							item.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.NIF != null;
							// IDOtro takes priority. When both an IDOtro ID and a NIF are present,
							// only the IDOtro is sent, because the service type holds a single
							// Item.
							if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated) {
								item_.IDFactura.IDEmisorFactura.Item = new IDOtroType();
								((IDOtroType)item_.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
								if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
								{
									((IDOtroType)item_.IDFactura.IDEmisorFactura.Item).CodigoPais = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
								}
								((IDOtroType)item_.IDFactura.IDEmisorFactura.Item).ID = item.IDFactura.IDEmisorFactura.IDOtro.ID;
							    ((IDOtroType)item_.IDFactura.IDEmisorFactura.Item).IDType = item.IDFactura.IDEmisorFactura.IDOtro.IDType;
							}
							else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
							{
							    // Item is typed as object: a plain string means NIF and an
							    // IDOtroType means a foreign identifier. MapInfraToDomain reads
							    // the choice back by testing the runtime type.
							    item_.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.NIF;
                            }
						}
					}
					respuesta_.RespuestaLinea[i++] = item_;
				}
			}
			return respuesta_;
        }
        public override CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta.IRespuestaBajaBienesInversion MapInfraToDomain(RespuestaLRBajaBienesInversionType respuesta)
        {
			CallaBex.SII.Domain.Entities.BienesInversion.Baja.Respuesta.RespuestaBajaBienesInversion respuesta_ = new CallaBex.SII.Domain.Entities.BienesInversion.Baja.Respuesta.RespuestaBajaBienesInversion();
			respuesta_.CSV = respuesta.CSV;
			respuesta_.EstadoEnvio = respuesta.EstadoEnvio;
			CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta.IRespuestaBajaBienesInversion resultado =
			respuesta_;
			// Each flag is derived from null-ness so that a reply mapped in and back out rebuilds
			// the same optional parts.
			resultado.CabeceraInstantiated = respuesta.Cabecera != null;
			if (resultado.CabeceraInstantiated) {
			resultado.Cabecera = (ICabeceraSii)new Domain.Entities.Suministro.CabeceraSii();
			// Same rule as the outbound mapping: a configured version wins, otherwise the service
			// enum is converted to the domain enum by name.
			if(!String.IsNullOrEmpty(_iDVersionSii))
				resultado.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
			else
				resultado.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());
			resultado.Cabecera.TitularInstantiated = respuesta.Cabecera.Titular != null;
			if (resultado.Cabecera.TitularInstantiated) {
			ICabeceraSii cabecera = resultado.Cabecera;
			CallaBex.SII.Domain.Entities.PersonaFisicaJuridica titular =
			new CallaBex.SII.Domain.Entities.PersonaFisicaJuridica();
			// The service type for the holder only carries a NIF, so the domain holder is always
			// marked as NIF-based, with no IDOtro.
			titular.IDOtroInstantiated = false;
			titular.NIFInstantiated = true;
			titular.NIF = respuesta.Cabecera.Titular.NIF;
			titular.NombreRazon = respuesta.Cabecera.Titular.NombreRazon;
			titular.NIFRepresentante = respuesta.Cabecera.Titular.NIFRepresentante;
			cabecera.Titular = titular;
			}}
			resultado.DatosPresentacionInstantiated = respuesta.DatosPresentacion != null;
			if (resultado.DatosPresentacionInstantiated) {
			resultado.DatosPresentacion = (CallaBex.SII.Interfaces.Entities.IDatosPresentacion)new CallaBex.SII.Domain.Entities.DatosPresentacion();
			resultado.DatosPresentacion.NIFPresentador = respuesta.DatosPresentacion.NIFPresentador;
			resultado.DatosPresentacion.TimestampPresentacion = respuesta.DatosPresentacion.TimestampPresentacion;
			}
			resultado.RespuestaLineaInstantiated = respuesta.RespuestaLinea != null;
			if (resultado.RespuestaLineaInstantiated) {
			resultado.RespuestaLinea = (CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaBienInversionList)new CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversionList();
			foreach(RespuestaBienBajaType item in respuesta.RespuestaLinea)
			{
				CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversion item_ =
				new CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversion();
				item_.EstadoRegistro = item.EstadoRegistro;
				item_.CodigoErrorRegistro = item.CodigoErrorRegistro;
				item_.DescripcionErrorRegistro = item.DescripcionErrorRegistro;
				item_.CSV = item.CSV;
				item_.IdentificacionBien = item.IdentificacionBien;
				item_.RefExterna = item.RefExterna;
				item_.PeriodoImpositivoInstantiated = item.PeriodoImpositivo != null;
				if (item_.PeriodoImpositivoInstantiated) {
				item_.PeriodoImpositivo = (CallaBex.SII.Interfaces.Entities.IPeriodoImpositivo)new CallaBex.SII.Domain.Entities.Factura.PeriodoImpositivo();
				item_.PeriodoImpositivo.Ejercicio = item.PeriodoImpositivo.Ejercicio;
				item_.PeriodoImpositivo.Periodo = item.PeriodoImpositivo.Periodo;
				}
				item_.IDFacturaInstantiated = item.IDFactura != null;
				if (item_.IDFacturaInstantiated) {
				item_.IDFactura = (CallaBex.SII.Interfaces.Entities.Factura.IIDFactura)new CallaBex.SII.Domain.Entities.Factura.IDFactura();
				item_.IDFactura.NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor;
				item_.IDFactura.FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor;
				item_.IDFactura.IDEmisorFacturaInstantiated = item.IDFactura.IDEmisorFactura != null;
				if (item_.IDFactura.IDEmisorFacturaInstantiated) {
				item_.IDFactura.IDEmisorFactura = (CallaBex.SII.Interfaces.Entities.Factura.IIDEmisorFactura)new CallaBex.SII.Domain.Entities.Factura.IDEmisorFactura();
				item_.IDFactura.IDEmisorFactura.NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon;
				// The type of Item decides which identifier the reply carried. A null Item leaves
				// both flags false, and only NombreRazon is kept.
				item_.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.Item is IDOtroType;
				item_.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.Item is string;
				if (item_.IDFactura.IDEmisorFactura.IDOtroInstantiated) {
				// The domain Item is replaced with a fresh IDOtro before its fields are filled.
				// The casts below rely on Item being that IDOtro.
				item_.IDFactura.IDEmisorFactura.Item = new CallaBex.SII.Domain.Entities.Factura.IDOtro();
				item_.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
				if (item_.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
				{
					((CallaBex.SII.Domain.Entities.Factura.IDOtro)item_.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPais;
				}
				((CallaBex.SII.Domain.Entities.Factura.IDOtro)item_.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)item.IDFactura.IDEmisorFactura.Item).ID;
				((CallaBex.SII.Domain.Entities.Factura.IDOtro)item_.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)item.IDFactura.IDEmisorFactura.Item).IDType;
				}
				else if (item_.IDFactura.IDEmisorFactura.NIFInstantiated) {
				// The string is stored both as Item and as NIF, so domain code that reads either
				// member sees the same value.
				item_.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.Item;
				item_.IDFactura.IDEmisorFactura.NIF = (string)item.IDFactura.IDEmisorFactura.Item;
                }}}
				resultado.RespuestaLinea.Add((CallaBex.SII.Interfaces.Entities.Respuesta.IRespuestaBienInversion)item_);
			}}
			return resultado;
        }
    }
}
#pragma warning restore
