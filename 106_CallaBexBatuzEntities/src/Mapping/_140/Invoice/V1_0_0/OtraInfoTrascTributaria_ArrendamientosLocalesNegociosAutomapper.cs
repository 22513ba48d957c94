/*
 * Maps an IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom entity into the XSD-generated
 * LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion using the static AutoMapper. On each
 * use, EntitiesAutoMapping calls InitializeAutomapper, which resets the global configuration and
 * registers two maps. It then maps the entity and fixes Cabecera.Modelo to Item140. The Item of
 * each DocumentoPersonaType passes through IDOtroCom_Map. Failures end in a numbered message in
 * _msgError instead of an exception.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> OtraInfoTrascTributaria_ArrendamientosLocalesNegociosAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class OtraInfoTrascTributaria_ArrendamientosLocalesNegociosAutomapper
    {
        /// <summary>
        /// Shared across all callers and never reset by a successful call. 2001 marks a
        /// configuration failure and 2002 a mapping failure.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion xEntity = null;
            try
            {
                // A null entity returns null with no configuration, no mapping and no error
                // message.
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        // Runs against the configuration rebuilt just above. MaxDepth(32) stops
                        // the mapping from going deeper than 32 nested levels.
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion>(comEntity);
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // Example: for a message where "Property:" starts at index 40, the kept text runs
                // from index 51 on.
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
                // Clears the static configuration for the whole process, so maps from any other
                // mapper class are lost until that class initializes again.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom, XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140ArrendamientosLocalesNegociosAltaModifPeticion>()
                        .MaxDepth(32);
                    // Reached only if both CreateMap calls succeed, since Initialize runs this
                    // lambda before returning.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;
        }

        private static object IDOtroCom_Map(object value)
        {
            object objAux = value;
            try
            {
                // This is an exact type comparison: a subclass of IDOtroCom is not converted, and
                // a null value makes GetType throw into the catch below.
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    objAux = new XSDGenerated._140.Invoice.V1_0_0.IDOtroType
                    {
                        CodigoPais = (XSDGenerated._140.Invoice.V1_0_0.CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (XSDGenerated._140.Invoice.V1_0_0.TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
                else
                {
                    objAux = value;
                }
            }
            catch (Exception ex)
            {
                string strMsgErr = "Error al mapear un objeto string o IDOtro. " + ex.Message;

                Tools.TraceUtils.TraceError(strMsgErr);

                // Rethrows as a plain Exception after tracing, so the caller's mapping fails and
                // records a 2002 message.
                throw new Exception(strMsgErr);
            }

            return objAux;
        }
    }
}
