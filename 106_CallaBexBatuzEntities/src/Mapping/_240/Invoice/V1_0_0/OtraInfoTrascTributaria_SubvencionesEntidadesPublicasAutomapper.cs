/*
 * Maps an IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom to an
 * LROEPJ240SubvencionesEntidadesPublicasAltaModifPeticion with AutoMapper's static Mapper. Each
 * EntitiesAutoMapping call resets and rebuilds the global configuration through
 * InitializeAutomapper. The configuration is a request map plus a DocumentoPersonaType map whose
 * Item is converted by IDOtroCom_Map. The result's header model is then set to Item240, and
 * failures are reported through a null return and a coded MsgError.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_0;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_0
{
    public static class OtraInfoTrascTributaria_SubvencionesEntidadesPublicasAutomapper
    {
        #region Variables

        static string _msgError;
        public static string MsgError { get { return _msgError; } }

        #endregion
        #region Methods

        public static LROEPJ240SubvencionesEntidadesPublicasAltaModifPeticion EntitiesAutoMapping(IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom comEntity)
        {
            LROEPJ240SubvencionesEntidadesPublicasAltaModifPeticion retVal = null;

            try
            {
                if ((comEntity != null) && InitializeAutomapper())
                {
                    retVal = Mapper.Map<IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom, LROEPJ240SubvencionesEntidadesPublicasAltaModifPeticion>(comEntity);
                    // Overrides the mapped model value. A null Cabecera throws here and falls into
                    // the 2002 catch.
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // Example: if "Property:" starts at index 20, the kept text starts at index 31.
                // Without the marker, IndexOf is -1 and the text starts at index 10.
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
                // Clears the process-wide configuration so the Initialize below can register this
                // class's maps again on every call.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {
                    // Entidad DOCUMENTO PERSONA ----------------------------------------------------
                    //--------------------------------------------------------------------------------
                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom(scr => IDOtroCom_Map(scr.Item)); });

                    // Entidad MODELOS 240 ----------------------------------------------------------
                    //--------------------------------------------------------------------------------
                    cfg.CreateMap<IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom, LROEPJ240SubvencionesEntidadesPublicasAltaModifPeticion>()
                        .MaxDepth(32);

                    // Reached only after both CreateMap calls succeed; otherwise the method
                    // returns false with a 2001 message.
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
        #region Helpers

        static object IDOtroCom_Map(object value)
        {
            object retVal = value;

            try
            {
                // Only an exact IDOtroCom runtime type is converted, and any other Item is
                // returned unchanged. A null value throws from GetType and lands in the catch.
                if (value.GetType() == typeof(IDOtroCom))
                {
                    retVal = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                string stMsg = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(stMsg);
                // Wraps the original message in a new Exception after tracing it. Mapper.Map then
                // fails and the caller stores a 2002 MsgError.
                throw new Exception(stMsg);
            }

            return retVal;
        }

        #endregion
    }
}
