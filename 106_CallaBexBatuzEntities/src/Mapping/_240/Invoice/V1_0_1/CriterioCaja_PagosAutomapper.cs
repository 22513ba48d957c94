/*
 * Maps an ICriterioCaja_PagosCom entity to an LROEPJ240CriterioCajaPagosAltaModifPeticion request
 * with AutoMapper's static Mapper and sets the header model to Item240. InitializeAutomapper
 * resets and redefines the global maps on every call before Map runs. Besides the root map, it
 * adds one for IDocumentoPersonaCom whose Item member is resolved by IDOtroCom_Map. Errors leave a
 * null result and a coded message in the shared MsgError: 2001 for configuration, 2002 for
 * mapping.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1;
using ComModel = CallaBex.Batuz.Entities.ComModel._240;
using CommXSD = CallaBex.Batuz.Entities.XSDGenerated._240;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_1
{
    public static class CriterioCaja_PagosAutomapper
    {
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }


        #region Methods

        public static LROEPJ240CriterioCajaPagosAltaModifPeticion EntitiesAutoMapping(ICriterioCaja_PagosCom comEntity)
        {
            LROEPJ240CriterioCajaPagosAltaModifPeticion xml = null;
            try
            {
                if (comEntity != null && InitializeAutomapper())
                {
                    xml = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom, LROEPJ240CriterioCajaPagosAltaModifPeticion>(comEntity);
                        xml.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception exception)
            {
                // Keeps the text from 11 characters after the start of "Property:", or from index
                // 10 when the marker is absent, since IndexOf then gives -1.
                _msgError = "2002 | Exception: " + exception.Message.Substring(exception.Message.IndexOf("Property:") + 11);
            }
            return xml;
        }
        private static bool InitializeAutomapper()
        {

            bool retVal = false;
            try
            {
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // Item is resolved by IDOtroCom_Map instead of by member name, so an IDOtroCom
                    // source becomes the XSD IDOtroType.
                    cfg.CreateMap<IDocumentoPersonaCom, DocumentoPersonaType>()
                    .MaxDepth(32)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => IDOtroCom_Map((scr as IDocumentoPersonaCom).Item));
                        }
                        );
                    cfg.CreateMap<ICriterioCaja_PagosCom, LROEPJ240CriterioCajaPagosAltaModifPeticion>()
                    .MaxDepth(32);

                    // Set inside the configuration lambda, so true means every map definition
                    // above ran without throwing.
                    retVal = true;
                });
            }
            catch (Exception exception)
            {
                _msgError = "2001 | Exception: " + exception.Message;
            }

            return retVal;
        }




        /// <summary>
        /// Procedimiento de mapeo de un objeto IDOtroCom en IDOtroType
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object result = value;
            try
            {
                // The test is on the exact runtime type, so a subclass of IDOtroCom or any other
                // value, such as a string identifier, is returned unchanged. The enum casts
                // convert by underlying number. A null value makes GetType throw, which ends in
                // the wrapped rethrow below.
                if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Common.IDOtroCom))
                    result = new CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1.IDOtroType() { CodigoPais = (CountryType)(value as IDOtroCom).CodigoPais, CodigoPaisSpecified = (value as IDOtroCom).CodigoPaisSpecified
                            , IDType = (TipoDocumentoIdentificativoEnum)(value as IDOtroCom).IDType, ID = (value as IDOtroCom).ID };

            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }

            return result;
        }


        #endregion Methods
    }
}
