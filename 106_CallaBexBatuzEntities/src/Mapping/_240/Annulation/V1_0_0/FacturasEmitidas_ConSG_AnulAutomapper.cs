/*
 * Maps an IFacturasEmitidas_ConSG_AnulCom entity to its
 * LROEPJ240FacturasEmitidasConSGAnulacionPeticion request via the shared static AutoMapper. Setup
 * registers the top-level map plus one for IAnulacionFacturaConSGCom, whose string
 * AnulacionTicketBai becomes a byte array through CastTicketBai. As in the other mappers here,
 * setup reruns before each map and the header model is set afterwards. Errors yield null and fill
 * MsgError.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class FacturasEmitidas_ConSG_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240FacturasEmitidasConSGAnulacionPeticion EntitiesAutoMapping(IFacturasEmitidas_ConSG_AnulCom comEntity)
		{
			LROEPJ240FacturasEmitidasConSGAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IFacturasEmitidas_ConSG_AnulCom, LROEPJ240FacturasEmitidasConSGAnulacionPeticion>(comEntity);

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
					// The ForMember replaces the default member copy for AnulacionTicketBai,
					// turning its string into bytes with CastTicketBai. The map is used for each
					// nested IAnulacionFacturaConSGCom in the request.
					cfg.CreateMap<IAnulacionFacturaConSGCom, AnulacionFacturaConSGType>()
					.MaxDepth(32)
					.ForMember(dest => dest.AnulacionTicketBai, act => act.MapFrom(scr => CastTicketBai(scr.AnulacionTicketBai)))
					;

					cfg.CreateMap<IFacturasEmitidas_ConSG_AnulCom, LROEPJ240FacturasEmitidasConSGAnulacionPeticion>().MaxDepth(32)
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

		#region _Cast_09_13_Personal

		private static byte[] CastTicketBai(String value)
		{
			try
			{
				// Null and "" both return null, so no bytes are produced for an empty value.
				if (string.IsNullOrEmpty(value)) return null;

				// If Tools.Xml.Base64Decode yields non-empty text, its UTF-8 bytes are returned.
				// An empty result falls back to the UTF-8 bytes of the input itself.
				var xaux = Tools.Xml.Base64Decode(value, false);
				if (!string.IsNullOrEmpty(xaux))
					return System.Text.Encoding.UTF8.GetBytes(xaux);
				else
					return System.Text.Encoding.UTF8.GetBytes(value);
			}
			catch (System.Exception ex)
			{
				// A throw from decoding does not fail the map: the input's UTF-8 bytes are
				// returned instead. Only if that also throws is the error traced and rethrown.
				try
				{
					//6-4-19 10-8-19--Para evitar el error Al mapear un tipo .... 
					return System.Text.Encoding.UTF8.GetBytes(value);
				}
				catch
				{
					string msg = "Error al mapear un tipo TicketBai factura encriptada. " + ex.Message;
					Tools.TraceUtils.TraceError(msg);
					throw new Exception(msg);
				}

			}
		}

		#endregion _Cast_09_13_Personal
	}
}
