/*
 * Turns an IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom entity into the
 * LROEPJ240SubvencionesEntidadesPublicasAnulacionPeticion request through the shared static
 * AutoMapper. Each EntitiesAutoMapping call first resets the mapper and registers two maps: the
 * top-level map and a map for IDocumentoTypeCom. That second map sends Item through IDOtroCom_Map,
 * which makes it an IDOtroType when it holds an IDOtroCom. The header model is forced afterwards.
 * Null input or a failure returns null, and failures are described in MsgError.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulAutomapper
	{

		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240SubvencionesEntidadesPublicasAnulacionPeticion EntitiesAutoMapping(IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom comEntity)
		{
			LROEPJ240SubvencionesEntidadesPublicasAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom, LROEPJ240SubvencionesEntidadesPublicasAnulacionPeticion>(comEntity);

					{ /*Propiedad que siempre esta informada.*/ }
					data.Cabecera.Modelo = Modelo240Enum.Item240;
				}
			}
			catch (Exception ex)
			{
				_msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
			}

			return data;
		}

		#endregion _Mapper.Map

		#region _InitializeAutomapper

		private static Boolean InitializeAutomapper()
		{
			Boolean retVal = false;
			try
			{
				Mapper.Reset();

				Mapper.Initialize(cfg =>
				{
					// This map is registered in the same Initialize call as the top-level map, and
					// AutoMapper uses it for every nested IDocumentoTypeCom found in the request.
					cfg.CreateMap<IDocumentoTypeCom, DocumentoType>()
					.MaxDepth(32)
					.ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)))
					;

					cfg.CreateMap<IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom, LROEPJ240SubvencionesEntidadesPublicasAnulacionPeticion>().MaxDepth(32)
					;

					retVal = true;
				});
			}
			catch (Exception ex)
			{
				_msgError = "2001 | Exception: " + ex.Message;
			}

			return retVal;
		}

		#endregion _InitializeAutomapper

		#region _Maper_Propiedades_09_13_Personal

		private static Object IDOtroCom_Map(object value)
		{
			Object result = value;
			try
			{
				// This is an exact-type match, so a type derived from IDOtroCom is not converted
				// and passes through unchanged, like any other value. CodigoPais and IDType are
				// cast by numeric value into CountryType and TipoDocumentoIdentificativoEnum, so a
				// Com value 3 becomes whichever member has value 3. Failures, including a null
				// value reaching GetType, are traced and rethrown.
				if (value.GetType() == typeof(IDOtroCom))
				{
					result = new IDOtroType()
					{
						CodigoPais = (CountryType)((IDOtroCom)value).CodigoPais,
						CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
						IDType = (TipoDocumentoIdentificativoEnum)((IDOtroCom)value).IDType,
						ID = ((IDOtroCom)value).ID
					};
				}
			}
			catch (System.Exception ex)
			{
				string msg = "Error al mapear un objeto string o IDOtro. " + ex.Message;
				Tools.TraceUtils.TraceError(msg);
				throw new Exception(msg);
			}

			return result;
		}

		#endregion _Maper_Propiedades_09_13_Personal
	}
}
