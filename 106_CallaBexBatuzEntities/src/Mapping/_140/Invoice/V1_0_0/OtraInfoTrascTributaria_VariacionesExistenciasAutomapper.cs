/*
 * Maps an IOtraInfoTrascTributaria_VariacionesExistenciasCom entity into the XSD-generated
 * LROEPF140VariacionesExistenciasAltaModifPeticion with the static AutoMapper, registering a
 * single map with no custom member rules. EntitiesAutoMapping reinitializes the configuration on
 * each call, maps the entity, and sets Cabecera.Modelo to Item140. Errors go to the shared
 * MsgError text.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> OtraInfoTrascTributaria_VariacionesExistenciasAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class OtraInfoTrascTributaria_VariacionesExistenciasAutomapper
    {
        /// <summary>
        /// Keeps the most recent 2001 or 2002 error; successful calls do not clear it.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140VariacionesExistenciasAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VariacionesExistenciasAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VariacionesExistenciasAltaModifPeticion xEntity = null;
            try
            {
                // Null input returns null without touching the configuration.
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VariacionesExistenciasAltaModifPeticion>(comEntity);
                        // Assigned after Map, so any model value taken from the source is
                        // overwritten with Item140.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // Keeps the text from 11 characters past the start of the "Property:" marker, or
                // from index 10 of the message if the marker is absent.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return xEntity;
        }

        /// <summary>Inicializa el componente Automapper para el mapeado de entidades</summary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            try
            {
                // Resets process-wide state: maps registered by other mapper classes disappear
                // until they run their own initialization again.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140VariacionesExistenciasAltaModifPeticion>()
                        .MaxDepth(32);
                    // Becomes true only after CreateMap returns, because Initialize calls this
                    // lambda before it returns.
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
