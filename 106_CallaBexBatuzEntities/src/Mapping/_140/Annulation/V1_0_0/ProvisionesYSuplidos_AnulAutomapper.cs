/*
 * Produces the XSD-generated LROEPF140ProvisionesFondosSuplidosAnulacionPeticion from an
 * IProvisionesYSuplidos_AnulCom through AutoMapper's global static Mapper. Every call resets that
 * Mapper and registers a DocumentoType map, whose Item goes through IDOtroCom_Map, and the
 * top-level request map. It then maps and writes Item140 into the header model. Failures are
 * caught into a null result, with a coded message in MsgError.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class ProvisionesYSuplidos_AnulAutomapper
    {
        #region Members
        /// <summary>
        /// Static and shared by all callers. It is written only on failure and never cleared.
        /// </summary>
        private static string _msgError;
        #endregion

        #region Properties
        /// <summary>
        /// Check this after a null return. "2001" marks a setup failure, and "2002" marks a mapping
        /// or header failure.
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
        /// <returns>Clase LROEPF140ProvisionesFondosSuplidosAnulacionPeticion </returns>
        public static CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ProvisionesFondosSuplidosAnulacionPeticion EntitiesAutoMapping(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom comEntity)
        {
            // Left null on null input, failed setup, or any exception in the block.
            CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ProvisionesFondosSuplidosAnulacionPeticion entity = null;

            try
            {
                // A null input skips setup entirely. Otherwise the maps are rebuilt, since other
                // classes reset the same Mapper.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Uses the maps just registered. The DocumentoType map converts Item values
                    // wherever documents appear in the request.
                    entity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ProvisionesFondosSuplidosAnulacionPeticion>(comEntity);

                    // The header model is always set to Item140, overriding the source. A null
                    // Cabecera throws here into the catch.
                    entity.Cabecera.Modelo = CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.Modelo140Enum.Item140;

                }
            }
            catch (Exception ex)
            {
                // Extracts the text from 11 characters after the start of "Property:". A missing
                // marker yields -1 + 11 = 10 as the start index.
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
            // Becomes true only when the lambda has run to its end.
            bool retVal = false;

            try
            {
                // Drops the configuration left by the last mapper class to use the static Mapper.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // Registration order inside the lambda does not matter, because AutoMapper
                    // builds the configuration after the lambda returns. Item is object-typed, so
                    // each value goes through IDOtroCom_Map.
                    cfg.CreateMap<IDocumentoCom, CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.DocumentoType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    // Matches request members by name and limits nesting to 32 levels.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ProvisionesFondosSuplidosAnulacionPeticion>().MaxDepth(32);

                    // Reached synchronously within Initialize, so the flag is already true when
                    // Initialize returns.
                    retVal = true;
                });

            }
            catch (Exception ex)
            {
                // The false return makes EntitiesAutoMapping skip mapping and return null.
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
            // Starts as the input, so values that are not converted are returned as the same
            // object.
            object newValue = value;

            try
            {
                // si es del tipo IDOtroCom -> convierte a IDOtroType
                if (value.GetType() == typeof(ComModel._140.Common.IDOtroCom))
                {
                    // Only an exact IDOtroCom type is converted. Its enums are cast by underlying
                    // number, and CodigoPaisSpecified is copied so the optional country is
                    // serialized as in the source.
                    newValue = new CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.IDOtroType()
                    {
                        CodigoPais = (CountryType)((ComModel._140.Common.IDOtroCom)(value)).CodigoPais,
                        CodigoPaisSpecified = ((ComModel._140.Common.IDOtroCom)(value)).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((ComModel._140.Common.IDOtroCom)(value)).IDType,
                        ID = ((ComModel._140.Common.IDOtroCom)(value)).ID
                    };
                }
                else
                {
                    // Strings and any other non-IDOtroCom values are passed back as they came.
                    newValue = value;
                }

            }
            catch (Exception ex)
            {
                // A null value makes GetType throw and lands here. The message is traced, then
                // rethrown so Map fails and EntitiesAutoMapping records code 2002.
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
