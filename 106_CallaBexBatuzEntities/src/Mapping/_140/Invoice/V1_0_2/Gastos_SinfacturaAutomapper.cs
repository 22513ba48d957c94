/*
 * Converts an IGastos_SinfacturaCom object into an LROEPF140GastosSinFacturaAltaModifPeticion
 * request through AutoMapper's static Mapper. On each EntitiesAutoMapping call,
 * InitializeAutomapper first resets Mapper and registers a document map and the top-level map. The
 * input is then mapped and the header model set to Item140, with no post-processing of arrays.
 * IDOtroCom_Map converts a document's Item during the map. Errors end in MsgError and a null
 * result.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_2;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_2
{
    public static class Gastos_SinfacturaAutomapper
    {
        private static String _msgError;
        public static String MsgError { get { return _msgError; } }

        public static LROEPF140GastosSinFacturaAltaModifPeticion EntitiesAutoMapping(IGastos_SinfacturaCom comEntity)
        {
            LROEPF140GastosSinFacturaAltaModifPeticion entity = null;
            try
            {               
                // A false from InitializeAutomapper skips mapping, which leaves entity null and
                // MsgError set to a 2001 message.
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = Mapper.Map<IGastos_SinfacturaCom, LROEPF140GastosSinFacturaAltaModifPeticion>(comEntity);
                    // Overwrites whatever the map placed in Modelo.
                    entity.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception e)
            {
                _msgError = "2002 | Exception: " + e.Message.Substring(e.Message.IndexOf(@"Property:") + 11);
            }
            return entity;
        }

        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;

            try
            {
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // Item is built by IDOtroCom_Map rather than copied, and MaxDepth(32) caps the
                    // recursion depth for this map.
                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));      
                    
                    cfg.CreateMap<IGastos_SinfacturaCom, LROEPF140GastosSinFacturaAltaModifPeticion>()
                       .MaxDepth(32);

                    // Set inside the configuration delegate, so it becomes true only if both
                    // CreateMap calls completed.
                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }
            return retVal;
        }

        // IDOtro
        private static Object IDOtroCom_Map(Object value)
        {
            Object retVal = value;
            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    retVal = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception e)
            {
                // The wrapped message is traced and rethrown. It leaves Mapper.Map and becomes a
                // 2002 MsgError in EntitiesAutoMapping.
                string msgError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }

            return retVal;
        }
    }
}
