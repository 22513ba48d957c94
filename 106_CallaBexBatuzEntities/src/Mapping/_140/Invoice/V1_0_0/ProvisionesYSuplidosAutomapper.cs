/*
 * Turns an IProvisionesYSuplidosCom entity into the XSD-generated
 * LROEPF140ProvisionesFondosSuplidosAltaModifPeticion. On every call, EntitiesAutoMapping
 * reconfigures the static AutoMapper through InitializeAutomapper, maps the entity, and sets the
 * header model to Item140. A DocumentoPersonaType map sends its Item through IDOtroCom_Map, which
 * converts IDOtroCom values to IDOtroType. Failures are caught and described in _msgError.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> ProvisionesYSuplidosAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class ProvisionesYSuplidosAutomapper
    {
        /// <summary>
        /// Static and shared, so any later call sees whichever error was written last. A success
        /// leaves it as it was.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IProvisionesYSuplidosCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140ProvisionesFondosSuplidosAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ProvisionesFondosSuplidosAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ProvisionesFondosSuplidosAltaModifPeticion xEntity = null;
            try
            {
                // A null entity produces no mapping and no error; the result is simply null.
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140ProvisionesFondosSuplidosAltaModifPeticion>(comEntity);

                        // If this line throws because Cabecera is null, the method still returns
                        // the object mapped just before.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // For a message with "Property:" at index 5, the kept text starts at index 16.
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
                // Reset wipes the configuration used by every static Mapper caller in the process
                // before Initialize registers these two maps.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom, XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140ProvisionesFondosSuplidosAltaModifPeticion>()
                        .MaxDepth(32);
                    // Because Initialize runs the lambda right away, this flags that both maps
                    // were registered. An exception skips this line.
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
        /// Called when AutoMapper maps each DocumentoPersonaType Item; only the exact type
        /// IDOtroCom is converted.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object objAux = value;

            try
            {

                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    // Enum values are cast by number, and CodigoPaisSpecified is copied along with
                    // CodigoPais so the two stay consistent.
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

                // The original exception, including the one GetType raises for null, is traced and
                // replaced by a plain Exception that carries its message. This fails the
                // surrounding Map call.
                throw new Exception(strMsgErr);
            }

            return objAux;
        }
    }
}
