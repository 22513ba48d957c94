/*
 * Converts a RegistroEventoCom object graph into the XSD-generated RegistroEvento type through a
 * lazily built AutoMapper instance. EntitiesAutoMapping is the entry point. It calls
 * InitializeAutomapper, which builds the mapper once under a lock and registers four maps whose
 * Item members are routed through the three private converter methods. Each converter checks the
 * exact runtime type of the value and builds the matching XSD object by hand, passing any other
 * value through unchanged. Converter failures are traced and rethrown, then caught by the public
 * method, which records them in the shared static error and returns null. All state is static, so
 * the mapper and the last error are shared by all callers.
 */
using System;
using System.Collections.Generic;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;

namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    /// <summary>
    /// Holds no per-call state. Every field is static, so thread safety rests on the lock around
    /// mapper construction and on the mapper being reused read-only afterwards.
    /// </summary>
    public static class RegistroEvento_Automapper
    {
        /// <summary>
        /// Last configuration or mapping failure, shared by all callers. It is only assigned in the
        /// two catch blocks, so a later successful call leaves an earlier error in place.
        /// </summary>
        private static ErrorInfo _oError;

        /// <summary>
        /// Read this after EntitiesAutoMapping returns null for a non-null input to learn why the
        /// mapping failed.
        /// </summary>
        public static ErrorInfo Error => _oError;

        /// <summary>
        /// Guards the one-time construction of _oMapper, so two threads calling at once cannot both
        /// build a configuration.
        /// </summary>
        private static readonly object _oMapperLock = new object();

        /// <summary>
        /// Built on the first successful initialization and reused afterwards. It stays null while
        /// configuration keeps failing, so each later call tries again.
        /// </summary>
        private static AutoMapper.IMapper _oMapper;

        /// <summary>
        /// Mapea a XSD RegistroEvento
        /// </summary>
        /// <param name="comEntity">Entidad Com RegistroEvento a mapear</param>
        public static XSDGenerated.V1_0.EventosSIF.RegistroEvento EntitiesAutoMapping(RegistroEventoCom comEntity)
        {
            // Stays null for a null input, a failed configuration or a mapping exception; only
            // Error tells these cases apart.
            XSDGenerated.V1_0.EventosSIF.RegistroEvento retVal = null;
            // Any exception from initialization or from the converter methods running inside Map
            // ends in the catch below, so callers get null instead of an exception.
            try
            {
                // The && short-circuits, so a null input returns null without building the mapper
                // and without touching Error.
                if ((comEntity != null) && (InitializeAutomapper()))
                {
                    // The ForMember resolvers registered in InitializeAutomapper run during this
                    // call. An exception rethrown by one of the converter methods surfaces here.
                    retVal = _oMapper.Map<RegistroEventoCom, XSDGenerated.V1_0.EventosSIF.RegistroEvento>(comEntity);
                }
            }
            catch (Exception ex)
            {
                // Error al mapear
                var posicion = ex.Message.IndexOf("Property:");
                // Keeps only the text after the "Property:" marker: the start index skips the nine
                // marker characters and the two that follow. The bound check keeps Substring in
                // range; for a 20-character message with the marker at index 9, 9 + 11 = 20 <= 20
                // holds and the detail is empty. With no marker, IndexOf gives -1 and the full
                // message is used.
                var detalle = (posicion >= 0 && posicion + 11 <= ex.Message.Length) ? ex.Message.Substring(posicion + 11) : ex.Message;
                // Records the failure in the shared field. The method still returns null through
                // retVal.
                _oError = ErrorManagement.ErrorDeMapeo($"Exception: {detalle}");
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when a mapper is ready, whether built earlier or by this call. Returns
        /// false when building the configuration threw, and the reason is then in _oError.
        /// </summary>
        private static bool InitializeAutomapper()
        {
            // Starts false so that a configuration which throws before the lambda's last statement
            // reports failure.
            var retVal = false;

            // Configuration errors are caught here rather than propagated, so EntitiesAutoMapping
            // only has to test the boolean.
            try
            {
                // A private mapper instance is built once under a lock and then reused, so the
                // global AutoMapper.Mapper is left untouched and concurrent calls share a
                // complete configuration.
                lock (_oMapperLock)
                {
                    // Fast path for every call after the first success. Returning from inside the
                    // lock statement releases the lock.
                    if (_oMapper != null)
                    {
                        return true;
                    }

                // MapperConfiguration runs the lambda in its constructor, and CreateMapper then
                // yields the instance kept for reuse. If either throws, the assignment does not
                // happen and _oMapper stays null.
                _oMapper = new AutoMapper.MapperConfiguration(cfg =>
                {
                    // MaxDepth(64) limits how many nested levels AutoMapper follows. Item is not
                    // mapped by convention: its value can be of several runtime types, so
                    // IDOtroCom_Map converts it.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IPersonaFisicaJuridicaCom, XSDGenerated.V1_0.EventosSIF.PersonaFisicaJuridicaType>().MaxDepth(64)
                                .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));
                    // Same pattern as the person block, using the same IDOtroCom_Map converter for
                    // Item.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.ISistemaInformaticoCom, XSDGenerated.V1_0.EventosSIF.SistemaInformaticoType>().MaxDepth(64)
                                .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));
                    // Item holds one of several event-specific objects here;
                    // DatosPropiosEvento_Map picks the XSD type from the value's runtime type.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IDatosPropiosEventoCom, XSDGenerated.V1_0.EventosSIF.DatosPropiosEventoType>().MaxDepth(64)
                                .ForMember(dest => dest.Item, act => act.MapFrom(scr => DatosPropiosEvento_Map(scr.Item)));                    
                    // The chaining block's Item goes through Encadenamiento_Map, which converts
                    // only a RegEventoAntCom value.
                    cfg.CreateMap<Interfaces.Entities.ComModel.V1_0.IEncadenamientoCom, XSDGenerated.V1_0.EventosSIF.EncadenamientoType>().MaxDepth(64)
                                .ForMember(dest => dest.Item, act => act.MapFrom(scr => Encadenamiento_Map(scr.Item)));
                    // Set inside the configuration lambda, so it only becomes true if the
                    // configuration runs the lambda to the end without throwing.
                    retVal = true;
                }).CreateMapper();
                }
            }
            catch (Exception ex)
            {
                // Error al mapear
                _oError = ErrorManagement.ErrorDeMapeo($"Exception: {ex.Message}");
            }

            // False only when the catch ran before the configuration lambda reached its end.
            return retVal;
        }

        /// <summary>
        /// Converts a value whose runtime type is exactly IDOtroCom into IDOtroType; any other
        /// value is returned unchanged as the destination Item.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            // Default result for every value that is not an IDOtroCom.
            object retVal = value;

            // The check compares exact types, so a subclass of IDOtroCom is not converted. A null
            // value makes GetType throw, and this try turns that into the traced exception below.
            try
            {
                // Si el objeto es del tipo: IDOtroCom, creamos un objeto nuevo del tipo: IDOtroType
                if (value.GetType() == typeof(IDOtroCom))
                {
                    // Enum values cross by numeric cast, so each Com enum member must share its
                    // underlying value with the XSD counterpart. CodigoPaisSpecified is copied so
                    // the optional country code is emitted only when the source marks it present.
                    retVal = new XSDGenerated.V1_0.EventosSIF.IDOtroType()
                    {
                        CodigoPais = (XSDGenerated.V1_0.EventosSIF.CountryType2)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (XSDGenerated.V1_0.EventosSIF.PersonaFisicaJuridicaIDTypeType)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }
                // Si no es ninguno de los anteriores, devolvemos el objeto sin cambios
            }
            catch (Exception ex)
            {
                // Only the original message text is carried into the new exception.
                var mensaje = $"Error al mapear un objeto string o IDOtro. {ex.Message}";
                TraceUtils.TraceError(mensaje);
                // Rethrowing aborts the whole Map call; EntitiesAutoMapping then catches it and
                // stores it in Error.
                throw new Exception(mensaje);
            }

            // Either the new XSD object or the untouched input.
            return retVal;
        }

        /// <summary>
        /// Each branch compares the exact runtime type, and at most one branch runs. Nested objects
        /// are copied field by field here rather than through AutoMapper, and enums are converted
        /// by numeric cast.
        /// </summary>
        private static object DatosPropiosEvento_Map(object value)
        {
            // Returned as is when no branch matches.
            object retVal = value;

            // A null value, a null nested object in the branches that read one without checking,
            // or a nested object of a type other than the cast expects all throw inside this try.
            try
            {
                // Si el objeto es del tipo: DeteccionAnomaliasRegEventoCom, creamos un objeto nuevo del tipo: DeteccionAnomaliasRegEventoType
                if (value.GetType() == typeof(DeteccionAnomaliasRegEventoCom))
                {
                    // RegEventoAnomalo must not be null: its type, timestamp and hash are copied
                    // into a new RegEventoType.
                    retVal = new XSDGenerated.V1_0.EventosSIF.DeteccionAnomaliasRegEventoType()
                    {
                        TipoAnomalia = (XSDGenerated.V1_0.EventosSIF.TipoAnomaliaType)((DeteccionAnomaliasRegEventoCom)value).TipoAnomalia,
                        OtrosDatosAnomalia = ((DeteccionAnomaliasRegEventoCom)value).OtrosDatosAnomalia,
                        RegEventoAnomalo = new XSDGenerated.V1_0.EventosSIF.RegEventoType()
                        {
                            TipoEvento = (XSDGenerated.V1_0.EventosSIF.TipoEventoType)((DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.TipoEvento,
                            FechaHoraHusoEvento = ((DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.FechaHoraHusoEvento,
                            HuellaEvento = ((DeteccionAnomaliasRegEventoCom)value).RegEventoAnomalo.HuellaEvento
                        }
                    };
                }
                // Si el objeto es del tipo: DeteccionAnomaliasRegFacturacionCom, creamos un objeto nuevo del tipo: DeteccionAnomaliasRegFacturacionType
                else if (value.GetType() == typeof(DeteccionAnomaliasRegFacturacionCom))
                {
                    // RegistroFacturacionAnomalo must hold an IDFacturaExpedidaCom. Its issuer,
                    // series number and issue date are copied into IDFacturaExpedidaType.
                    retVal = new XSDGenerated.V1_0.EventosSIF.DeteccionAnomaliasRegFacturacionType()
                    {
                        TipoAnomalia = (XSDGenerated.V1_0.EventosSIF.TipoAnomaliaType)((DeteccionAnomaliasRegFacturacionCom)value).TipoAnomalia,
                        OtrosDatosAnomalia = ((DeteccionAnomaliasRegFacturacionCom)value).OtrosDatosAnomalia,
                        RegistroFacturacionAnomalo = new XSDGenerated.V1_0.EventosSIF.IDFacturaExpedidaType()
                        {
                            IDEmisorFactura = ((IDFacturaExpedidaCom)((DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo).IDEmisorFactura,
                            NumSerieFactura = ((IDFacturaExpedidaCom)((DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo).NumSerieFactura,
                            FechaExpedicionFactura = ((IDFacturaExpedidaCom)((DeteccionAnomaliasRegFacturacionCom)value).RegistroFacturacionAnomalo).FechaExpedicionFactura
                        }
                    };
                }
                // Si el objeto es del tipo: ExportacionRegEventoPeriodoCom, creamos un objeto nuevo del tipo: ExportacionRegEventoPeriodoType
                else if (value.GetType() == typeof(ExportacionRegEventoPeriodoCom))
                {
                    // Both period boundary events are read without a null check. The exported
                    // count follows, and the SiNoType flag is set by numeric cast.
                    retVal = new XSDGenerated.V1_0.EventosSIF.ExportacionRegEventoPeriodoType()
                    {
                        FechaHoraHusoInicioPeriodoExport = ((ExportacionRegEventoPeriodoCom)value).FechaHoraHusoInicioPeriodoExport,
                        FechaHoraHusoFinPeriodoExport = ((ExportacionRegEventoPeriodoCom)value).FechaHoraHusoFinPeriodoExport,
                        RegistroEventoInicialPeriodo = new XSDGenerated.V1_0.EventosSIF.RegEventoType()
                        {
                            TipoEvento = (XSDGenerated.V1_0.EventosSIF.TipoEventoType)((ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.TipoEvento,
                            FechaHoraHusoEvento = ((ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.FechaHoraHusoEvento,
                            HuellaEvento = ((ExportacionRegEventoPeriodoCom)value).RegistroEventoInicialPeriodo.HuellaEvento
                        },
                        RegistroEventoFinalPeriodo = new XSDGenerated.V1_0.EventosSIF.RegEventoType()
                        {
                            TipoEvento = (XSDGenerated.V1_0.EventosSIF.TipoEventoType)((ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.TipoEvento,
                            FechaHoraHusoEvento = ((ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.FechaHoraHusoEvento,
                            HuellaEvento = ((ExportacionRegEventoPeriodoCom)value).RegistroEventoFinalPeriodo.HuellaEvento
                        },
                        NumeroDeRegEventoExportados = ((ExportacionRegEventoPeriodoCom)value).NumeroDeRegEventoExportados,
                        RegEventoExportadosDejanDeConservarse = (XSDGenerated.V1_0.EventosSIF.SiNoType)((ExportacionRegEventoPeriodoCom)value).RegEventoExportadosDejanDeConservarse
                    };
                }
                // Si el objeto es del tipo: ExportacionRegFacturacionPeriodoCom, creamos un objeto nuevo del tipo: ExportacionRegFacturacionPeriodoType
                else if (value.GetType() == typeof(ExportacionRegFacturacionPeriodoCom))
                {
                    // Both boundary records must be IDFacturaExpedidaHuellaCom, and their hash is
                    // copied along with the identifying fields. Counts and sums are copied
                    // unchanged.
                    retVal = new XSDGenerated.V1_0.EventosSIF.ExportacionRegFacturacionPeriodoType()
                    {
                        FechaHoraHusoInicioPeriodoExport = ((ExportacionRegFacturacionPeriodoCom)value).FechaHoraHusoInicioPeriodoExport,
                        FechaHoraHusoFinPeriodoExport = ((ExportacionRegFacturacionPeriodoCom)value).FechaHoraHusoFinPeriodoExport,
                        RegistroFacturacionInicialPeriodo = new XSDGenerated.V1_0.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo).IDEmisorFactura,
                            NumSerieFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo).NumSerieFactura,
                            FechaExpedicionFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo).FechaExpedicionFactura,
                            Huella = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionInicialPeriodo).Huella
                        },
                        RegistroFacturacionFinalPeriodo = new XSDGenerated.V1_0.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo).IDEmisorFactura,
                            NumSerieFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo).NumSerieFactura,
                            FechaExpedicionFactura = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo).FechaExpedicionFactura,
                            Huella = ((IDFacturaExpedidaHuellaCom)((ExportacionRegFacturacionPeriodoCom)value).RegistroFacturacionFinalPeriodo).Huella

                        },
                        NumeroDeRegistrosFacturacionAltaExportados = ((ExportacionRegFacturacionPeriodoCom)value).NumeroDeRegistrosFacturacionAltaExportados,
                        SumaCuotaTotalAlta = ((ExportacionRegFacturacionPeriodoCom)value).SumaCuotaTotalAlta,
                        SumaImporteTotalAlta = ((ExportacionRegFacturacionPeriodoCom)value).SumaImporteTotalAlta,
                        NumeroDeRegistrosFacturacionAnulacionExportados = ((ExportacionRegFacturacionPeriodoCom)value).NumeroDeRegistrosFacturacionAnulacionExportados,
                        RegistrosFacturacionExportadosDejanDeConservarse = (XSDGenerated.V1_0.EventosSIF.SiNoType)((ExportacionRegFacturacionPeriodoCom)value).RegistrosFacturacionExportadosDejanDeConservarse
                    };
                }
                // Si el objeto es del tipo: LanzamientoProcesoDeteccionAnomaliasRegEventoCom, creamos un objeto nuevo del tipo: LanzamientoProcesoDeteccionAnomaliasRegEventoType
                else if (value.GetType() == typeof(LanzamientoProcesoDeteccionAnomaliasRegEventoCom))
                {
                    // Holds only flat values: four SiNoType flags, each cast numerically and each
                    // followed by its processed-record count.
                    retVal = new XSDGenerated.V1_0.EventosSIF.LanzamientoProcesoDeteccionAnomaliasRegEventoType()
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegEvento = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreIntegridadHuellasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = ((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegEvento = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreIntegridadFirmasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas = ((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegEvento = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreTrazabilidadCadenaRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena = ((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegEvento = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).RealizadoProcesoSobreTrazabilidadFechasRegEvento,
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas = ((LanzamientoProcesoDeteccionAnomaliasRegEventoCom)value).NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas
                    };
                }
                // Si el objeto es del tipo: LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom, creamos un objeto nuevo del tipo: LanzamientoProcesoDeteccionAnomaliasRegFacturacionType
                else if (value.GetType() == typeof(LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom))
                {
                    // Same shape as the previous branch, with the invoicing-record counterparts of
                    // each flag and count.
                    retVal = new XSDGenerated.V1_0.EventosSIF.LanzamientoProcesoDeteccionAnomaliasRegFacturacionType()
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegFacturacion = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreIntegridadHuellasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = ((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegFacturacion = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreIntegridadFirmasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = ((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena = ((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegFacturacion = (XSDGenerated.V1_0.EventosSIF.SiNoType)((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).RealizadoProcesoSobreTrazabilidadFechasRegFacturacion,
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas = ((LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom)value).NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas
                    };
                }
                // Si el objeto es del tipo: ResumenEventosCom, creamos un objeto nuevo del tipo: ResumenEventosType
                else if (value.GetType() == typeof(ResumenEventosCom))
                {
                    // Unlike the other branches, the nested parts here are optional. The flat
                    // totals are set first, and each nested part is added only when present in the
                    // source; otherwise it stays null in the output.
                    retVal = new XSDGenerated.V1_0.EventosSIF.ResumenEventosType()
                    {
                        NumeroDeRegistrosFacturacionAltaGenerados = ((ResumenEventosCom)value).NumeroDeRegistrosFacturacionAltaGenerados,
                        SumaCuotaTotalAlta = ((ResumenEventosCom)value).SumaCuotaTotalAlta,
                        SumaImporteTotalAlta = ((ResumenEventosCom)value).SumaImporteTotalAlta,
                        NumeroDeRegistrosFacturacionAnulacionGenerados = ((ResumenEventosCom)value).NumeroDeRegistrosFacturacionAnulacionGenerados
                    };

                    // Rellenamos el objeto RegistroFacturacionInicialPeriodo
                    if (((ResumenEventosCom)value).RegistroFacturacionInicialPeriodo != null)
                    {
                        ((XSDGenerated.V1_0.EventosSIF.ResumenEventosType)retVal).RegistroFacturacionInicialPeriodo = new XSDGenerated.V1_0.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionInicialPeriodo).IDEmisorFactura,
                            NumSerieFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionInicialPeriodo).NumSerieFactura,
                            FechaExpedicionFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionInicialPeriodo).FechaExpedicionFactura,
                            Huella = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionInicialPeriodo).Huella
                        };
                    }

                    // Rellenamos el objeto RegistroFacturacionFinalPeriodo
                    if (((ResumenEventosCom)value).RegistroFacturacionFinalPeriodo != null)
                    {
                        ((XSDGenerated.V1_0.EventosSIF.ResumenEventosType)retVal).RegistroFacturacionFinalPeriodo = new XSDGenerated.V1_0.EventosSIF.IDFacturaExpedidaHuellaType()
                        {
                            IDEmisorFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionFinalPeriodo).IDEmisorFactura,
                            NumSerieFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionFinalPeriodo).NumSerieFactura,
                            FechaExpedicionFactura = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionFinalPeriodo).FechaExpedicionFactura,
                            Huella = ((IDFacturaExpedidaHuellaCom)((ResumenEventosCom)value).RegistroFacturacionFinalPeriodo).Huella
                        };

                    }

                    // Rellenamos el objeto TipoEvento
                    if (((Interfaces.Entities.ComModel.V1_0.IResumenEventosCom)value).TipoEvento != null)
                    {
                        // Built only when the source list is not null. A null list leaves
                        // TipoEvento unset, while an empty list yields a zero-length array.
                        List<XSDGenerated.V1_0.EventosSIF.TipoEventoAgrType> listaTipoEventos = new List<XSDGenerated.V1_0.EventosSIF.TipoEventoAgrType>();
                        // The loop variable's explicit type casts each element. An element of
                        // another type throws InvalidCastException and a null element throws on
                        // the property read; both reach the catch below.
                        foreach (TipoEventoAgrCom tipoEvento in ((ResumenEventosCom)value).TipoEvento)
                        {
                            // Example: two source entries with counts 3 and 5 become two
                            // TipoEventoAgrType objects with those counts, in the same order.
                            XSDGenerated.V1_0.EventosSIF.TipoEventoAgrType comTipoEvento = new XSDGenerated.V1_0.EventosSIF.TipoEventoAgrType()
                            {
                                TipoEvento = (XSDGenerated.V1_0.EventosSIF.TipoEventoType)tipoEvento.TipoEvento,
                                NumeroDeEventos = tipoEvento.NumeroDeEventos
                            };
                            listaTipoEventos.Add(comTipoEvento);
                        }

                        ((XSDGenerated.V1_0.EventosSIF.ResumenEventosType)retVal).TipoEvento = listaTipoEventos.ToArray();
                    }

                }
                // Si no es ninguno de los anteriores, devolvemos el objeto sin cambios
            }
            catch (Exception ex)
            {
                // Same trace-and-rethrow handling as IDOtroCom_Map, with a message naming this
                // converter.
                var mensaje = $"Error al mapear un objeto DatosPropiosEvento. {ex.Message}";
                TraceUtils.TraceError(mensaje);
                throw new Exception(mensaje);
            }

            // Either one of the seven XSD objects built above or the untouched input.
            return retVal;
        }

        /// <summary>
        /// Converts only a value whose runtime type is exactly RegEventoAntCom into
        /// RegEventoAntType; any other value passes through unchanged.
        /// </summary>
        private static object Encadenamiento_Map(object value)
        {
            // Default result for every other type.
            object retVal = value;

            // A null value throws from GetType inside this try and is reported through the catch
            // below.
            try
            {
                // Si el objeto es del tipo: RegEventoAntCom, creamos un objeto nuevo del tipo: RegEventoAntType
                if (value.GetType() == typeof(RegEventoAntCom))
                {
                    // TipoEvento crosses by numeric cast; the generation timestamp and the hash
                    // are copied as they are.
                    retVal = new XSDGenerated.V1_0.EventosSIF.RegEventoAntType()
                    {
                        TipoEvento = (XSDGenerated.V1_0.EventosSIF.TipoEventoType)((RegEventoAntCom)value).TipoEvento,
                        FechaHoraHusoGenEvento = ((RegEventoAntCom)value).FechaHoraHusoGenEvento,
                        HuellaEvento = ((RegEventoAntCom)value).HuellaEvento
                    };
                }
                // Si no es ninguno de los anteriores, devolvemos el objeto sin cambios
            }
            catch (Exception ex)
            {
                // The rethrown exception aborts the Map call in EntitiesAutoMapping, whose catch
                // stores it in Error.
                var mensaje = $"Error al mapear un objeto string o RegEventoAnt. {ex.Message}";
                TraceUtils.TraceError(mensaje);
                throw new Exception(mensaje);
            }

            // Either the new RegEventoAntType or the untouched input.
            return retVal;
        }
    }
}
