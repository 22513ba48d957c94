/*
 * Converts an IBienes_Mejora_AnulCom object into an LROEPF140BienesMejoraAnulacionPeticion request
 * through AutoMapper's static Mapper. The configuration is reset and re-registered on every call,
 * then the mapped request gets Modelo Item140 in its header. Null input, configuration errors and
 * mapping errors all produce a null result, and the last two also set MsgError.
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
    public static class Bienes_Mejora_AnulAutomapper
    {
        /// <summary>
        /// Static, so one error text is shared by every caller of this class and overwritten by the
        /// next error.
        /// </summary>
        private static string _msgError;
        public static string MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140BienesMejoraAnulacionPeticion EntitiesAutoMapping(IBienes_Mejora_AnulCom comEntity)
        {
            LROEPF140BienesMejoraAnulacionPeticion xmlEntity = null;

            try
            {
                // InitializeAutomapper returns false only when configuration threw, and in that
                // case MsgError already carries the 2001 text.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Mapear de Com a XML
                    xmlEntity = Mapper.Map<IBienes_Mejora_AnulCom, LROEPF140BienesMejoraAnulacionPeticion>(comEntity);

                    // Añadimos otros datos de la cabecera
                    xmlEntity.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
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
                    // Only this one type pair is registered, so nested members are left to
                    // AutoMapper's default member matching.
                    cfg.CreateMap<IBienes_Mejora_AnulCom, LROEPF140BienesMejoraAnulacionPeticion>()
                        .MaxDepth(32);

                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                // The whole exception message is kept here, while the mapping handler trims its
                // message at "Property:".
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }
    }
}
