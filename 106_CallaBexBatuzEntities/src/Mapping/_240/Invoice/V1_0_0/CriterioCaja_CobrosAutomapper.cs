/*
 * Turns an ICriterioCaja_CobrosCom into an LROEPJ240CriterioCajaCobrosAltaModifPeticion with
 * AutoMapper's static Mapper. EntitiesAutoMapping first runs InitializeAutomapper, which rebuilds
 * the global configuration with one convention-based map. It then maps and forces the header model
 * to Item240. Any failure gives a null result and a coded text in MsgError instead of an
 * exception.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_0
{
    public static class CriterioCaja_CobrosAutomapper
    {
        #region Variables

        /// <summary>
        /// Holds the latest failure text, prefixed 2001 for configuration and 2002 for mapping. No
        /// path clears it, so a non-null result, not an empty MsgError, is what shows success.
        /// </summary>
        static string _msgError;
        public static string MsgError { get { return _msgError; } }

        #endregion
        #region Methods

        public static LROEPJ240CriterioCajaCobrosAltaModifPeticion EntitiesAutoMapping(ICriterioCaja_CobrosCom comEntity)
        {
            LROEPJ240CriterioCajaCobrosAltaModifPeticion retVal = null;

            try
            {
                if ((comEntity != null) && InitializeAutomapper())
                {
                    retVal = Mapper.Map<ICriterioCaja_CobrosCom, LROEPJ240CriterioCajaCobrosAltaModifPeticion>(comEntity);
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text from eleven characters past the start of "Property:", which skips
                // the nine-character marker and two more. When the marker is absent IndexOf gives
                // -1, so the first 10 characters are cut.
                _msgError = "2002 | Exception: " + ex.Message
                    .Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return retVal;
        }

        static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // Entidad MODELOS 240 ----------------------------------------------------------
                    //--------------------------------------------------------------------------------
                    cfg.CreateMap<ICriterioCaja_CobrosCom, LROEPJ240CriterioCajaCobrosAltaModifPeticion>()
                        .MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }
        #endregion
    }
}
