using System;
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Annulation.V1_2;
using CallaBex.TicketBAI.Tools;

#pragma warning disable CA1303

namespace CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_2
{
    #region AnulaTicketBaiAutomapper
    /// <summary>
    /// Repositorio para realizar transformaciones de entidades de interfaz common a entidades optimizadas para serializacion/deserializacion
    /// y entidades generadas por XSD en Anulacion V1_2
    /// </summary>
    public static class AnulaTicketBaiAutomapper
    {
        #region Static TicketBaiAutomaper

        /// <summary>
        /// Propiedad que guarda el mensaje de error
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Mapper propio de esta clase, independiente de la configuracion estatica global
        /// </summary>
        private static IMapper _mapper;
        /// <summary>
        /// The message is shared static state: every call overwrites it, and concurrent calls can
        /// see each other's text.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        /// <summary>
        /// Método que efectúa una transformacion de una entidad de interfaz common a una entidad generada por XSD en Anulacion V1_2
        /// </summary>
        /// <param name="comEntity">Entidad a transformar</param>
        /// <returns>Entidad transformada en formato XMLRoot xjc</returns>
        public static AnulaTicketBai EntitiesAutoMapping(IAnulaTicketBaiCom_V1_0 comEntity)
        {
            AnulaTicketBai retVal = null;

            try
            {
                // A null entity returns null without touching MsgError, so the message from an
                // earlier call stays readable.
                if (comEntity != null)
                {
                    // The mapping is rebuilt on every call into a mapper owned by this class, so the
                    // global AutoMapper configuration used by the other mappers is not touched.
                    InitializeAutomapper();
                    // Member failures from the resolvers below surface here wrapped by AutoMapper
                    // and end in the catch.
                    retVal = _mapper.Map<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // The text after "Property:" is kept by skipping that marker plus two characters.
                // If the marker is absent, IndexOf gives -1, so the text is taken from index 10
                // onward.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return retVal;
        }

        /// <summary>
        /// Metodo que Inicializar las configuraciones de mapeo del Automapper
        /// </summary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            // Clearing here means MsgError only reflects the current conversion.
            _msgError = null;

            // Inicializa el object reflection y guarda el mapeo en internal configuration store
            try
            {
                // A private configuration is used instead of the static Mapper, which is process-wide and
                // shared with the other mappers.

                // The lambda runs immediately, so retVal is true only if every map
                // registers without throwing.
                _mapper = new MapperConfiguration(cfg =>
                {
                    // EntidadDesarrolladoraType
                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, EntidadDesarrolladoraType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));

                    // AnulaTicketBai
                    cfg.CreateMap<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>().MaxDepth(32);

                    // Cabecera
                    cfg.CreateMap<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Cabecera, act => act.MapFrom((scr, dest) => Cabecera_Map(scr.Cabecera)));

                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception ex)
            {
                // Code 2001 marks configuration failures and 2002 marks mapping failures.
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Metodo que mapea un objeto string o IDOtro
        /// </summary>
        /// <param name="value">Valor a mapear</param>
        /// <returns>Valor mapeado</returns>
        private static Object IDOtroCom_Map(Object value)
        {
            // Strings and any other type pass through unchanged, since the check below is on the
            // exact runtime type.
            Object retVal = value;

            try
            {
                // A null value makes GetType throw here, and that is reported through the catch as
                // an IDOtro error.
                if (value.GetType() == typeof(IDOtroCom))
                {
                    retVal = new IDOtro()
                    {
                        CodigoPais = CountryType2_Map(((IDOtroCom)value).CodigoPais),
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = IDTypeType_Map(((IDOtroCom)value).IDType),
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(error);
                // Each failure is traced here and rethrown with a prefix, so a nested failure
                // carries both prefixes.
                throw new Exception(error);
            }

            return retVal;
        }
        /// <summary>
        /// Metodo que devuelve el CountryType2 correspondiente al valor parametrizado
        /// </summary>
        /// <param name="value">Valor a mapear</param>
        /// <returns>CountryType2</returns>
        private static CountryType2 CountryType2_Map(String value)
        {
            try
            {
                // Enum.Parse is case-sensitive and also accepts numeric strings. A null value
                // throws and is reported as a CountryType2 error.
                return (CountryType2)Enum.Parse(typeof(CountryType2), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo CountryType2. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }
        /// <summary>
        /// Metodo que devuelve el IDTypeType correspondiente al valor parametrizado
        /// </summary>
        /// <param name="value">Valor a mapear</param>
        /// <returns>IDTypeType</returns>
        private static IDTypeType IDTypeType_Map(string value)
        {
            try
            {
                // Enum.Parse follows the same rules here: exact member name or number, and null
                // throws.
                return (IDTypeType)Enum.Parse(typeof(IDTypeType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo IDTypeType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Metodo que mapea un objeto Cabecera
        /// </summary>
        /// <param name="value">Valor a mapear</param>
        /// <returns>Valor mapeado</returns>
        private static Object Cabecera_Map(Object value)
        {
            ((CabeceraCom)value).IDVersionTBAI = "Item12";

            // The version was forced to "Item12" just above, outside the try, so the caller's
            // header is modified and a non-CabeceraCom value fails on that cast without the
            // prefix.
            Object retVal = value;

            try
            {
                // The parse always sees "Item12", so it depends on IDVersionTicketBaiType defining
                // that member.
                if (value.GetType() == typeof(CabeceraCom))
                {
                    retVal = new Cabecera()
                    {
                        IDVersionTBAI = (IDVersionTicketBaiType)Enum.Parse(typeof(IDVersionTicketBaiType), ((CabeceraCom)value).IDVersionTBAI)
                    };
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto string a IDVersionTBAI. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retVal;
        }
        #endregion
    }
    #endregion
}
