/*
 * Converts the COM-facing invoice objects into their XSD-generated counterparts through
 * AutoMapper's static Mapper. Each public EntitiesAutoMapping overload takes the shared lock,
 * calls InitializeAutomapper to reset and rebuild the whole map configuration, and then maps its
 * input. Custom resolvers replace the choice-typed Item and Encadenamiento members with the
 * matching XSD objects, and RemoveNullArraysAction runs after every alta record is mapped.
 * Exceptions from mapping are caught and stored as a mapping error in the per-thread Error
 * property instead of being thrown to the caller.
 */
using AutoMapper;
using System.Dynamic;
using System;
using System.Xml.Serialization;
using CallaBex.Verifactu.Tools;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    public static partial class RegFactuSistemaFacturacion_Automapper
    {
        /// <summary>
        /// Shared by all three public overloads, so only one thread at a time resets, rebuilds and
        /// uses the static Mapper.
        /// </summary>
        private static readonly object _oLock = new object();
        /// <summary>
        /// ThreadStatic gives each thread its own copy, which starts as null and is only set by the
        /// catch blocks or cleared by InitializeAutomapper.
        /// </summary>
        [ThreadStatic]
        private static ErrorInfo _oError;
        /// <summary>
        /// Read it on the same thread right after a mapping call; a call with null input skips
        /// initialization and so leaves the previous value in place.
        /// </summary>
        public static ErrorInfo Error
        {
            get { return _oError; }
        }

        /// <summary>
        /// Realiza el Mapeo del objeto completo XSD a partir del objeto COM IRegistroFacturacionVerifactu via automapper.
        /// </summary>
        /// <param name="comEntity">Objeto comEntity que se mapeara a objeto XSD</param>
        /// <returns>Objeto XSD Inicializado con el que tareas futuras operan.</returns>
        public static RegFactuSistemaFacturacion EntitiesAutoMapping(Interfaces.Entities.ComModel.V1_0.IRegFactuSistemaFacturacionCom comEntity)
        {
            RegFactuSistemaFacturacion xsdEntity = null;
            // The lock covers the whole try/catch, so initialization, mapping and error recording
            // happen together for one caller.
            lock (_oLock)
            try
            {
                // With a null comEntity the && short-circuits, InitializeAutomapper is not called,
                // and the method returns null.
                if (comEntity != null && InitializeAutomapper())
                {
                    xsdEntity = Mapper.Map<Interfaces.Entities.ComModel.V1_0.IRegFactuSistemaFacturacionCom, RegFactuSistemaFacturacion>(comEntity); // COM Object Source
                    // An empty RegistroFactura array is replaced by null, so the result carries
                    // null rather than an empty array.
                    if (xsdEntity.RegistroFactura.Length == 0)
                        xsdEntity.RegistroFactura = null;
                }
            }
            catch (Exception ex)
            {
                // When the marker is found at index i, the text from i + 11 onward is kept, which
                // skips the nine characters of "Property:" and two more.
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }
            return xsdEntity;
        }

        /// <summary>
        /// Maps one alta record by itself; the concrete class is passed as its interface, so the
        /// configured interface map and its RemoveNullArraysAction step apply.
        /// </summary>
        public static RegistroFacturacionAltaType EntitiesAutoMapping(RegistroFacturacionAltaCom comEntity)
        {
            RegistroFacturacionAltaType xsdEntity = null;
            lock (_oLock)
            try
            {
                if (comEntity != null && InitializeAutomapper())
                    xsdEntity = Mapper.Map<Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaCom, RegistroFacturacionAltaType>(comEntity); // COM Object Source
            }
            catch (Exception ex)
            {
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }
            return xsdEntity;
        }

        /// <summary>
        /// Same flow for a single anulacion record; that map has no after-map step, so its arrays
        /// stay as mapped.
        /// </summary>
        public static RegistroFacturacionAnulacionType EntitiesAutoMapping(RegistroFacturacionAnulacionCom comEntity)
        {
            RegistroFacturacionAnulacionType xsdEntity = null;
            lock (_oLock)
            try
            {
                if (comEntity != null && InitializeAutomapper())
                    xsdEntity = Mapper.Map<Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom, RegistroFacturacionAnulacionType>(comEntity); // COM Object Source
            }
            catch (Exception ex)
            {
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }
            return xsdEntity;
        }

        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            // Clearing the error here means Error only reports a failure from the latest mapping
            // call; the field is kept per thread, so each caller sees only its own error.
            _oError = null;
            try
            {
                //src: (Mapper.Map, Source) || dest: (Mapper.Map, Destination)
                Mapper.Reset();
                // The static mapper is reset and rebuilt on every public call, so any
                // configuration added elsewhere through the static Mapper is lost; the public
                // overloads run one at a time so parallel calls do not reset it mid-map.
                Mapper.Initialize(cfg =>
                {
                    // MaxDepth(64) limits how deep AutoMapper follows nested objects; Item holds
                    // either choice and goes through IDOtroCom_Map.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IPersonaFisicaJuridicaCom, Entities.XSDGenerated.V1_0.PersonaFisicaJuridicaType>()
                       .MaxDepth(64)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                        });
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.ISistemaInformaticoCom, Entities.XSDGenerated.V1_0.SistemaInformaticoType>()
                       .MaxDepth(64)
                       .ForMember(dest => dest.Item, act =>
                       {
                           act.MapFrom(scr => IDOtroCom_Map(scr.Item));
                       });
                    // AfterMap<RemoveNullArraysAction> makes AutoMapper create that action and
                    // call it after the members of each alta record are mapped.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaCom, Entities.XSDGenerated.V1_0.RegistroFacturacionAltaType>()
                       .MaxDepth(64)
                       .ForMember(dest => dest.Encadenamiento, act => { act.MapFrom<object>(scr => Encadenamiento_Map(scr.Encadenamiento)); })
                       .AfterMap<RemoveNullArraysAction>();
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom, Entities.XSDGenerated.V1_0.RegistroFacturacionAnulacionType>()
                       .MaxDepth(64)
                       .ForMember(dest => dest.Encadenamiento, act => { act.MapFrom<object>(scr => Encadenamiento_Map(scr.Encadenamiento)); });
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.ICabeceraCom, Entities.XSDGenerated.V1_0.CabeceraType>()
                        .MaxDepth(64);
                    // Item can hold an alta or anulacion record or a wrapper, so
                    // RegistroFactura_Map picks the target type at run time.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IRegistroFacturaCom, Entities.XSDGenerated.V1_0.RegistroFacturaType>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => RegistroFactura_Map(scr.Item));
                        });
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IDetalleCom, Entities.XSDGenerated.V1_0.DetalleType>()
                        .MaxDepth(64)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => ClaveRegimen_Map(scr.Item));
                        });
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IRegFactuSistemaFacturacionCom, Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion>()
                       .MaxDepth(64);
                    // Initialize runs this lambda before it returns, so retVal becomes true only
                    // if every CreateMap call above completed without an exception.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message);
            }

            return retVal;
        }

        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;
            try
            {
                // The check is an exact type match, so subclasses of IDOtroCom pass through
                // unchanged. The enum casts convert by underlying numeric value, so the COM and
                // XSD enums must keep matching values.
                if (value.GetType() == typeof(CallaBex.Verifactu.Entities.ComModel.V1_0.IDOtroCom))
                {
                    retVal = new XSDGenerated.V1_0.IDOtroType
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
                // A null value also ends up here, because GetType throws and is wrapped into the
                // same message.
                string msgError = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }
        private static object Encadenamiento_Map(object value)
        {
            object retVal = value;
            try
            {
                // Each known Encadenamiento class becomes its XSD type, with its Item converted by
                // EncadenamientoItem_Map; any other value is returned as it is.
                if (value.GetType() == typeof(RegistroFacturacionAltaTypeEncadenamientoCom))
                    retVal = new RegistroFacturacionAltaTypeEncadenamiento { Item = EncadenamientoItem_Map(((RegistroFacturacionAltaTypeEncadenamientoCom)value).Item) };
                else if (value.GetType() == typeof(RegistroFacturacionAnulacionTypeEncadenamientoCom))
                    retVal = new RegistroFacturacionAnulacionTypeEncadenamiento { Item = EncadenamientoItem_Map(((RegistroFacturacionAnulacionTypeEncadenamientoCom)value).Item) };
            }
            catch (Exception ex)
            {
                string msgError = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }
        private static object RegistroFactura_Map(object value)
        {
            object retVal = value;
            try
            {
                // These nested Mapper.Map calls reuse the configuration that InitializeAutomapper
                // built for the current call, so an alta record still gets RemoveNullArraysAction.
                if (value.GetType() == typeof(RegistroFacturacionAltaCom))
                    retVal = Mapper.Map<IRegistroFacturacionAltaCom, RegistroFacturacionAltaType>((RegistroFacturacionAltaCom)value);
                else if (value.GetType() == typeof(RegistroFacturacionAnulacionCom))
                    retVal = Mapper.Map<IRegistroFacturacionAnulacionCom, RegistroFacturacionAnulacionType>((RegistroFacturacionAnulacionCom)value);
                // This check is a separate if rather than else if, but its type differs from the
                // two above, so at most one branch assigns. For example, a RegistroFacturaCom
                // whose Item is RegistroFacturacionAnulacionCom yields a
                // RegistroFacturacionAnulacionType.
                if (value.GetType() == typeof(RegistroFacturaCom))
                {
                    if (((RegistroFacturaCom)value).Item.GetType() == typeof(RegistroFacturacionAltaCom))
                        retVal = Mapper.Map<IRegistroFacturacionAltaCom, RegistroFacturacionAltaType>((RegistroFacturacionAltaCom)((RegistroFacturaCom)value).Item);
                    else if (((RegistroFacturaCom)value).Item.GetType() == typeof(RegistroFacturacionAnulacionCom))
                        retVal = Mapper.Map<IRegistroFacturacionAnulacionCom, RegistroFacturacionAnulacionType>((RegistroFacturacionAnulacionCom)((RegistroFacturaCom)value).Item);
                }
            }
            catch (Exception ex)
            {
                string msgError = "Error al mapear un objeto Registrofactura " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Delete null arrays into the Altatype before returning
    /// </summary>
    public class RemoveNullArraysAction : IMappingAction<IRegistroFacturacionAltaCom, RegistroFacturacionAltaType>
    {
        /// <summary>
        /// AutoMapper calls this overload with its resolution context, which is not needed here.
        /// </summary>
        public void Process(IRegistroFacturacionAltaCom source, RegistroFacturacionAltaType destination, ResolutionContext context)
        {
            Process(source, destination);
        }
        /// <summary>
        /// Can also be called directly without a context, with the same result.
        /// </summary>
        public void Process(IRegistroFacturacionAltaCom source, RegistroFacturacionAltaType destination)
        {
            // Each empty array becomes null, so the destination carries null instead of an empty
            // array for these three members.
            if (destination.FacturasRectificadas.Length == 0) destination.FacturasRectificadas = null;
            if (destination.FacturasSustituidas.Length == 0) destination.FacturasSustituidas = null;
            if (destination.Destinatarios.Length == 0) destination.Destinatarios = null;
        }
    }
}
