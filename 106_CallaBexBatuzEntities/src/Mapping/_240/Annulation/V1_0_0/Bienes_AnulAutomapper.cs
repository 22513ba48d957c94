/*
 * Converts an IBienes_AnulCom entity into the LROEPJ240BienesAnulacionPeticion request with
 * AutoMapper. EntitiesAutoMapping calls InitializeAutomapper first, which resets the process-wide
 * static Mapper and registers only this one map. It then maps the entity and sets the header
 * model. On failure it returns null and leaves a coded message in MsgError.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class Bienes_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240BienesAnulacionPeticion EntitiesAutoMapping(IBienes_AnulCom comEntity)
		{
			LROEPJ240BienesAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IBienes_AnulCom, LROEPJ240BienesAnulacionPeticion>(comEntity);

					{ /*Propiedad que siempre esta informada.*/ }
					data.Cabecera.Modelo = Modelo240Enum.Item240;
				}
			}
			catch (Exception ex)
			{
				// Any mapping failure lands here with code 2002, including a null Cabecera on the
				// mapped result. The +11 skips "Property:" (9 characters) and two more. If the
				// marker is absent, IndexOf gives -1, so the text from index 10 on is kept.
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
					cfg.CreateMap<IBienes_AnulCom, LROEPJ240BienesAnulacionPeticion>().MaxDepth(32)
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
	}
}
