/*
 * Maps an IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom entity to the
 * LROEPJ240VentasBienesEnConsignaAnulacionPeticion request using the shared static AutoMapper.
 * Each call resets the mapper and registers the single top-level map before mapping. It then fixes
 * the header model.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulAutomapper
	{
		#region _variables

		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240VentasBienesEnConsignaAnulacionPeticion EntitiesAutoMapping(IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom comEntity)
		{
			LROEPJ240VentasBienesEnConsignaAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				// The && short-circuits: a null entity skips both setup and mapping and returns
				// null without touching MsgError. A failed setup also returns null.
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom, LROEPJ240VentasBienesEnConsignaAnulacionPeticion>(comEntity);

					{ /*Propiedad que siempre esta informada.*/ }
					// This is set after mapping, so the header model is Item240 whatever the
					// entity carries. A null Cabecera here throws into the 2002 handler.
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
					cfg.CreateMap<IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom, LROEPJ240VentasBienesEnConsignaAnulacionPeticion>().MaxDepth(32)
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
