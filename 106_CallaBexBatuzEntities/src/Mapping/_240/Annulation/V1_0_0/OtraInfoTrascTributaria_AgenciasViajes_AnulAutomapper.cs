/*
 * Converts a travel-agency annulation request into the generated 240 request type through
 * AutoMapper's global static Mapper. Each call to EntitiesAutoMapping clears and reconfigures that
 * Mapper, then maps the request and forces the header model to Item240. While mapping, every
 * document's Item is converted by IDOtroCom_Map, and any exception it throws ends the mapping.
 * Errors leave a null result and a coded message in MsgError, which keeps the last failure.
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
    /// <para type="description">Clase para convertir de <see cref="IOtraInfoTrascTributaria_AgenciasViajes_AnulCom"/> a <see cref="LROEPJ240AgenciasViajesAnulacionPeticion"/></para>
    /// </summary>
    public static class OtraInfoTrascTributaria_AgenciasViajes_AnulAutomapper
    {
        #region Variables locales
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
        /// <para type="description">Mapeo de <see cref="IOtraInfoTrascTributaria_AgenciasViajes_AnulCom"/> a <see cref="LROEPJ240AgenciasViajesAnulacionPeticion"/></para>
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns><see cref="LROEPJ240AgenciasViajesAnulacionPeticion"/>: objeto generado o null si se ha producido algún error.</returns>
        public static LROEPJ240AgenciasViajesAnulacionPeticion EntitiesAutoMapping(IOtraInfoTrascTributaria_AgenciasViajes_AnulCom comEntity)
        {
            LROEPJ240AgenciasViajesAnulacionPeticion retVal = null;

            try
            {
                // Both conditions must hold before Map runs. A null request, or a configuration
                // that fails to build, yields null.
                if (comEntity != null && InitializeAutomapper())
                {
                    retVal = AutoMapper.Mapper.Map<IOtraInfoTrascTributaria_AgenciasViajes_AnulCom, LROEPJ240AgenciasViajesAnulacionPeticion>(comEntity);
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // Strips the message up to 11 characters past the start of "Property:". For
                // example, with the marker at index 0, the kept text starts at index 11. Code 2002
                // marks mapping failures.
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

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    #region Reglas de Mapeo Básicas

                    cfg.CreateMap<IDocumentoTypeCom, DocumentoType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item, act =>
                    {
                        // Item goes through IDOtroCom_Map instead of a plain member copy. An
                        // IDOtroCom source becomes the generated IDOtroType, and any other value
                        // is assigned unchanged.
                        act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                    });

                    cfg.CreateMap<IOtraInfoTrascTributaria_AgenciasViajes_AnulCom, LROEPJ240AgenciasViajesAnulacionPeticion>()
                    .MaxDepth(32);

                    #endregion

                    // Set at the end of the configuration action, so it stays false if either
                    // CreateMap call throws.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                // Code 2001 marks configuration failures and keeps them apart from the 2002
                // mapping failures.
                _msgError = String.Concat("2001 | Exception: ", ex.Message);
            }

            return retVal;
        }

        private static Object IDOtroCom_Map(Object value)
        {
            Object retVal = value;
            try
            {
                // The type check is an exact comparison, so a subclass of IDOtroCom does not match
                // and is returned as is. A null value makes GetType throw, which lands in the
                // catch below.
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
                String msgError = String.Concat("Error al mapear un objeto string o IDOtro. ", ex.Message);
                TraceUtils.TraceError(msgError);

                throw new Exception(msgError);
            }

            return retVal;
        }
        #endregion
    }
}
