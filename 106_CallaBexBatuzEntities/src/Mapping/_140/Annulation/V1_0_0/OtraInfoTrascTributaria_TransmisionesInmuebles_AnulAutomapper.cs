/*
 * Builds the XSD-generated LROEPF140TransmisionesInmueblesAnulacionPeticion from an
 * IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom. The builder resets and reconfigures
 * AutoMapper's static Mapper on every call, then maps and stamps the header model with Item140.
 * The configuration holds the request map and a DocumentoType map whose Item member is converted
 * by IDOtroCom_Map. Errors come back as a null result, with a "2001" or "2002" message left in
 * MsgError.
 */
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class OtraInfoTrascTributaria_TransmisionesInmuebles_AnulAutomapper
    {
        #region Members
        /// <summary>
        /// Written only inside the catch blocks and never reset. A stale message can remain after
        /// later successful calls.
        /// </summary>
        private static string _msgError;
        #endregion

        #region Properties
        /// <summary>
        /// Gives callers the reason behind a null return from EntitiesAutoMapping.
        /// </summary>
        public static string MsgError
        {
            get
            {
                return _msgError;
            }
        }
        #endregion

        #region Methods

        #region Public Methods
        /// <summary>
        /// Realiza el mapeo de las entidades de negocio a entidades xsd del modelo correspondiente.
        /// </summary>
        /// <param name="comEntity">Entidad de comunicaciones con informaciones</param>
        /// <returns>Clase LROEPF140TransmisionesInmueblesAnulacionPeticion </returns>
        public static CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140TransmisionesInmueblesAnulacionPeticion EntitiesAutoMapping(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom comEntity)
        {
            // Returned as null if the input is null, if setup fails, or if mapping throws.
            CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140TransmisionesInmueblesAnulacionPeticion entity = null;

            try
            {
                // Initialization must come before Map because Reset in any mapper class wipes the
                // global configuration.
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140TransmisionesInmueblesAnulacionPeticion>(comEntity);

                    // Overrides any mapped value so the request header always names the Item140
                    // model. A null Cabecera throws here and is caught below.
                    entity.Cabecera.Modelo = CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.Modelo140Enum.Item140;

                }
            }
            catch (Exception ex)
            {
                // The message is cut at the offset of "Property:" plus 11. For example,
                // "…Property: X" with the marker at index 20 keeps the text from index 31. With no
                // marker, the offset is -1 + 11 = 10.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return entity;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Inicializa el mapeo de atributos.
        /// </summary>
        /// <returns> retVal </returns>
        private static bool InitializeAutomapper()
        {
            // Turns true only once the whole configuration lambda has run.
            bool retVal = false;

            try
            {
                // Discards maps left by whichever mapper class used the static Mapper last.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // Maps members by matching names. Nesting deeper than 32 levels is not
                    // followed.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140TransmisionesInmueblesAnulacionPeticion>().MaxDepth(32);

                    // The document's Item is typed as object, so each value is passed to
                    // IDOtroCom_Map to turn an IDOtroCom into the schema's IDOtroType.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoCom, CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.DocumentoType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    // Set inside the lambda, which Initialize invokes before returning.
                    retVal = true;
                });

            }
            catch (Exception ex)
            {
                // A failed setup is reported with code 2001, and the false return makes the caller
                // skip mapping.
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Comprueba si es una clase string o de tipo IDOtro
        /// </summary>
        /// <param name="value">Objeto que contiene el valor del Documento</param>
        /// <returns>object</returns>
        private static object IDOtroCom_Map(object value)
        {
            // Returned unchanged for any value whose runtime type is not exactly IDOtroCom.
            object newValue = value;

            try
            {
                // si es del tipo IDOtroCom -> convierte a IDOtroType
                if (value.GetType() == typeof(ComModel._140.Common.IDOtroCom))
                {
                    // Copies four fields. CodigoPais and IDType are cast between enums by
                    // underlying number, and CodigoPaisSpecified keeps the optional country flag
                    // in step.
                    newValue = new CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.IDOtroType()
                    {
                        CodigoPais = (CountryType)((ComModel._140.Common.IDOtroCom)(value)).CodigoPais,
                        CodigoPaisSpecified = ((ComModel._140.Common.IDOtroCom)(value)).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((ComModel._140.Common.IDOtroCom)(value)).IDType,
                        ID = ((ComModel._140.Common.IDOtroCom)(value)).ID
                    };
                }
            }
            catch (Exception ex)
            {
                // Null values or failed casts end up here. The message is traced and then thrown
                // again so the Map call fails.
                string msgError = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return newValue;
        }
        #endregion

        #endregion

    }
}
