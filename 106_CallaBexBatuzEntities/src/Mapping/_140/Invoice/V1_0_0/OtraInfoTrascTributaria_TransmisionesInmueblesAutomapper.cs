/*
 * Converts an IOtraInfoTrascTributaria_TransmisionesInmueblesCom entity into the XSD-generated
 * LROEPF140TransmisionesInmueblesAltaModifPeticion. On every call, EntitiesAutoMapping resets and
 * reconfigures the static AutoMapper through InitializeAutomapper, maps the entity, then sets the
 * header model to Item140. Inside the mapping, each DocumentoPersonaType Item is produced by
 * IDOtroCom_Map. Problems are reported through the static MsgError text rather than through
 * exceptions.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> OtraInfoTrascTributaria_TransmisionesInmueblesAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class OtraInfoTrascTributaria_TransmisionesInmueblesAutomapper
    {
        /// <summary>
        /// Codes 2001 and 2002 tell configuration errors apart from mapping errors. The field keeps
        /// the last error across calls.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140TransmisionesInmueblesAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140TransmisionesInmueblesAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140TransmisionesInmueblesAltaModifPeticion xEntity = null;
            try
            {
                // With a null entity the method does nothing and returns null.
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140TransmisionesInmueblesAltaModifPeticion>(comEntity);

                        // Runs only after a successful Map. A null Cabecera throws here, and the
                        // mapped object is still returned with a 2002 message.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // The substring starts 11 characters after "Property:" begins, or at index 10 when
                // the marker is missing.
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
                // Both steps act on the static, process-wide Mapper. Reset removes maps set up by
                // other classes, which then depend on their own initialization.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom, XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140TransmisionesInmueblesAltaModifPeticion>()
                        .MaxDepth(32);
                    // True only when this lambda finishes; a CreateMap that throws skips this line
                    // and the 2001 handler runs.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Returns an IDOtroType for an IDOtroCom and the input itself for anything else.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object objAux = value;
            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    // Example: a source IDType with integer value 2 becomes the
                    // TipoDocumentoIdentificativoEnum member whose value is 2, since the cast
                    // ignores member names.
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
                // Also reached for a null value, since GetType throws; the trace and rethrow make
                // the whole Map call fail.
                string strMsgErr = "Error al mapear un objeto string o IDOtro. " + ex.Message;

                Tools.TraceUtils.TraceError(strMsgErr);

                throw new Exception(strMsgErr);
            }

            return objAux;
        }
    }
}
