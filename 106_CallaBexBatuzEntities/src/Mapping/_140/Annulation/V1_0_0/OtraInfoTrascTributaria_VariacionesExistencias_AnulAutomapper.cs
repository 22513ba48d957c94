/*
 * Converts an IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom into the XSD-generated
 * LROEPF140VariacionesExistenciasAnulacionPeticion with AutoMapper's static Mapper. Each call
 * resets the Mapper and registers a single top-level map, with no custom handling of document
 * items. It then maps and sets the header model to Item140. Exceptions produce a null result and a
 * "2001" or "2002" message in MsgError.
 */
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class OtraInfoTrascTributaria_VariacionesExistencias_AnulAutomapper
    {
        #region Members
        /// <summary>
        /// Shared across calls and set only on failure, so its content may come from an earlier
        /// call.
        /// </summary>
        private static string _msgError;
        #endregion

        #region Properties
        /// <summary>
        /// Explains a null result. A "2001" prefix points to setup, and "2002" points to mapping.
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
        /// <returns>Clase LROEPF140VariacionesExistenciasAnulacionPeticion </returns>
        public static CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140VariacionesExistenciasAnulacionPeticion EntitiesAutoMapping(CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom comEntity)
        {
            // Null is returned for null input, for failed setup, or for any exception below.
            CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140VariacionesExistenciasAnulacionPeticion entity = null;

            try
            {
                // Setup is repeated on each call because other mapper classes reset the same
                // global Mapper.
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140VariacionesExistenciasAnulacionPeticion>(comEntity);

                    // Forces the header model to Item140 after mapping. If Cabecera is null this
                    // throws and is caught below.
                    entity.Cabecera.Modelo = CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.Modelo140Enum.Item140;

                }
            }
            catch (Exception ex)
            {
                // Takes the message from 11 characters past the start of "Property:". When the
                // marker is missing, IndexOf returns -1 and the cut starts at index 10.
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
            // False unless the configuration lambda completes.
            bool retVal = false;

            try
            {
                // Removes maps registered by the previous user of the static Mapper.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // The only map registered. Members are matched by name, up to 32 nesting
                    // levels.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom,
                        CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0.LROEPF140VariacionesExistenciasAnulacionPeticion>().MaxDepth(32);

                    // Initialize executes the lambda before returning, so this reaches the return
                    // below.
                    retVal = true;
                });

            }
            catch (Exception ex)
            {
                // With retVal still false, EntitiesAutoMapping skips the Map call and returns
                // null.
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        #endregion

        #endregion

    }
}
