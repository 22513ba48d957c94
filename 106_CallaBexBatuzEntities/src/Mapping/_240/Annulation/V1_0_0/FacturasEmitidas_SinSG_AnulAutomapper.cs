/*
 * Maps an IFacturasEmitidas_SinSG_AnulCom entity to the
 * LROEPJ240FacturasEmitidasSinSGAnulacionPeticion request with the shared static AutoMapper. It
 * registers only the top-level map, after a reset on every call. The header model is set after
 * mapping. A null entity or failed setup returns null, and caught exceptions are stored in
 * MsgError with code 2001 for setup and 2002 for mapping.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class FacturasEmitidas_SinSG_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240FacturasEmitidasSinSGAnulacionPeticion EntitiesAutoMapping(IFacturasEmitidas_SinSG_AnulCom comEntity)
		{
			LROEPJ240FacturasEmitidasSinSGAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IFacturasEmitidas_SinSG_AnulCom, LROEPJ240FacturasEmitidasSinSGAnulacionPeticion>(comEntity);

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
					cfg.CreateMap<IFacturasEmitidas_SinSG_AnulCom, LROEPJ240FacturasEmitidasSinSGAnulacionPeticion>().MaxDepth(32)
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

		/// <summary>
		/// Decodes with Tools.Xml.Base64Decode and returns the ASCII bytes of the result, so any
		/// non-ASCII character in the decoded text becomes '?' (byte 63). Unlike a null-guarded
		/// variant, there is no empty check and no fallback, so any exception is traced and
		/// rethrown.
		/// </summary>
		private static byte[] CastTicketBai(String value)
		{
			try
			{
				return System.Text.Encoding.ASCII.GetBytes(Tools.Xml.Base64Decode(value, false));
			}
			catch (System.Exception ex)
			{
				string msg = "Error al mapear un tipo TicketBai factura encriptada. " + ex.Message;
				Tools.TraceUtils.TraceError(msg);
				throw new Exception(msg);
			}
		}

		#endregion _Cast_09_13_Personal
	}
}
