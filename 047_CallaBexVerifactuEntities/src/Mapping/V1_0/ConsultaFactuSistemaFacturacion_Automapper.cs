using System;
using AutoMapper;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;


namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    public static class ConsultaFactuSistemaFacturacion_Automapper
    {
        /// <summary>
        /// Shared by all callers; holds only the outcome of the most recent conversion.
        /// </summary>
        static ErrorInfo _oError;

        /// <summary>
        /// Get the last error.
        /// </summary>
        public static ErrorInfo Error => _oError;

        /// <summary>
        /// Obtiene un objeto 'ConsultaFactuSistemaFacturacionType' a partir de uno tipo 'ConsultaFactuSistemaFacturacionCom' usando AutoMapper.
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns></returns>
        public static ConsultaFactuSistemaFacturacionType EntitiesAutoMapping(ConsultaFactuSistemaFacturacionCom comEntity)
        {
            // Stays null when the input is null, initialization fails or mapping throws; callers
            // check Error to tell a failure from a null input, which sets no error.
            ConsultaFactuSistemaFacturacionType oRes = null;
            try
            {
                if (comEntity != null)
                {
                    if (InitializeAutomapper())
                    {
                        // Mapping goes through the interface type, so the maps registered for the
                        // I…Com interfaces apply to the concrete entity.
                        oRes = Mapper.Map<IConsultaFactuSistemaFacturacionCom, ConsultaFactuSistemaFacturacionType>(comEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                // Obtener un substring del mensaje de error a partir de "Property:"
                string errorOriginal = ex.Message;
                int propertyIndex = errorOriginal.IndexOf("Property:");
                // The offset of 11 skips "Property:" (9 characters) plus two more, so the kept
                // text starts after the label and its trailing separator; the length check keeps
                // Substring from throwing when the label sits at the very end, in which case the
                // whole message is kept.
                string menssageClear = (propertyIndex >= 0 && propertyIndex + 11 <= errorOriginal.Length)
                    ? errorOriginal.Substring(propertyIndex + 11)
                    : errorOriginal;

                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + menssageClear);
            }
            return oRes;
        }

        /// <summary>
        /// Initialize the AutoMapper
        /// <remarks>Inicializa el Mapper usando el perfil del mapeo. Este código mapeará nuestro modelo de datos de la interfaz con nuestros modelos de datos XDS generados.</remarks>
        /// </summary>
        /// <returns></returns>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            // Clearing the error here means a failure from an earlier call is never reported by
            // Error after a later successful initialization; on an exception during mapping the
            // catch in EntitiesAutoMapping sets it again.
            _oError = null;

            try
            {
                // Los perfiles son temporales para cada proceso, hay que volver a generarlos cada vez que se importa este modelo
                Mapper.Reset();

                // Initialize Mappers
                Mapper.Initialize(cfg =>
                {
                    // Item is a choice element whose runtime type decides the XML element name, so
                    // it is converted by hand rather than by AutoMapper.
                    cfg.CreateMap<ICabeceraConsultaSfCom, CabeceraConsultaSf>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => ObligadoEmision_Map(scr.Item)));

                    cfg.CreateMap<IContraparteConsultaCom, ContraparteConsultaType>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    cfg.CreateMap<IFechaExpedicionConsultaCom, FechaExpedicionConsultaType>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => FechaExpedicionConsulta_Map(scr.Item)));

                    cfg.CreateMap<ILRFiltroRegFacturacionCom, LRFiltroRegFacturacionType>()
                        .MaxDepth(64);
    
                    cfg.CreateMap<IDatosAdicionalesRespuestaCom, DatosAdicionalesRespuestaType>()
                        .MaxDepth(64);
    
                    cfg.CreateMap<ISistemaInformaticoConsultaCom, SistemaInformaticoConsultaType>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));

                    // Set inside the configuration callback, so the method only returns true when
                    // every map above was created without throwing.
                    retVal = true;
                });

            }
            catch (Exception ex)
            {
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message);
            }

            return retVal;
        }


        /// <summary>
        /// Casting de un objeto 'object' a una interfaz concreta o derivada de 'IObligadoEmisionConsultaCom'
        /// Tipos de objeto admitisdos: 'IObligadoEmisionConsultaCom', 'IPersonaFisicaJuridicaESCom' 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object ObligadoEmision_Map(object value)
        {
            object retApiEObj = value;

            try
            {
                // Exact type comparison, not "is": a subclass of either Com type falls to the else
                // branch and is rejected. A null value throws NullReferenceException here, which
                // the catch turns into the same wrapped exception.
                if (value.GetType() == typeof(ObligadoEmisionConsultaCom))
                {
                    retApiEObj = new ObligadoEmisionConsultaType()
                    {
                        NombreRazon = ((ObligadoEmisionConsultaCom)value).NombreRazon,
                        NIF = ((ObligadoEmisionConsultaCom)value).NIF
                    };
                }
                else if (value.GetType() == typeof(PersonaFisicaJuridicaESCom))
                {
                    retApiEObj = new PersonaFisicaJuridicaESType()
                    {
                        NombreRazon = ((PersonaFisicaJuridicaESCom)value).NombreRazon,
                        NIF = ((PersonaFisicaJuridicaESCom)value).NIF
                    };
                }
                else
                {
                    throw new Exception("Tipo de objeto no esperado: " + value.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                // Rethrow
                string strException = "Error al mapear un objeto PersonaFisicaJuridicaES o ObligadoEmisionConsulta. " + ex.Message;
                TraceUtils.TraceError(strException);

                // Se lanza una expoción, ya que no está permitido recibir un objeto nulo
                throw new Exception(strException);
            }

            return retApiEObj;
        }

        /// <summary>
        /// Casting de un objeto 'object' a un IDOtroType
        /// Tipos de objeto admitisdos: 'IDOtroCom'
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object IDOtroCom_Map(object value)
        {
            object retApiEObj = value;

            try
            {
                // Any value that is not exactly IDOtroCom, such as a NIF string, is returned
                // unchanged so it serializes as that choice element; a null value still throws on
                // GetType and is wrapped in the catch.
                if (value.GetType() == typeof(IDOtroCom))
                {
                    retApiEObj = new IDOtroType()
                    {
                        CodigoPais = (CountryType2)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (PersonaFisicaJuridicaIDTypeType)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception ex)
            {
                // Rethrow
                string strException = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(strException);

                // Se lanza una expoción, ya que no está permitido recibir un objeto nulo
                throw new Exception(strException);
            }

            return retApiEObj;
        }

        /// <summary>
        /// Casting de un objeto 'object' a un FechaExpedicionConsulta
        /// Tipos de objeto admitisdos: 'RangoFechaExpedicionType', 'string' 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object FechaExpedicionConsulta_Map(object value)
        {
            object retApiEObj = value;

            try
            {
                // Values other than RangoFechaExpedicionCom, such as a single date string, pass
                // through unchanged; null throws on GetType and is rethrown with this message.
                if (value.GetType() == typeof(RangoFechaExpedicionCom))
                {
                    retApiEObj = new RangoFechaExpedicionType()
                    {
                        Desde = ((RangoFechaExpedicionCom)value).Desde,
                        Hasta = ((RangoFechaExpedicionCom)value).Hasta
                    };
                }
            }
            catch (Exception ex)
            {
                // Rethrow
                string strException = "Error al mapear un objeto FechaExpedicionConsulta. " + ex.Message;
                TraceUtils.TraceError(strException);

                // Se lanza una expoción, ya que no está permitido recibir un objeto nulo
                throw new Exception(strException);
            }

            return retApiEObj;
        }
    }
}
