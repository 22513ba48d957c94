/*
 * Maps an ICriterioCaja_Pagos_AnulCom entity onto the V1_0_1
 * LROEPJ240CriterioCajaPagosAnulacionPeticion request using the shared static AutoMapper. Setup
 * reruns before every map. It resets the mapper and registers the request map plus an
 * IDocumentoTypeCom map, which sends Item through IDOtroCom_Map to turn an IDOtroCom into the
 * V1_0_1 IDOtroType. After mapping, the header model is fixed to Item240. Null input or any
 * failure returns null, and failures leave a coded message in MsgError.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_1;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_1
{
	public static class CriterioCaja_Pagos_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240CriterioCajaPagosAnulacionPeticion EntitiesAutoMapping(ICriterioCaja_Pagos_AnulCom comEntity)
		{
			LROEPJ240CriterioCajaPagosAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<ICriterioCaja_Pagos_AnulCom, LROEPJ240CriterioCajaPagosAnulacionPeticion>(comEntity);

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
				// Every mapper class reconfigures the same static Mapper, so one class's maps are
				// gone once another class runs setup. Running setup right before each Map puts
				// this class's maps in place for its own call.
				Mapper.Reset();

				Mapper.Initialize(cfg =>
				{
					cfg.CreateMap<IDocumentoTypeCom, DocumentoType>()
					.MaxDepth(32)
					.ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)))
					;

					cfg.CreateMap<ICriterioCaja_Pagos_AnulCom, LROEPJ240CriterioCajaPagosAnulacionPeticion>().MaxDepth(32)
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
				// Only an object whose runtime type is exactly IDOtroCom is rebuilt; any other
				// value is returned as is. The enum casts go by numeric value, so both enum pairs
				// must keep the same numbering. The catch wraps any failure in a new Exception
				// with the traced message. That exception then reaches EntitiesAutoMapping's catch
				// and is recorded under code 2002.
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
