using System;
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Annulation.V1_2_2;
using CallaBex.TicketBAI.Tools;

#pragma warning disable CA1303

namespace CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_2_2
{
    #region AnulaTicketBaiAutomapper
    /// <summary>
    /// Repositorio para realizar transformaciones de entidades de interfaz common a entidades optimizadas para serializacion/deserializacion
    /// y entidades generadas por XSD en Anulacion V1_2_2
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
        /// Método que efectúa una transformacion de una entidad de interfaz common a una entidad generada por XSD en Anulacion V1_2_2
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
                    // global AutoMapper configuration used by the V1_2 or correction mapper is not touched.
                    InitializeAutomapper();
                    retVal = _mapper.Map<IAnulaTicketBaiCom_V1_0, AnulaTicketBai>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // The text after "Property:" is kept by skipping the marker plus two characters.
                // If the marker is absent, IndexOf gives -1 and the text starts at index 10.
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

                // The lambda runs immediately, so retVal is true only when all maps register.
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
            // Strings and other types pass through unchanged, because the check uses the exact
            // runtime type, not inheritance.
            Object retVal = value;

            try
            {
                // A null value throws from GetType and is reported as an IDOtro error.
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
                // The failure is traced, then rethrown with a prefix, so nested failures stack
                // both prefixes.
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
                // The match is case-sensitive, numeric strings are accepted, and null throws.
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
                // The same Enum.Parse rules apply to the identifier type.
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

            // The version was set to "Item12" above, outside the try, which modifies the caller's
            // header, and a cast failure there skips the prefix.
            Object retVal = value;

            try
            {
                // The parse always sees "Item12", so IDVersionTicketBaiType in V1_2_2 must define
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
