/*
 * Converts an IAgrupaciones_Baja_AnulCom object into an LROEPF140AgrupacionesBajaAnulacionPeticion
 * request using AutoMapper's static Mapper. EntitiesAutoMapping first has InitializeAutomapper
 * reset the process-wide configuration and register this single map. It then maps the object and
 * sets Cabecera.Modelo to Item140. Errors are never thrown to the caller: the result is null and
 * MsgError holds a coded text.
 */
using System;
using AutoMapper;

using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;

using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class Agrupaciones_Baja_AnulAutomapper
    {
        /// <summary>
        /// Written only inside the catch blocks, so a successful call leaves any earlier error text
        /// in place. 2001 marks a configuration error and 2002 a mapping error.
        /// </summary>
        private static string _msgError;
        public static string MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140AgrupacionesBajaAnulacionPeticion EntitiesAutoMapping(IAgrupaciones_Baja_AnulCom comEntity)
        {
            LROEPF140AgrupacionesBajaAnulacionPeticion xmlEntity = null;

            try
            {
                // A null input skips both configuration and mapping, so the method returns null
                // without touching MsgError.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Mapear de Com a XML
                    xmlEntity = Mapper.Map<IAgrupaciones_Baja_AnulCom, LROEPF140AgrupacionesBajaAnulacionPeticion>(comEntity);

                    // Añadimos otros datos de la cabecera
                    xmlEntity.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // "Property:" is 9 characters, so +11 skips the label and the next two characters.
                // When the label is absent, IndexOf gives -1 and the text from index 10 onward is
                // kept.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return xmlEntity;
        }

        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Volvemos a inicializar
                Mapper.Reset();

                // Inicializamos con el mapper de XML
                Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<IAgrupaciones_Baja_AnulCom, LROEPF140AgrupacionesBajaAnulacionPeticion>()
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
    }
}
