/*
 * Maps an IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom entity into the XSD-generated
 * LROEPF140VentasBienesEnConsignaAltaModifPeticion through the process-wide static AutoMapper.
 * Every EntitiesAutoMapping call first rebuilds that static configuration in InitializeAutomapper,
 * then maps the entity and forces the header model to Item140. IDOtroCom_Map converts the
 * object-typed Item of person documents and intra-community declarants. Errors are not thrown to
 * the caller; they are stored in the shared _msgError.
 */
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
    /// <summary> DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper: Clase para el mapeado a los tipos generados a partir del Schema XSD 
    /// com.CallaBex.Batuz.Entities.MappingModules.Mapping.140.Invoice.V1_0_0 </summary>
    public static class DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper
    {
        /// <summary>
        /// Holds the last error text, prefixed 2001 for configuration failures and 2002 for mapping
        /// failures. A later successful call does not clear it, so check the returned value first.
        /// </summary>
        private static string _msgError;

        /// <summary>Mensaje de error del mapeado. </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>Metodo público de mapeado de entidades.</summary>
        /// <param name="comEntity">Entidad de tipo com.CallaBex.Batuz.Interfaces.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom. </param>
        /// <returns>Devuelve la entidad de tipo com.CallaBex.Batuz.Entities.MappingModules.Mapping._140.Invoice.V1_0_0.LROEPF140VentasBienesEnConsignaAltaModifPeticion o null</returns>
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VentasBienesEnConsignaAltaModifPeticion EntitiesAutoMapping(Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VentasBienesEnConsignaAltaModifPeticion xEntity = null;
            try
            {
                if (comEntity != null)
                    if (InitializeAutomapper())
                    {
                        xEntity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom, Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140VentasBienesEnConsignaAltaModifPeticion>(comEntity);
                        // Set after mapping, so it overrides any mapped value. If Cabecera is null
                        // this throws, and the already mapped xEntity is still returned along with
                        // a 2002 error.
                        xEntity.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
            }
            catch (Exception ex)
            {
                // Keeps the text that starts 11 characters past the start of "Property:". Without
                // that marker, IndexOf gives -1 and the text starts at index 10.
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
                // Reset drops every map registered in the static configuration, including those of
                // other mapper classes. For this reason the maps below are registered again on
                // each call.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom, XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom, XSDGenerated._140.Invoice.V1_0_0.DeclaradoIntracomunitarioType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom, XSDGenerated._140.Invoice.V1_0_0.LROEPF140VentasBienesEnConsignaAltaModifPeticion>()
                        .MaxDepth(32);

                    // Initialize runs this lambda synchronously, so retVal is true only if every
                    // CreateMap finished. An exception keeps it false and is reported as 2001.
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
        /// Only an object whose exact runtime type is IDOtroCom becomes an IDOtroType; subclasses
        /// and all other values are returned unchanged.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object objIDOtroOString = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    // The enum casts carry the underlying integer value, not the member name.
                    objIDOtroOString = new XSDGenerated._140.Invoice.V1_0_0.IDOtroType
                    {
                        CodigoPais = (XSDGenerated._140.Invoice.V1_0_0.CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (XSDGenerated._140.Invoice.V1_0_0.TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
                else
                {
                    objIDOtroOString = value;
                }
            }
            catch (Exception ex)
            {
                // A null value also lands here, because GetType throws on it. The traced and
                // rethrown error surfaces as a 2002 error in EntitiesAutoMapping.
                string strMsgErr = "Error al mapear un objeto string o IDOtro. " + ex.Message;

                Tools.TraceUtils.TraceError(strMsgErr);

                throw new Exception(strMsgErr);
            }

            return objIDOtroOString;
        }
    }
}
