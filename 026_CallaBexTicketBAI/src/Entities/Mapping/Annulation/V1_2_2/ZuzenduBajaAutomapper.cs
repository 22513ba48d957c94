using System;
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.ZuzenduBaja.V1_2_2;
using CallaBex.TicketBAI.Tools;

#pragma warning disable CA1303

namespace CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_2_2
{
    #region ZuzenduBajaAutomapper
    /// <summary>
    /// Repositorio para realizar transformaciones de entidades de interfaz common a entidades optimizadas para serializacion/deserializacion
    /// y entidades generadas por XSD en Subsanacion Anulacion V1_2_2
    /// </summary>
    public static class ZuzenduBajaAutomapper
    {
        #region Static TicketBaiAutomaper

        /// <summary>
        /// Propiedad que guarda el mensaje de error
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Mapper propio de esta clase, independiente de la configuracion global del Automapper
        /// </summary>
        private static IMapper _mapper;
        /// <summary>
        /// The message is shared static state, overwritten by each call and visible across threads.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        /// <summary>
        /// Método que efectúa una transformacion de una entidad de interfaz common a una entidad generada por XSD en Subsanacion Anulacion V1_2_2
        /// </summary>
        /// <param name="comEntity">Entidad a transformar</param>
        /// <returns>Entidad transformada en formato XMLRoot xjc</returns>
        public static SubsanacionAnulacionTicketBAI EntitiesAutoMapping(ISubsanacionAnulacionTicketBaiCom_V1_0 comEntity)
        {
            SubsanacionAnulacionTicketBAI retVal = null;

            try
            {
                // A null entity returns null and leaves any earlier MsgError in place.
                if (comEntity != null)
                {
                    // The correction map is rebuilt every call into a mapper owned by this class.
                    InitializeAutomapper();
                    retVal = _mapper.Map<ISubsanacionAnulacionTicketBaiCom_V1_0, SubsanacionAnulacionTicketBAI>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // The text after "Property:" is kept by skipping marker length plus two. A missing
                // marker gives IndexOf -1, so the text starts at index 10.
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
                // A separate configuration is used because the static Mapper is shared process-wide
                // with the annulation mappers.

                // The lambda runs immediately, and retVal becomes true only after every map
                // registers.
                _mapper = new MapperConfiguration(cfg =>
                {
                    // EntidadDesarrolladoraType
                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, EntidadDesarrolladoraType>()
                    .MaxDepth(32)
                    .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));

                    // SubsanacionAnulacionTicketBAI
                    cfg.CreateMap<ISubsanacionAnulacionTicketBaiCom_V1_0, SubsanacionAnulacionTicketBAI>().MaxDepth(32);

                    // Cabecera
                    cfg.CreateMap<ISubsanacionAnulacionTicketBaiCom_V1_0, SubsanacionAnulacionTicketBAI>()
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
            // Non-IDOtroCom values, including strings, are returned unchanged, because the type
            // check is exact.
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
                // The failure is traced and rethrown with a prefix, so nested failures carry both
                // prefixes.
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
            ((CabeceraZuzenduCom)value).IDVersion = "Item10";

            // The correction header uses IDVersion rather than IDVersionTBAI. It was forced to
            // "Item10" above, outside the try, which modifies the caller's header.
            Object retVal = value;

            try
            {
                // The parse always sees "Item10", so IDVersionType must define that member.
                if (value.GetType() == typeof(CabeceraZuzenduCom))
                {
                    retVal = new Cabecera()
                    {
                        IDVersion = (IDVersionType)Enum.Parse(typeof(IDVersionType), ((CabeceraZuzenduCom)value).IDVersion)
                    };
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto string a IDVersion. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retVal;
        }
        #endregion
    }
    #endregion
}
