/*
 * Converts a received-invoice annulation request into the generated 240 annulation request type,
 * using AutoMapper's static Mapper. EntitiesAutoMapping first calls InitializeAutomapper, which
 * resets and rebuilds the process-wide configuration with a document map and the request map. It
 * then maps the request and stamps the header model code. The document map sends its Item member
 * through IDOtroCom_Map. Failures are not passed to the caller: the result is left null and a
 * coded text is stored in the shared MsgError field.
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
    /// <para type="description">Clase para convertir de <see cref="IFacturasRecibidas_AnulCom"/> a <see cref="LROEPJ240FacturasRecibidasAnulacionPeticion"/></para>
    /// </summary>
    public static class FacturasRecibidas_AnulAutomapper
    {
        #region Variables locales
        /// <summary>
        /// Written only in the catch blocks, so it keeps the last error text across later calls
        /// until another failure replaces it.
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
        /// <para type="description">Mapeo de <see cref="IFacturasRecibidas_AnulCom"/> a <see cref="LROEPJ240FacturasRecibidasAnulacionPeticion"/></para>
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns><see cref="LROEPJ240FacturasRecibidasAnulacionPeticion"/>: objeto generado o null si se ha producido algún error.</returns>
        public static LROEPJ240FacturasRecibidasAnulacionPeticion EntitiesAutoMapping(IFacturasRecibidas_AnulCom comEntity)
        {
            LROEPJ240FacturasRecibidasAnulacionPeticion retVal = null;

            try
            {
                // A null comEntity skips mapping and returns null without setting any error text.
                // The configuration is rebuilt on every call because the static Mapper is global
                // and the other mappers in this namespace replace it with their own.
                if (comEntity != null && InitializeAutomapper())
                {
                    retVal = AutoMapper.Mapper.Map<IFacturasRecibidas_AnulCom, LROEPJ240FacturasRecibidasAnulacionPeticion>(comEntity);
                    // Sets the header model to Item240 after mapping, whatever value the source
                    // held.
                    retVal.Cabecera.Modelo = Modelo240Enum.Item240;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text that starts 11 characters after the start of "Property:", which
                // skips the colon and the two characters after it. If "Property:" is at index 5,
                // the kept text starts at index 16. With no marker, IndexOf gives -1, so the text
                // from index 10 on is kept.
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
                        act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                    });

                    cfg.CreateMap<IFacturasRecibidas_AnulCom, LROEPJ240FacturasRecibidasAnulacionPeticion>()
                    .MaxDepth(32);

                    #endregion

                    // Runs inside the configuration action, so true is returned only once both
                    // CreateMap calls have completed without throwing.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                // Leaves retVal false, so EntitiesAutoMapping never reaches Map and returns null.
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
