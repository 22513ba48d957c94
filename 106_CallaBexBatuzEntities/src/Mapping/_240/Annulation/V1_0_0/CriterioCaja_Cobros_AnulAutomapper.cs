/*
 * Builds the LROEPJ240CriterioCajaCobrosAnulacionPeticion request from an
 * ICriterioCaja_Cobros_AnulCom entity through the shared static AutoMapper. Every call reruns the
 * setup and then maps. It fixes the header model afterwards and returns null when the input is
 * null or any step fails.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
	public static class CriterioCaja_Cobros_AnulAutomapper
	{
		#region _variables

		/// <summary>
		/// Only the catch blocks write this field. It keeps the last failure message until another
		/// failure replaces it, and a successful call leaves it unchanged.
		/// </summary>
		private static string _msgError;
		public static string MsgError
		{
			get { return _msgError; }
		}

		#endregion _variables

		#region _Mapper.Map

		public static LROEPJ240CriterioCajaCobrosAnulacionPeticion EntitiesAutoMapping(ICriterioCaja_Cobros_AnulCom comEntity)
		{
			LROEPJ240CriterioCajaCobrosAnulacionPeticion data = null;

			{ /*Comprobacion de la entity inicial.*/ }
			try
			{
				if (comEntity != null && InitializeAutomapper())
				{
					data = Mapper.Map<ICriterioCaja_Cobros_AnulCom, LROEPJ240CriterioCajaCobrosAnulacionPeticion>(comEntity);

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
				// Reset clears whatever maps another mapper class installed in the shared static
				// Mapper, so only the map registered below exists afterwards.
				Mapper.Reset();

				Mapper.Initialize(cfg =>
				{
					cfg.CreateMap<ICriterioCaja_Cobros_AnulCom, LROEPJ240CriterioCajaCobrosAnulacionPeticion>().MaxDepth(32)
					;

					// Initialize runs this lambda before returning, so retVal becomes true only if
					// every CreateMap above completed. A throw skips this line and is recorded as
					// code 2001.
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
