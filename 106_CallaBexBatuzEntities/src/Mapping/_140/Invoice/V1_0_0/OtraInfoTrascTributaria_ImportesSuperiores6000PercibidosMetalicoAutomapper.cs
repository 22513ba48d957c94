/*
 * Builds an LROEPF140ImportesPercibidosMetalicoAltaModifPeticion from an
 * IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom entity with the global
 * static AutoMapper. Each EntitiesAutoMapping call runs InitializeAutomapper, which resets that
 * configuration and registers two maps: the request map and a DocumentoPersonaType map whose Item
 * goes through IDOtroCom_Map. The mapped request then gets Cabecera.Modelo set to Item140. Nothing
 * is thrown to the caller: errors are stored in _msgError, and the return value is null or
 * whatever was mapped.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper
    {
        /// <summary>
        /// Static text of the latest failure, left in place by later successful calls.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140ImportesPercibidosMetalicoAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ImportesPercibidosMetalicoAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ImportesPercibidosMetalicoAltaModifPeticion xEntity = null;
            try
            {
                // Null input returns null and leaves the error text untouched.
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        // An exception here, including one rethrown by IDOtroCom_Map, leaves
                        // xEntity null.
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ImportesPercibidosMetalicoAltaModifPeticion>(comEntity);
                        // Overrides any model value that came from the source entity.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // Keeps only the part of the message past the "Property:" marker, at offset 11
                // from the marker's start. With no marker, the offset is 10 from the start of the
                // message.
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
                // Reset and Initialize work on process-wide state shared with every other class
                // that uses the static Mapper. This pair must therefore stay together and run
                // right before Map.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom, XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140ImportesPercibidosMetalicoAltaModifPeticion>()
                        .MaxDepth(32);
                    // Set inside the lambda, which Initialize runs synchronously, so it reports
                    // whether both maps were registered.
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
                // Compares exact runtime types: an IDOtroCom subclass is passed on unconverted,
                // and a null value throws from GetType.
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    // Enum fields are cast by their underlying integer value; ID and
                    // CodigoPaisSpecified are copied as is.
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

                throw new Exception(strMsgErr);
            }

            return objAux;
        }
    }
}
