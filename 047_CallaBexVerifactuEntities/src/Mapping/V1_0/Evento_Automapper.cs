/*
 * Converts a COM-side event entity (ComModel.EventoCom) into the XSD-generated EventoType,
 * rebuilding AutoMapper's static configuration on every call and then mapping under a lock.
 * EntitiesAutoMapping takes the lock, calls InitializeAutomapper to Reset and Initialize the
 * global mapper, and then runs Mapper.Map. The four maps registered there send each choice-typed
 * Item property through IDOtroCom_Map, DatosPropiosEvento_Map or Encadenamiento_Map, which build
 * the matching XSD object by hand. Failures caught along the way yield a null result, and the
 * static Error property holds the ErrorInfo built by ErrorManagement.ErrorDeMapeo. Both the mapper
 * and Error are static, so every caller in the process shares them.
 */
namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using AutoMapper;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using CallaBex.Verifactu.Tools;

    using ComModel      = CallaBex.Verifactu.Entities.ComModel.V1_0;
    using XSDGenerated  = CallaBex.Verifactu.Entities.XSDGenerated.V1_0;

    /// <summary>
    /// Its only state is the two static fields. Every public call rebuilds the mapper
    /// configuration, so no separate setup call is needed before EntitiesAutoMapping.
    /// </summary>
    public static class Evento_Automapper
    {
        #region Private Members - - - - - - - - - - - -

        /// <summary>
        /// Holds the last mapping error and is shared by all threads. It is cleared at the start of
        /// each InitializeAutomapper run, so it is null after a successful conversion. A call with
        /// a null entity skips initialization, so Error then still shows the value left by the
        /// previous call.
        /// </summary>
        private static ErrorInfo _oError;

        /// <summary>
        /// Serializes the Reset, Initialize and Map sequence in EntitiesAutoMapping. AutoMapper's
        /// static Mapper is global, so one thread resetting it while another maps would interfere
        /// with the second thread's mapping.
        /// </summary>
        private static readonly object _oMapperLock = new object();

        #endregion

        #region Public Properties - - - - - - - - - - -

        /// <summary>
        /// Callers read this after EntitiesAutoMapping returns null to learn why the conversion
        /// failed.
        /// </summary>
        public static ErrorInfo Error
        {
            // The getter takes no lock, so another thread's conversion may have replaced the value
            // between the call and this read.
            get { return _oError; }
        }

        #endregion

        #region Public Methods - - - - - - - - - - - -

        /// <summary>
        /// Converts an object [COM entity] to a new instance object type from the [AEAT entities].
        /// </summary>
        /// <param name="comEntity">[COM entity] data type.</param>
        public static XSDGenerated.EventosSIF.EventoType EntitiesAutoMapping(ComModel.EventoCom comEntity)
        {
            // Stays null when comEntity is null, when initialization fails, or when mapping
            // throws.
            XSDGenerated.EventosSIF.EventoType retVal = null;

            // The lock covers only the following if statement, so initialization and mapping run
            // as one unit. The && short-circuits, so a null entity returns null without touching
            // the mapper or clearing Error.
            try
            {
                // COM[IN] entity -> AEAT entity
                lock (_oMapperLock)
                if ((comEntity != null) && InitializeAutomapper())
                {
                    // Uses the configuration just built by InitializeAutomapper. The Item
                    // properties are filled by the custom functions, and any exception they throw
                    // reaches the catch below.
                    retVal = AutoMapper.Mapper.Map<ComModel.EventoCom, XSDGenerated.EventosSIF.EventoType>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // Keeps the message text starting 11 characters past the start of "Property:",
                // which is the 9-character marker plus two more characters. If the marker is
                // absent, IndexOf gives -1, so the cut starts at index 10.
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }

            // Callers must check for null and then consult Error.
            return retVal;
        }

        #endregion

        #region Private Methods - - - - - - - - - - - -

        /// <summary>
        /// Initializes the automapper, the main function of the mapping.
        /// </summary>
        private static bool InitializeAutomapper()
        {
            // Return value.
            bool retVal = false;

            // Clears the previous error before rebuilding, so from here on Error reflects only
            // this call.
            _oError = null;

            try
            {
                // Reset clears the configuration left by the previous call before Initialize
                // installs a fresh one. This repeats on every conversion, under the lock held by
                // EntitiesAutoMapping.
                AutoMapper.Mapper.Reset();

                // Initialize runs this lambda to build the configuration. retVal becomes true only
                // if all four CreateMap calls finish without throwing.
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    #region Mapping's definitions for each class.
                    // Each map sets MaxDepth(64), capping how deep nested members are followed.
                    // Each also overrides Item so that its object value is converted by a
                    // hand-written function instead of the default member mapping, while other
                    // members map by matching name.
                    cfg.CreateMap<IPersonaFisicaJuridicaCom, XSDGenerated.EventosSIF.PersonaFisicaJuridicaType>().MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));
                    // SistemaInformatico shares IDOtroCom_Map with PersonaFisicaJuridica because
                    // both Items hold either an IDOtroCom or a value passed through unchanged.
                    cfg.CreateMap<ISistemaInformaticoCom, XSDGenerated.EventosSIF.SistemaInformaticoType>().MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));
                    // The event-specific data Item can be any of the seven COM payload types
                    // handled in DatosPropiosEvento_Map, or another value that passes through as
                    // is.
                    cfg.CreateMap<IDatosPropiosEventoCom, XSDGenerated.EventosSIF.DatosPropiosEventoType>().MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => DatosPropiosEvento_Map(scr.Item)));
                    // The chaining Item goes through Encadenamiento_Map, which converts only
                    // RegEventoAntCom.
                    cfg.CreateMap<IEncadenamientoCom, XSDGenerated.EventosSIF.EncadenamientoType>().MaxDepth(64)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => Encadenamiento_Map(scr.Item)));
                    #endregion

                    // Reached only when every CreateMap above has succeeded inside the lambda.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                // Initialization errors keep the full exception message, unlike the trimmed one in
                // EntitiesAutoMapping.
                _oError = ErrorManagement.ErrorDeMapeo("Exception: " + ex.Message);
            }

            // False makes EntitiesAutoMapping skip the Map call and return null.
            return retVal;
        }

        /// <summary>
        /// This mapping method allow us to change between string or IDOtro objects types for multiple choice attribute.
        /// </summary>
        /// <param name="value">Object value to convert.</param>
        private static object IDOtroCom_Map(object value)
        {
            // Anything that is not exactly an IDOtroCom, such as a string identifier, is returned
            // as is for AutoMapper to assign.
            object oObj = value; // Default assigment to return by default.

            try
            {
                // If tipo de objeto es "ComModel.IDOtroCom".
                if (value.GetType() == typeof(ComModel.IDOtroCom))
                {
                    // The type test uses exact equality, so a subclass of IDOtroCom would not
                    // match and would pass through unconverted. CodigoPais and IDType are cast by
                    // underlying integer value, so the COM and XSD enums must keep the same
                    // numbering. CodigoPaisSpecified is copied so the XML serializer knows whether
                    // to emit CodigoPais.
                    oObj = new XSDGenerated.EventosSIF.IDOtroType()
                    {
                        CodigoPais          = (XSDGenerated.EventosSIF.CountryType2)((ComModel.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((ComModel.IDOtroCom)value).CodigoPaisSpecified,
                        IDType              = (XSDGenerated.EventosSIF.PersonaFisicaJuridicaIDTypeType)((ComModel.IDOtroCom)value).IDType,
                        ID                  = ((ComModel.IDOtroCom)value).ID,
                    };
                }
            }
            catch (Exception ex)
            {
                // Any failure lands here, including the one raised when value is null and GetType
                // is called on it. It is traced and rethrown as a new Exception with this prefix,
                // which EntitiesAutoMapping then catches.
                string sError = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                CallaBex.Verifactu.Tools.TraceUtils.TraceError(sError);
                // Only the message text is carried over, because the original exception is not
                // attached as an inner exception.
                throw new Exception(sError);
            }

            return oObj;
        }

        /// <summary>
        /// This mapping method allow us to change between multiple choice objects for DatosPropiosEvento class.
        /// </summary>
        /// <param name="value">Object value to convert.</param>
        private static object DatosPropiosEvento_Map(object value)
        {
            // Returned unchanged when value matches none of the seven types tested below.
            object oObj = value; // Default assigment to return by default.

            try
            {
                // If tipo de objeto es "ComModel.DeteccionAnomaliasRegEventoCom".
                if (value.GetType() == typeof(ComModel.DeteccionAnomaliasRegEventoCom))
                {
                    // The seven checks are separate ifs rather than else-ifs, but each compares
                    // the exact runtime type, so at most one branch assigns oObj. In this branch
                    // RegEventoAnomalo must be non-null, because its members are read without a
                    // check and a null would end in the catch below.
                    oObj = new XSDGenerated.EventosSIF.DeteccionAnomaliasRegEventoType()
                    {
                        TipoAnomalia        = (XSDGenerated.EventosSIF.TipoAnomaliaType)((ComModel.DeteccionAnomaliasRegEventoCom)value).TipoAnomalia,
                        OtrosDatosAnomalia  = ((ComModel.DeteccionAnomaliasRegEventoCom)value).OtrosDatosAnomalia,
                        RegEventoAnomalo    = new XSDGenerated.EventosSIF.RegEventoType() 
                        {
                            TipoEvento          = (XSDGenerated.EventosSIF.TipoEventoType)((ComModel.DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.TipoEvento,
                            FechaHoraHusoEvento = ((ComModel.DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.FechaHoraHusoEvento,
                            HuellaEvento        = ((ComModel.DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.HuellaEvento 
                        },
                    };
                }

                // If tipo de objeto es "ComModel.DeteccionAnomaliasRegFacturacionCom".
                if (value.GetType() == typeof(ComModel.DeteccionAnomaliasRegFacturacionCom))
                {
                    // Follows the same pattern for an anomaly in a billing record. The anomalous
                    // invoice is identified by issuer, series number and issue date, all copied
                    // directly, so RegistroFacturacionAnomalo must be present.
                    oObj = new XSDGenerated.EventosSIF.DeteccionAnomaliasRegFacturacionType()
                    {
                        TipoAnomalia                = (XSDGenerated.EventosSIF.TipoAnomaliaType)((ComModel.DeteccionAnomaliasRegFacturacionCom)value).TipoAnomalia,
                        OtrosDatosAnomalia          = ((ComModel.DeteccionAnomaliasRegFacturacionCom)value).OtrosDatosAnomalia,
                        RegistroFacturacionAnomalo  = new XSDGenerated.EventosSIF.IDFacturaExpedidaType() 
                        {
                            IDEmisorFactura       = ((ComModel.DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo.IDEmisorFactura,
                            NumSerieFactura       = ((ComModel.DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo.NumSerieFactura,
                            FechaExpedicionFactura= ((ComModel.DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo.FechaExpedicionFactura,
                        },
                    };
                }

                // If tipo de objeto es "ComModel.ExportacionRegEventoPeriodoCom".
                if (value.GetType() == typeof(ComModel.ExportacionRegEventoPeriodoCom))
                {
                    // Both period boundary events are required here. The flag for whether exported
                    // records stop being kept is cast into SiNoType by its integer value.
                    oObj = new XSDGenerated.EventosSIF.ExportacionRegEventoPeriodoType()
                    {
                        FechaHoraHusoInicioPeriodoExport    = ((ComModel.ExportacionRegEventoPeriodoCom)value).FechaHoraHusoInicioPeriodoExport,
                        FechaHoraHusoFinPeriodoExport       = ((ComModel.ExportacionRegEventoPeriodoCom)value).FechaHoraHusoFinPeriodoExport,
                        RegistroEventoInicialPeriodo        = new XSDGenerated.EventosSIF.RegEventoType() 
                        {
                            TipoEvento          = (XSDGenerated.EventosSIF.TipoEventoType)((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.TipoEvento,
                            FechaHoraHusoEvento = ((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.FechaHoraHusoEvento,
                            HuellaEvento        = ((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.HuellaEvento 
                        },
                        RegistroEventoFinalPeriodo = new XSDGenerated.EventosSIF.RegEventoType() 
                        {
                            TipoEvento          = (XSDGenerated.EventosSIF.TipoEventoType)((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.TipoEvento,
                            FechaHoraHusoEvento = ((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.FechaHoraHusoEvento,
                            HuellaEvento        = ((ComModel.ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.HuellaEvento 
                        },
                        NumeroDeRegEventoExportados         = ((ComModel.ExportacionRegEventoPeriodoCom)value).NumeroDeRegEventoExportados,
                        RegEventoExportadosDejanDeConservarse= (XSDGenerated.EventosSIF.SiNoType)((ComModel.ExportacionRegEventoPeriodoCom)value).RegEventoExportadosDejanDeConservarse,
                    };
                }

                // If tipo de objeto es "ComModel.ExportacionRegFacturacionPeriodoCom".
                if (value.GetType() == typeof(ComModel.ExportacionRegFacturacionPeriodoCom))
                {
                    // Both boundary invoices are copied with their Huella, together with the
                    // counts of registration and cancellation records and the two sums. Neither
                    // boundary invoice is null-checked, so both must be set.
                    oObj = new XSDGenerated.EventosSIF.ExportacionRegFacturacionPeriodoType()
                    {
                        FechaHoraHusoInicioPeriodoExport    = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).FechaHoraHusoInicioPeriodoExport,
                        FechaHoraHusoFinPeriodoExport       = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).FechaHoraHusoFinPeriodoExport,
                        RegistroFacturacionInicialPeriodo   = new XSDGenerated.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura       = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo.IDEmisorFactura,
                            NumSerieFactura       = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo.NumSerieFactura,
                            FechaExpedicionFactura= ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo.FechaExpedicionFactura,
                            Huella                = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo.Huella,
                        },
                        RegistroFacturacionFinalPeriodo     = new XSDGenerated.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura       = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo.IDEmisorFactura,
                            NumSerieFactura       = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo.NumSerieFactura,
                            FechaExpedicionFactura= ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo.FechaExpedicionFactura,
                            Huella                = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo.Huella,
                        },
                        NumeroDeRegistrosFacturacionAltaExportados      = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).NumeroDeRegistrosFacturacionAltaExportados,
                        SumaCuotaTotalAlta                              = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).SumaCuotaTotalAlta,
                        SumaImporteTotalAlta                            = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).SumaImporteTotalAlta,
                        NumeroDeRegistrosFacturacionAnulacionExportados = ((ComModel.ExportacionRegFacturacionPeriodoCom)value).NumeroDeRegistrosFacturacionAnulacionExportados,
                        RegistrosFacturacionExportadosDejanDeConservarse= (XSDGenerated.EventosSIF.SiNoType)((ComModel.ExportacionRegFacturacionPeriodoCom)value).RegistrosFacturacionExportadosDejanDeConservarse,
                    };
                }

                // If tipo de objeto es "ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom".
                if (value.GetType() == typeof(ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom))
                {
                    // Each of the four checks (hash integrity, signature integrity, chain
                    // traceability, date traceability) contributes a SiNoType flag and a
                    // processed-record count, copied pair by pair.
                    oObj = new XSDGenerated.EventosSIF.LanzamientoProcesoDeteccionAnomaliasRegEventoType()
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegEvento     = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreIntegridadHuellasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegEvento      = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreIntegridadFirmasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas      = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegEvento    = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreTrazabilidadCadenaRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena    = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegEvento    = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreTrazabilidadFechasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas    = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas,
                    };
                }

                // If tipo de objeto es "ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom".
                if (value.GetType() == typeof(ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom))
                {
                    // Billing-record counterpart of the previous branch, with the same four flag
                    // and count pairs.
                    oObj = new XSDGenerated.EventosSIF.LanzamientoProcesoDeteccionAnomaliasRegFacturacionType()
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegFacturacion = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreIntegridadHuellasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegFacturacion         = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreIntegridadFirmasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion       = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena   = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegFacturacion       = (XSDGenerated.EventosSIF.SiNoType)((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreTrazabilidadFechasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas   = ((ComModel.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas,
                    };
                }

                // If tipo de objeto es "ComModel.ResumenEventosCom".
                if (value.GetType() == typeof(ComModel.ResumenEventosCom))
                {
                    // Sets the unconditional totals first, then fills the optional parts below
                    // onto the same object through casts of oObj.
                    oObj = new XSDGenerated.EventosSIF.ResumenEventosType()
                    {
                        NumeroDeRegistrosFacturacionAltaGenerados       = ((ComModel.ResumenEventosCom)value).NumeroDeRegistrosFacturacionAltaGenerados,
                        SumaCuotaTotalAlta                              = ((ComModel.ResumenEventosCom)value).SumaCuotaTotalAlta,
                        SumaImporteTotalAlta                            = ((ComModel.ResumenEventosCom)value).SumaImporteTotalAlta,
                        NumeroDeRegistrosFacturacionAnulacionGenerados  = ((ComModel.ResumenEventosCom)value).NumeroDeRegistrosFacturacionAnulacionGenerados,
                    };

                    // Unlike the export branches, the boundary invoices here are optional, and a
                    // null leaves the destination property unset.
                    if (((ComModel.ResumenEventosCom)value).RegistroFacturacionInicialPeriodo != null)
                    {
                        ((XSDGenerated.EventosSIF.ResumenEventosType)oObj).RegistroFacturacionInicialPeriodo =
                            new XSDGenerated.EventosSIF.IDFacturaExpedidaHuellaType()
                            {
                                IDEmisorFactura       = ((ComModel.ResumenEventosCom)value).RegistroFacturacionInicialPeriodo.IDEmisorFactura,
                                NumSerieFactura       = ((ComModel.ResumenEventosCom)value).RegistroFacturacionInicialPeriodo.NumSerieFactura,
                                FechaExpedicionFactura= ((ComModel.ResumenEventosCom)value).RegistroFacturacionInicialPeriodo.FechaExpedicionFactura,
                                Huella                = ((ComModel.ResumenEventosCom)value).RegistroFacturacionInicialPeriodo.Huella,
                            };
                    }

                    // The final boundary invoice gets the same optional handling, independent of
                    // whether the initial one was present.
                    if (((ComModel.ResumenEventosCom)value).RegistroFacturacionFinalPeriodo != null)
                    {
                        ((XSDGenerated.EventosSIF.ResumenEventosType)oObj).RegistroFacturacionFinalPeriodo =
                            new XSDGenerated.EventosSIF.IDFacturaExpedidaHuellaType()
                            {
                                IDEmisorFactura       = ((ComModel.ResumenEventosCom)value).RegistroFacturacionFinalPeriodo.IDEmisorFactura,
                                NumSerieFactura       = ((ComModel.ResumenEventosCom)value).RegistroFacturacionFinalPeriodo.NumSerieFactura,
                                FechaExpedicionFactura= ((ComModel.ResumenEventosCom)value).RegistroFacturacionFinalPeriodo.FechaExpedicionFactura,
                                Huella                = ((ComModel.ResumenEventosCom)value).RegistroFacturacionFinalPeriodo.Huella,
                            };
                    }

                    // The list of event types is optional too. When present, each TipoEventoAgrCom
                    // becomes one TipoEventoAgrType in the same order, so a list with two entries
                    // yields an array of two, and an empty list yields an empty array.
                    if (((IResumenEventosCom)value).TipoEvento != null)
                    {
                        List<XSDGenerated.EventosSIF.TipoEventoAgrType> arr = new List<XSDGenerated.EventosSIF.TipoEventoAgrType>();

                        foreach (ComModel.TipoEventoAgrCom tea in ((ComModel.ResumenEventosCom)value).TipoEvento)
                        {
                            XSDGenerated.EventosSIF.TipoEventoAgrType o = new XSDGenerated.EventosSIF.TipoEventoAgrType()
                            {
                                TipoEvento      = (XSDGenerated.EventosSIF.TipoEventoType)tea.TipoEvento,
                                NumeroDeEventos = tea.NumeroDeEventos,
                            };

                            arr.Add(o);
                        }

                        ((XSDGenerated.EventosSIF.ResumenEventosType)oObj).TipoEvento = arr.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // Uses the same trace-and-rethrow wrapping as IDOtroCom_Map, with a prefix naming
                // DatosPropiosEvento.
                string sError = "Error al mapear un objeto DatosPropiosEvento. " + ex.Message;
                CallaBex.Verifactu.Tools.TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }

            return oObj;
        }

        /// <summary>
        /// This mapping method allow us to change between multiple choice objects for Encadenamiento class.
        /// </summary>
        /// <param name="value">Object value to convert.</param>
        private static object Encadenamiento_Map(object value)
        {
            // Any Item that is not exactly a RegEventoAntCom is passed through to AutoMapper as
            // is.
            object oObj = value; // Default assigment to return by default.

            try
            {
                // If tipo de objeto es "ComModel.RegEventoAntCom".
                if (value.GetType() == typeof(ComModel.RegEventoAntCom))
                {
                    // Copies the previous event's type, generation timestamp and hash. TipoEvento
                    // is cast by integer value, like the other enums in this class.
                    oObj = new XSDGenerated.EventosSIF.RegEventoAntType()
                    {
                        TipoEvento          = (XSDGenerated.EventosSIF.TipoEventoType)((ComModel.RegEventoAntCom)value).TipoEvento,
                        FechaHoraHusoGenEvento = ((ComModel.RegEventoAntCom)value).FechaHoraHusoGenEvento,
                        HuellaEvento       = ((ComModel.RegEventoAntCom)value).HuellaEvento,
                    };
                }
            }
            catch (Exception ex)
            {
                // Failures, including a null value reaching GetType, are traced and rethrown with
                // this prefix for EntitiesAutoMapping to catch.
                string sError = "Error al mapear un objeto string o RegEventoAnt. " + ex.Message;
                CallaBex.Verifactu.Tools.TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }

            return oObj;
        }

        #endregion
    }
}
