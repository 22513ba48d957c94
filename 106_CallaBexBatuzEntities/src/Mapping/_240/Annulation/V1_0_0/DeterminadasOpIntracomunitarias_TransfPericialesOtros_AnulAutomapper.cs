/*
 * Builds the LROEPJ240TransferenciasPericialesOtrosAnulacionPeticion request from its Com entity
 * through the shared static AutoMapper. InitializeAutomapper resets that instance and registers
 * two maps: the top-level one and one for INIFNIFIVACom. That second map routes Item through
 * IDOtroCom_Map, which swaps a Com identifier for its XSD type. EntitiesAutoMapping runs the setup
 * before every map and sets the header model afterwards. It reports failures through MsgError and
 * returns a null result.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240TransferenciasPericialesOtrosAnulacionPeticion EntitiesAutoMapping(IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom comEntity)
		{
			LROEPJ240TransferenciasPericialesOtrosAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom, LROEPJ240TransferenciasPericialesOtrosAnulacionPeticion>(comEntity);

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
					// AutoMapper applies this map to nested INIFNIFIVACom values while mapping the
					// request registered below. MaxDepth(32) stops recursion after 32 levels.
					cfg.CreateMap<INIFNIFIVACom, NIFNIFIVAType>()
					.MaxDepth(32)
					.ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)))
					;

					cfg.CreateMap<IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom, LROEPJ240TransferenciasPericialesOtrosAnulacionPeticion>().MaxDepth(32)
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
				// The check is on the exact runtime type, so only NIFIVATypeCom instances are
				// converted and anything else is returned as given. The enum fields are cast by
				// numeric value, so the Com and XSD enum types must keep matching numbers. A null
				// value makes GetType throw, which ends in the catch and is rethrown with a traced
				// message.
				if (value.GetType() == typeof(NIFIVATypeCom))
				{
					result = new NIFIVAType()
					{
						CodigoPais = (CountryMiembroType)((NIFIVATypeCom)value).CodigoPais,
						CodigoPaisSpecified = ((NIFIVATypeCom)value).CodigoPaisSpecified,
						IDType = (NIF_IVAEnum)((NIFIVATypeCom)value).IDType,
						ID = ((NIFIVATypeCom)value).ID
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
