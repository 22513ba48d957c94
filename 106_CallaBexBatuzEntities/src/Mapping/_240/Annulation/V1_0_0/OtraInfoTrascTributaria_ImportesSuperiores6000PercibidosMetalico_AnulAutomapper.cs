/*
 * Converts an annulation request for cash amounts above 6000 into the generated 240 request type
 * via the static AutoMapper Mapper. EntitiesAutoMapping resets and reinitializes the global Mapper
 * configuration, maps the request, and then overwrites the header model with Item240. The document
 * map's Item member is converted by IDOtroCom_Map, which turns an IDOtroCom into the generated
 * IDOtroType. Errors are caught, the method returns null, and a text starting with code 2001 or
 * 2002 is left in MsgError.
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
    /// <para type="description">Clase para convertir de <see cref="IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom"/> a <see cref="LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion"/></para>
    /// </summary>
    public static class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper
    {
        #region Variables locales
        /// <summary>
        /// Static and shared by every caller of this class. It is set only on failure, so it can
        /// still hold an older failure's text after a successful call.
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
        /// <para type="description">Mapeo de <see cref="IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom"/> a <see cref="LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion"/></para>
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns><see cref="LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion"/>: objeto generado o null si se ha producido algún error.</returns>
        public static LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion EntitiesAutoMapping(IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom comEntity)
        {
            LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion retVal = null;

            try
            {
                // Short-circuit order matters: configuration is rebuilt only for a non-null
                // request, and Map runs only if that rebuild reported success.
                if (comEntity != null && InitializeAutomapper())
                {
                    retVal = AutoMapper.Mapper.Map<IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom, LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion>(comEntity);
                    // Stamped after Map, so any header model value coming from the source is
                    // replaced.
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // The kept text starts 11 characters after the start of "Property:", past the
                // colon and two more characters. When the marker is absent, IndexOf returns -1 and
                // the text starts at index 10.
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

                // The action runs during Initialize, so the maps below exist before
                // EntitiesAutoMapping calls Map.
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    #region Reglas de Mapeo Básicas

                    // MaxDepth(32) stops AutoMapper from following nested members more than 32
                    // levels down.
                    cfg.CreateMap<IDocumentoTypeCom, DocumentoType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item, act =>
                    {
                        act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                    });

                    cfg.CreateMap<IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom, LROEPJ240ImportesPercibidosMetalicoAnulacionPeticion>()
                    .MaxDepth(32);

                    #endregion

                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = String.Concat("2001 | Exception: ", ex.Message);
            }

            return retVal;
        }

        private static Object IDOtroCom_Map(Object value)
        {
            Object retVal = value;
            try
            {
                if (value.GetType() == typeof(ComModel._240.Common.IDOtroCom))
                {
                    // The enum casts convert by underlying numeric value, so each source code must
                    // carry the same number as the matching CountryType or
                    // TipoDocumentoIdentificativoEnum member. CodigoPaisSpecified is copied
                    // alongside, so the country flag stays in step with CodigoPais.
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
                String msgError = String.Concat("Error al mapear un objeto string o IDOtro. ", ex.Message);
                TraceUtils.TraceError(msgError);

                // The traced text is rethrown so that mapping stops. EntitiesAutoMapping's catch
                // then records it under code 2002.
                throw new Exception(msgError);
            }

            return retVal;
        }
        #endregion
    }
}
