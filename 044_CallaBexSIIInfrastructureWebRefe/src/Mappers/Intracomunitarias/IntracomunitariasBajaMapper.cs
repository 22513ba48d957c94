using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias
{
	public class IntracomunitariasBajaMapper : MapperBase<IBajaIntracomunitarias, es.gob.agenciatributaria.www.opintracomunitarias.BajaLRDetOperacionIntracomunitaria>
	{

		public IntracomunitariasBajaMapper(ISiiConfig config) : base(config)
		{
		}

		/// <summary>
		/// Builds the service request from the domain cancellation, copying the header, titular,
		/// period and invoice issuer data.
		/// </summary>
		public override es.gob.agenciatributaria.www.opintracomunitarias.BajaLRDetOperacionIntracomunitaria MapDomainToInfra(IBajaIntracomunitarias bajaIntracomunitarias)
		{
			var result = new es.gob.agenciatributaria.www.opintracomunitarias.BajaLRDetOperacionIntracomunitaria();

			// Each section is mapped only when its Instantiated flag is set. Otherwise the
			// matching property stays null and the element is not serialized.
			if (bajaIntracomunitarias.CabeceraInstantiated)
			{
				result.Cabecera = new es.gob.agenciatributaria.www.opintracomunitarias.CabeceraSiiBaja();
				// A configured version takes precedence over the one on the record. The record's
				// value is converted by enum name, so both enums must share member names or
				// Enum.Parse throws.
				if (!string.IsNullOrEmpty(_iDVersionSii))
					result.Cabecera.IDVersionSii = GetCode<es.gob.agenciatributaria.www.opintracomunitarias.VersionSiiType>(_iDVersionSii);
				else
					result.Cabecera.IDVersionSii = (es.gob.agenciatributaria.www.opintracomunitarias.VersionSiiType)Enum.Parse(typeof (es.gob.agenciatributaria.www.opintracomunitarias.VersionSiiType), bajaIntracomunitarias.Cabecera.IDVersionSii.ToString());
				  if(bajaIntracomunitarias.Cabecera.TitularInstantiated)
			{
				result.Cabecera.Titular = new es.gob.agenciatributaria.www.opintracomunitarias.PersonaFisicaJuridicaESType
				{
					NIF = bajaIntracomunitarias.Cabecera.Titular.NIF,
					NIFRepresentante = bajaIntracomunitarias.Cabecera.Titular.NIFRepresentante,
					NombreRazon = bajaIntracomunitarias.Cabecera.Titular.NombreRazon
				};
			} 

			}
				if (bajaIntracomunitarias.RegistroBajaIntracomunitariasInstantiated)
{
	// The array is sized from Count and filled in enumeration order through i. Each source record
	// produces exactly one slot, even when it carries no period or invoice id, so no slot is left
	// null.
	result.RegistroLRBajaDetOperacionIntracomunitaria = new es.gob.agenciatributaria.www.opintracomunitarias.LRBajaOperacionIntracomunitariaType[bajaIntracomunitarias.RegistroBajaIntracomunitarias.Count];
	int i = 0;
	// ToList copies the records first, so the loop works on a fixed snapshot of the collection.
	foreach (var item in bajaIntracomunitarias.RegistroBajaIntracomunitarias.ToList())
	{
		var registro = new es.gob.agenciatributaria.www.opintracomunitarias.LRBajaOperacionIntracomunitariaType
		{
			RefExterna = item.RefExterna
		};
		if (item.PeriodoImpositivoInstantiated)
		{
			registro.PeriodoImpositivo = new es.gob.agenciatributaria.www.opintracomunitarias.RegistroSiiPeriodoImpositivo
			{
				Ejercicio = item.PeriodoImpositivo.Ejercicio,
				Periodo = item.PeriodoImpositivo.Periodo
			};
		} if (item.IDFacturaInstantiated)
		{
			registro.IDFactura = new es.gob.agenciatributaria.www.opintracomunitarias.IDFacturaComunitariaType
			{
				NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
				FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
			}; 
			if (item.IDFactura.IDEmisorFacturaInstantiated)
			{
				registro.IDFactura.IDEmisorFactura = new es.gob.agenciatributaria.www.opintracomunitarias.IDFacturaComunitariaTypeIDEmisorFactura
				{
					NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon
				}; 
							// The presence flags on the source issuer are recomputed from the
							// values before they are read, so any flags the caller set are
							// overwritten. When both an IDOtro ID and a NIF are present, only the
							// IDOtro branch runs, because the service element holds a single
							// choice.
							item.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.IDOtro != null && item.IDFactura.IDEmisorFactura.IDOtro.ID != null;
							item.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.NIF != null; 
							if (item.IDFactura.IDEmisorFactura.IDOtroInstantiated) {
							registro.IDFactura.IDEmisorFactura.Item = new es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType();
							((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
// CodigoPais is copied only when it is flagged as specified. Otherwise the serializer leaves the
// element out and the default value is never sent.
if (item.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
							{
							((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).CodigoPais = item.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
							} 
							((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).ID = item.IDFactura.IDEmisorFactura.IDOtro.ID;
((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)registro.IDFactura.IDEmisorFactura.Item).IDType = item.IDFactura.IDEmisorFactura.IDOtro.IDType;
						} else if (item.IDFactura.IDEmisorFactura.NIFInstantiated)
						{
							registro.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.NIF;
						} 
			}
		}
		result.RegistroLRBajaDetOperacionIntracomunitaria[i++] = registro;
	}
} 
			return result;
		}

		/// <summary>
		/// Rebuilds the domain cancellation from a service message, setting a presence flag for
		/// each optional part.
		/// </summary>
		public override IBajaIntracomunitarias MapInfraToDomain(es.gob.agenciatributaria.www.opintracomunitarias.BajaLRDetOperacionIntracomunitaria bajaIntracomunitarias)
		{
			var result = new Domain.Entities.Intracomunitarias.Baja.BajaIntracomunitarias();

			// On the way back, each Instantiated flag is derived from a null check, so a missing
			// element maps to false with no object created.
			result.CabeceraInstantiated = bajaIntracomunitarias.Cabecera != null;
			if (result.CabeceraInstantiated)
			{
				result.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
				// The same version rule applies in this direction, converting into the domain enum
				// instead.
				if (!string.IsNullOrEmpty(_iDVersionSii))
					result.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
				else
					result.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof (Interfaces.Enum.VersionSiiType), bajaIntracomunitarias.Cabecera.IDVersionSii.ToString());
				result.Cabecera.TitularInstantiated = bajaIntracomunitarias.Cabecera.Titular != null;
				if (result.Cabecera.TitularInstantiated)
				{
					result.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
					{
						NIFRepresentante = bajaIntracomunitarias.Cabecera.Titular.NIFRepresentante,
						NIFInstantiated = true,
						NIF = bajaIntracomunitarias.Cabecera.Titular.NIF,
						IDOtroInstantiated = false,
						NombreRazon = bajaIntracomunitarias.Cabecera.Titular.NombreRazon
					};
				}
			}

			// A null record array leaves the list unset. An empty array gives an empty list.
			result.RegistroBajaIntracomunitariasInstantiated = bajaIntracomunitarias.RegistroLRBajaDetOperacionIntracomunitaria != null;
			if (result.RegistroBajaIntracomunitariasInstantiated)
			{
				result.RegistroBajaIntracomunitarias = new Domain.Entities.Factura.FacturaList();
				foreach (var item in bajaIntracomunitarias.RegistroLRBajaDetOperacionIntracomunitaria)
				{
					var registro = new Domain.Entities.Factura.Factura
					{
						RefExterna = item.RefExterna
					};
					registro.PeriodoImpositivoInstantiated = item.PeriodoImpositivo != null;
					if (registro.PeriodoImpositivoInstantiated)
					{
						registro.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
						  {
							  Ejercicio = item.PeriodoImpositivo.Ejercicio,
							  Periodo = item.PeriodoImpositivo.Periodo
						  };
					}
					registro.IDFacturaInstantiated = item.IDFactura != null;
					if (registro.IDFacturaInstantiated)
					{
						registro.IDFactura = new Domain.Entities.Factura.IDFactura
						 {
							 NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
							 FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
						 }; 
						registro.IDFactura.IDEmisorFacturaInstantiated = item.IDFactura.IDEmisorFactura != null;
						if (registro.IDFactura.IDEmisorFacturaInstantiated)
						{
							registro.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
							{
								NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon
							}; 
							// The type of the choice element decides which identifier is present:
							// IDOtroType marks a foreign identifier and a string marks a NIF. Any
							// other type leaves both flags false and only NombreRazon is copied.
							registro.IDFactura.IDEmisorFactura.IDOtroInstantiated = item.IDFactura.IDEmisorFactura.Item is es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType;
							registro.IDFactura.IDEmisorFactura.NIFInstantiated = item.IDFactura.IDEmisorFactura.Item is string; 
							if (registro.IDFactura.IDEmisorFactura.IDOtroInstantiated) {
							registro.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();
							registro.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
if (registro.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
							{
							((Domain.Entities.Factura.IDOtro)registro.IDFactura.IDEmisorFactura.Item).CodigoPais = ((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPais;
							} 
							((Domain.Entities.Factura.IDOtro)registro.IDFactura.IDEmisorFactura.Item).ID = ((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)item.IDFactura.IDEmisorFactura.Item).ID;
((Domain.Entities.Factura.IDOtro)registro.IDFactura.IDEmisorFactura.Item).IDType = ((es.gob.agenciatributaria.www.opintracomunitarias.IDOtroType)item.IDFactura.IDEmisorFactura.Item).IDType;
						} else if (registro.IDFactura.IDEmisorFactura.NIFInstantiated)
						{
							// Both Item and NIF get the same string, so domain code can read the
							// NIF either way.
							registro.IDFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.Item;
							registro.IDFactura.IDEmisorFactura.NIF = (string)item.IDFactura.IDEmisorFactura.Item;
						} 
						}
					}
					result.RegistroBajaIntracomunitarias.Add(registro);
				}
			} 
				return result;
		}
	}
}
