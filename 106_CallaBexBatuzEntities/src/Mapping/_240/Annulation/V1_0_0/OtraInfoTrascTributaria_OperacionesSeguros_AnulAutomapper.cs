/*
 * Converts an insurance-operations annulation request into the generated 240 request type with
 * AutoMapper's static Mapper. Every call to EntitiesAutoMapping clears the global configuration,
 * registers a document map and the request map, runs Map, and sets the header model to Item240.
 * Inside the document map, Item values pass through IDOtroCom_Map. Failures produce a null result
 * plus an error text in MsgError instead of an exception to the caller.
 */
namespace CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0
{
    using System;
    using AutoMapper;
    using CallaBex.Batuz.Entities.XSDGenerated._240.Annulation.V1_0_0;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
    using CallaBex.Batuz.Tools;

    /// <summary>
    /// <para type="description">Clase para convertir de <see cref="IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom"/> a <see cref="LROEPJ240OperacionesSegurosAnulacionPeticion"/></para>
    /// </summary>
    public static class OtraInfoTrascTributaria_OperacionesSeguros_AnulAutomapper
    {
        #region Variables locales
        /// <summary>
        /// Holds the last error text. Because it is never cleared, callers see a stale message
        /// unless a new failure overwrites it.
        /// </summary>
        private static String _msgError;
        #endregion

        #region Properties
        /// <summary> 
        /// <para type="description">Propiedad pública <see cref="MsgError"/>: devuelve el valor del error producido al hacer el mapeo.</para>
        /// </summary>
        /// <value><see cref="String"/>: null si no se ha producido ningún error.</value>
        public static String MsgError
        {
            get { return _msgError; }
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// <para type="description">Mapeo de <see cref="IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom"/> a <see cref="LROEPJ240OperacionesSegurosAnulacionPeticion"/></para>
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns><see cref="LROEPJ240OperacionesSegurosAnulacionPeticion"/>: objeto generado o null si se ha producido algún error.</returns>
        public static LROEPJ240OperacionesSegurosAnulacionPeticion EntitiesAutoMapping(IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom comEntity)
        {
            LROEPJ240OperacionesSegurosAnulacionPeticion retVal = null;

            try
            {
                // A null request returns null with MsgError untouched. Otherwise the global
                // configuration is rebuilt right before Map, since any of the sibling mappers may
                // have replaced it.
                if (comEntity != null && InitializeAutomapper())
                {
                    retVal = AutoMapper.Mapper.Map<IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom, LROEPJ240OperacionesSegurosAnulacionPeticion>(comEntity);
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // The message is cut at the "Property:" marker plus 11 characters. With the marker
                // at index 3, the kept text begins at index 14, and with no marker at index 10.
                _msgError = String.Concat("2002 | Exception: ", ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }

            return retVal;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// <para type="description">Inicialización de AutoMapper.</para>
        /// </summary>
        /// <returns></returns>
        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;

            try
            {
                // Si ya estaba iniciado reseteo las variables anteriores antes de inicializar pues si no casca
                AutoMapper.Mapper.Reset();

                // Registers exactly two maps. Nested types without their own map are left to
                // AutoMapper's default handling.
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    #region Reglas de Mapeo Básicas

                    // Documents are capped at 32 nesting levels, and their Item member gets a
                    // custom conversion.
                    cfg.CreateMap<IDocumentoTypeCom, DocumentoType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item, act =>
                    {
                        act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                    });

                    // Maps the request by matching member names. Depth is capped at 32 levels like
                    // the document map.
                    cfg.CreateMap<IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom, LROEPJ240OperacionesSegurosAnulacionPeticion>()
                    .MaxDepth(32);

                    #endregion

                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                // A failure here returns false, so EntitiesAutoMapping skips Map and returns null.
                _msgError = String.Concat("2001 | Exception: ", ex.Message);
            }

            return retVal;
        }

        private static Object IDOtroCom_Map(Object value)
        {
            // Defaults to the input, so any value whose runtime type is not exactly IDOtroCom
            // reaches the destination unchanged.
            Object retVal = value;
            try
            {
                if (value.GetType() == typeof(ComModel._240.Common.IDOtroCom))
                {
                    retVal = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((ComModel._240.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((ComModel._240.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((ComModel._240.Common.IDOtroCom)value).IDType,
                        ID = ((ComModel._240.Common.IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null value, is traced and then rethrown as a new
                // Exception with this text, which ends the mapping.
                String msgError = String.Concat("Error al mapear un objeto string o IDOtro. ", ex.Message);
                TraceUtils.TraceError(msgError);

                throw new Exception(msgError);
            }

            return retVal;
        }
        #endregion
    }
}
