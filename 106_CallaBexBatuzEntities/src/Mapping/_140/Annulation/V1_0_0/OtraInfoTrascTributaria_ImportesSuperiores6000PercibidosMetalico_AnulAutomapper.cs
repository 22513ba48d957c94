/*
 * Maps an ImportesSuperiores6000PercibidosMetalico annulation communication entity into the
 * XSD-generated request LROEPF140ImportesPercibidosMetalicoAnulacionPeticion, using AutoMapper's
 * global static Mapper. Each EntitiesAutoMapping call first runs InitializeAutomapper, which
 * resets that shared Mapper and registers two maps: the top-level entity map, and a document map
 * whose Item member goes through IDOtroCom_Map. After mapping, the header model code is
 * overwritten with Item140. Mapping exceptions are caught and turned into a null result plus a
 * code-prefixed message in the static MsgError.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper
    {
        #region Members
        /// <summary>
        /// Holds the last error text and is shared by every caller of this class. It is written
        /// only on failure and never cleared, so after a successful call it may still hold an
        /// earlier message.
        /// </summary>
        private static string _msgError;
        #endregion

        #region Properties
        /// <summary>
        /// Read this after a null result. A "2001" prefix means map setup failed; "2002" means the
        /// Map call or the header assignment threw.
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
        /// <returns>Clase LROEPF140ImportesPercibidosMetalicoAnulacionPeticion </returns>
        public static CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ImportesPercibidosMetalicoAnulacionPeticion EntitiesAutoMapping(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom comEntity)
        {
            // Stays null when comEntity is null, when setup fails, or when any step below throws.
            CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ImportesPercibidosMetalicoAnulacionPeticion entity = null;

            try
            {
                // The short-circuit stops a null input before it touches the shared Mapper. Setup
                // runs on every call because the other mapper classes reset the same static Mapper
                // with their own maps.
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ImportesPercibidosMetalicoAnulacionPeticion>(comEntity);

                    // Set after mapping so the header always carries Item140, whatever the source
                    // held. If the mapped Cabecera is null this throws, and the catch below
                    // handles it.
                    entity.Cabecera.Modelo = CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.Modelo140Enum.Item140;

                }
            }
            catch (Exception ex)
            {
                // Keeps the text that starts 11 characters past the start of "Property:", which is
                // two characters after its colon. If the marker is absent, IndexOf gives -1, so
                // the text from index 10 on is kept.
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
            // Stays false unless the configuration lambda runs to its end.
            bool retVal = false;

            try
            {
                // Clears the maps that the previous caller of the global Mapper registered, so
                // only the maps below are active.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // AutoMapper matches members of the top-level map by name. MaxDepth(32) stops
                    // nested mapping after 32 levels.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140ImportesPercibidosMetalicoAnulacionPeticion>().MaxDepth(32);

                    // A document carries its identifier in the object-typed Item, so Item is
                    // routed through IDOtroCom_Map instead of being copied as it is.
                    cfg.CreateMap<IDocumentoCom, CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.DocumentoType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    // Initialize runs this lambda synchronously, so the flag is set before
                    // Initialize returns.
                    retVal = true;
                });

            }
            catch (Exception ex)
            {
                // A configuration error leaves retVal false, so EntitiesAutoMapping skips the Map
                // call.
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
            // Defaults to the input, so any item that is not an IDOtroCom, such as a string, comes
            // back untouched.
            object newValue = value;

            try
            {
                // si es del tipo IDOtroCom -> convierte a IDOtroType
                if (value.GetType() == typeof(ComModel._140.Common.IDOtroCom))
                {
                    // The exact type comparison means a subclass of IDOtroCom is not converted.
                    // Enum fields are cast by numeric value, so source and target members must
                    // match by number. CodigoPaisSpecified is copied so serialization keeps or
                    // omits CodigoPais as the source did.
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
                // A null Item makes GetType throw and also lands here. The error is traced and
                // rethrown with context, then reaches the catch in EntitiesAutoMapping by way of
                // Map.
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
