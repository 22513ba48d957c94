/*
 * Converts a communication-layer invoice object, given as ITicketBaiCom_V1_0, into the
 * XSD-generated TicketBai class using AutoMapper. EntitiesAutoMapping rebuilds the mapper
 * configuration through InitializeAutomapper on every call and then maps. AutoMapper copies most
 * members by its naming conventions, while members whose source is a string or a loosely typed
 * object go through the private *_Map helpers, which parse enum names and rebuild the nested
 * breakdown tree (desglose, sujeta, no sujeta, IVA details) by hand. Each helper logs a failure
 * through TraceUtils and rethrows it as a new Exception whose message puts its own text before the
 * inner one. The outcome reaches callers as a null result plus the static MsgError text, which all
 * callers share.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using CallaBex.TicketBAI.Tools;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;

namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_0
{
    /// <summary>
    /// Keeps no per-call object: the mapper and the last error live in static fields. Callers
    /// should read MsgError right after EntitiesAutoMapping, before another call overwrites it;
    /// concurrent calls share both fields.
    /// </summary>
    public static class TicketBaiAutomapper
    {
        #region Attributes

        /// <summary>
        /// Last error text. It is prefixed "2001" when building the configuration fails and "2002"
        /// when the mapping itself fails. It is reset to null only inside InitializeAutomapper, so
        /// a call with a null entity leaves the previous message in place.
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Replaced by a freshly built mapper on each InitializeAutomapper run; only
        /// EntitiesAutoMapping reads it, right after that rebuild.
        /// </summary>
        private static IMapper _mapper;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// After a null result from EntitiesAutoMapping, a non-null value here gives the reason;
        /// check it before the next call, since both methods overwrite it.
        /// </summary>
        public static string MsgError { get => _msgError; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Objeto de Cominicaciones que nos llega desde genéro el objeto de generación de XSD hacia TicketBAI, este método nos llena el objeto.
        /// </summary>
        /// <param name="comEntity">Objeto de comunicación que recibimos en el XSDGenerator</param>
        public static TicketBai EntitiesAutoMapping(ITicketBaiCom_V1_0 comEntity)
        {
            // Stays null for a null entity, a failed configuration or a mapping exception, so the
            // return value alone does not say which of these happened.
            TicketBai result = null;

            try
            {
                // A null entity skips both configuration and mapping, so _msgError is not cleared
                // and may still hold an earlier call's error.
                if (comEntity != null)
                {
                    // Mapping runs only if the configuration step reported success; otherwise
                    // result stays null and MsgError holds the 2001 text.
                    if (InitializeAutomapper())
                        result = _mapper.Map<ITicketBaiCom_V1_0, TicketBai>(comEntity);
                }
            }
            catch (Exception e)
            {
                // Keeps only the part of the message after the "Property:" marker. The cut skips
                // the 9-character marker plus two more characters. If the marker is absent,
                // IndexOf returns -1 and the cut starts at index 10.
                _msgError = $"2002 | Exception: {e.Message.Substring(e.Message.IndexOf("Property:") + 11)}";
            }

            return result;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Añadir aquí la correlación entre la entidad XSDGenerada y la entidad Sage
        /// </summary>
        private static bool InitializeAutomapper()
        {
            // Set to true only from inside the configuration lambda, which MapperConfiguration
            // runs while it is being constructed, so true means every CreateMap call completed.
            bool retVal = false;
            // Cleared before rebuilding so that a stale message from an earlier call does not
            // survive a successful mapping.
            _msgError = null;
            try
            {
                // The configuration is rebuilt on each call into a mapper of this class instead of
                // the static Mapper, whose single global configuration the other mappers share.
                _mapper = new MapperConfiguration(cfg =>
                {
                    // Item is handed to IDOtroCom_Map, which converts an IDOtroCom and passes any
                    // other value through unchanged. MaxDepth(32) caps how deep AutoMapper follows
                    // nested members of this map.
                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, XSDGenerated.Invoice.V1_0.EntidadDesarrolladoraType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => 
                        { 
                            act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item));
                        });

                    // Item holds one of the two breakdown variants. TipoDesgloseType_Item_Map
                    // picks the target by exact runtime type and yields null for any other type.
                    cfg.CreateMap<ITipoDesgloseTypeCom_V1_0, TipoDesgloseType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => 
                        { 
                            act.MapFrom((scr, dest) => TipoDesgloseType_Item_Map(scr.Item));
                        });

                    // The string key is parsed into the enum with no default, so a null or empty
                    // key fails the whole mapping, unlike the SiNo fields.
                    cfg.CreateMap<IIDClaveTypeCom_V1_0, XSDGenerated.Invoice.V1_0.IDClaveType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.ClaveRegimenIvaOpTrascendencia, act => 
                        { 
                            act.MapFrom((scr, dest) => IdOperacionesTrascendenciaTributariaType_Map(scr.ClaveRegimenIvaOpTrascendencia));
                        });

                    // Codigo and Tipo are parsed case-sensitively by member name, or by numeric
                    // value. A null string makes Enum.Parse throw, which aborts the map.
                    cfg.CreateMap<IFacturaRectificativaTypeCom_V1_0, FacturaRectificativaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Codigo, act => 
                        { 
                            act.MapFrom((scr, dest) => ClaveTipoFacturaType_Map(scr.Codigo));
                        })
                        .ForMember(dest => dest.Tipo, act => 
                        { 
                            act.MapFrom((scr, dest) => ClaveTipoRectificativaType_Map(scr.Tipo));
                        });

                    // Both flags default to N when the source string is null or empty, so an
                    // omitted flag maps to "no" instead of failing.
                    cfg.CreateMap<ICabeceraFacturaTypeCom_V1_0, CabeceraFacturaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.FacturaSimplificada, act => 
                        { 
                            act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaSimplificada));
                        })
                        .ForMember(dest => dest.FacturaEmitidaSustitucionSimplificada, act => 
                        { 
                            act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaEmitidaSustitucionSimplificada));
                        });

                    // Same Item handling as the EntidadDesarrolladoraType map: an IDOtroCom
                    // becomes an IDOtro, and anything else is copied as is.
                    cfg.CreateMap<IIDDestinatarioCom_V1_0, XSDGenerated.Invoice.V1_0.IDDestinatario>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => 
                        { 
                            act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item));
                        });

                    // VariosDestinatarios and EmitidaPorTercerosODestinatario default to N when
                    // empty. Any other text must match an enum member name exactly.
                    cfg.CreateMap<ISujetosCom_V1_0, XSDGenerated.Invoice.V1_0.Sujetos>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.VariosDestinatarios, act => 
                        { 
                            act.MapFrom((scr, dest) => SiNoType_Map(scr.VariosDestinatarios));
                        })
                        .ForMember(dest => dest.EmitidaPorTercerosODestinatario, act => 
                        { 
                            act.MapFrom((scr, dest) => EmitidaPorTercerosType_Map(scr.EmitidaPorTercerosODestinatario));
                        });

                    // The root map has no custom members. AutoMapper fills TicketBai's nested
                    // members by matching names and applies the maps registered above wherever a
                    // source and destination member type pair matches one of them.
                    cfg.CreateMap<ITicketBaiCom_V1_0, TicketBai>()
                        .MaxDepth(32);
                    
                    // Reached only after all CreateMap calls above have returned; an exception
                    // before this line leaves retVal false.
                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception e)
            {
                // Configuration errors keep the full exception message, whereas the 2002 path
                // trims it.
                _msgError = $"2001 | Exception: {e.Message}";
            }
            return retVal;
        }

        /// <summary>
        /// Turns an optional yes/no string into SiNoType. A string equal to a member name parses to
        /// that member. The match is case-sensitive, and a numeric string is accepted as the
        /// underlying value.
        /// </summary>
        private static SiNoType SiNoType_Map(string value)
        {
            // N is kept when value is null or empty. A parse failure never falls back to it,
            // because the catch rethrows.
            SiNoType result = SiNoType.N;
            try
            {
                if (!string.IsNullOrEmpty(value))
                    result = (SiNoType)Enum.Parse(typeof(SiNoType), value);
            }
            catch (Exception e)
            {
                // The original exception type is lost: callers get a plain Exception whose message
                // is this text followed by Enum.Parse's message.
                string error = "Error al mapear un tipo SiNoType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Same rule as SiNoType_Map: empty input defaults to N, and any other text must name a
        /// member exactly.
        /// </summary>
        private static EmitidaPorTercerosType EmitidaPorTercerosType_Map(string value)
        {
            EmitidaPorTercerosType result = EmitidaPorTercerosType.N;
            try
            {
                if (!string.IsNullOrEmpty(value))
                    result = (EmitidaPorTercerosType)Enum.Parse(typeof(EmitidaPorTercerosType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo EmitidaPorTercerosType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Returns the input unchanged unless its runtime type is exactly IDOtroCom; a subclass or
        /// any other object passes through as is. A null value makes GetType throw, which is
        /// reported through the catch below.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object result = value;
            try
            {
                if (value.GetType() == typeof(IDOtroCom))
                {
                    // CodigoPais and IDType are parsed with no default, so both must be present
                    // and valid. CodigoPaisSpecified is copied as given rather than derived from
                    // the code.
                    result = new IDOtro()
                    {
                        CodigoPais = CountryType2_Map(((IDOtroCom)value).CodigoPais),
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = IDTypeType_Map(((IDOtroCom)value).IDType),
                        ID = ((IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Has no null guard, unlike SiNoType_Map. A null string makes Enum.Parse throw
        /// ArgumentNullException, which is wrapped like any other parse failure.
        /// </summary>
        private static CountryType2 CountryType2_Map(string value)
        {
            try
            {
                return (CountryType2)Enum.Parse(typeof(CountryType2), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo CountryType2. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse with no default, the same as CountryType2_Map.
        /// </summary>
        private static IDTypeType IDTypeType_Map(string value)
        {
            try
            {
                return (IDTypeType)Enum.Parse(typeof(IDTypeType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo IDTypeType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse: null, empty or unknown text throws, and that aborts the whole
        /// FacturaRectificativaType map.
        /// </summary>
        private static ClaveTipoFacturaType ClaveTipoFacturaType_Map(string value)
        {
            try
            {
                return (ClaveTipoFacturaType)Enum.Parse(typeof(ClaveTipoFacturaType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo ClaveTipoFacturaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse with no default, the same as ClaveTipoFacturaType_Map.
        /// </summary>
        private static ClaveTipoRectificativaType ClaveTipoRectificativaType_Map(string value)
        {
            try
            {
                return (ClaveTipoRectificativaType)Enum.Parse(typeof(ClaveTipoRectificativaType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo ClaveTipoRectificativaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse; no fallback key exists, so every IDClaveType must carry a valid key.
        /// </summary>
        private static IdOperacionesTrascendenciaTributariaType IdOperacionesTrascendenciaTributariaType_Map(string value)
        {
            try
            {
                return (IdOperacionesTrascendenciaTributariaType)Enum.Parse(typeof(IdOperacionesTrascendenciaTributariaType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo IdOperacionesTrascendenciaTributariaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Dispatches on exact runtime type. Any other non-null type returns null, which leaves the
        /// destination Item null without an error. A null input throws from GetType and is wrapped.
        /// </summary>
        private static object TipoDesgloseType_Item_Map(object value)
        {
            object result = null;
            try
            {
                if (value.GetType() == typeof(DesgloseFacturaTypeCom))
                {
                    result = DesgloseFacturaType_Map((DesgloseFacturaTypeCom)value);
                }
                else if (value.GetType() == typeof(DesgloseTipoOperacionTypeCom))
                {
                    result = DesgloseTipoOperacionType_Map((DesgloseTipoOperacionTypeCom)value);
                }
            }
            catch (Exception e)
            {
                // Messages nest one level per helper. For example, a bad Causa inside NoSujeta
                // produces "Error al mapear un objeto TipoDesgloseType. Error al mapear un objeto
                // DesgloseFacturaType. Error al mapear un objeto DetalleNoSujeta. Error al mapear
                // un tipo CausaNoSujetaType. " followed by Enum.Parse's message.
                string error = "Error al mapear un objeto TipoDesgloseType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// value is dereferenced without a null check; the dispatcher has already confirmed its
        /// type. Sujeta and NoSujeta are each optional: a null source leaves the destination member
        /// null, and an empty NoSujeta yields an empty array rather than null.
        /// </summary>
        private static DesgloseFacturaType DesgloseFacturaType_Map(DesgloseFacturaTypeCom value)
        {
            List<DetalleNoSujeta> listDetNoSuj = null;
            DesgloseFacturaType result = null;

            try
            {
                result = new DesgloseFacturaType();

                if (value.Sujeta != null)
                    result.Sujeta = SujetaType_Map(value.Sujeta);

                if (value.NoSujeta != null)
                {
                    listDetNoSuj = new List<DetalleNoSujeta>();
                    // DetalleNoSujeta_Map returns null for a null element, so a null entry in the
                    // source becomes a null entry in the array rather than being skipped.
                    foreach (DetalleNoSujetaCom detNoSuj in value.NoSujeta)
                        listDetNoSuj.Add(DetalleNoSujeta_Map(detNoSuj));
                    result.NoSujeta = listDetNoSuj.ToArray();
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DesgloseFacturaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
            finally
            {
                // ToArray has already copied the elements into a new array, so clearing the
                // temporary list does not affect result.NoSujeta. This runs on both the success
                // path and the rethrow path.
                if (listDetNoSuj != null)
                {
                    listDetNoSuj.Clear();
                    listDetNoSuj = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for a null source; the callers check Sujeta before calling anyway. Exenta
        /// and NoExenta are filled independently, and each stays null when its source is null.
        /// </summary>
        private static SujetaType SujetaType_Map(ISujetaTypeCom_V1_0 value)
        {
            List<DetalleExentaType> listDetExe = null;
            List<DetalleNoExentaType> listDetNoExe = null;
            SujetaType result = null;

            try
            {
                if (value != null)
                {
                    result = new SujetaType();

                    if (value.Exenta != null)
                    {
                        listDetExe = new List<DetalleExentaType>();
                        foreach (DetalleExentaTypeCom detExe in value.Exenta)
                            listDetExe.Add(DetalleExentaType_Map(detExe));
                        result.Exenta = listDetExe.ToArray();
                    }

                    if (value.NoExenta != null)
                    {
                        listDetNoExe = new List<DetalleNoExentaType>();
                        foreach (DetalleNoExentaTypeCom detNoExe in value.NoExenta)
                            listDetNoExe.Add(DetalleNoExentaType_Map(detNoExe));
                        result.NoExenta = listDetNoExe.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto SujetaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
            finally
            {
                // Both lists are cleared only after their contents were copied into the arrays on
                // result, so the mapped items survive.
                if (listDetExe != null)
                {
                    listDetExe.Clear();
                    listDetExe = null;
                }

                if (listDetNoExe != null)
                {
                    listDetNoExe.Clear();
                    listDetNoExe = null;
                }
            }

            return result;
        }

        /// <summary>
        /// A null source gives null, which becomes a null array entry in SujetaType_Map.
        /// CausaExencion must parse, or the whole Sujeta fails.
        /// </summary>
        private static DetalleExentaType DetalleExentaType_Map(IDetalleExentaTypeCom_V1_0 value)
        {
            DetalleExentaType result = null;

            try
            {
                if (value != null)
                {
                    result = new DetalleExentaType()
                    {
                        CausaExencion = CausaExencionType_Map(value.CausaExencion),
                        BaseImponible = value.BaseImponible
                    };
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Strict parse with no default; an exempt line without a valid cause fails the whole
        /// mapping.
        /// </summary>
        private static CausaExencionType CausaExencionType_Map(string value)
        {
            try
            {
                return (CausaExencionType)Enum.Parse(typeof(CausaExencionType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo CausaExencionType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// TipoNoExenta is parsed before DesgloseIVA is read, so an invalid type fails the item
        /// even when its IVA lines are valid. A null DesgloseIVA leaves the destination member
        /// null.
        /// </summary>
        private static DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaTypeCom_V1_0 value)
        {
            List<DetalleIVAType> listDetIVA = null;
            DetalleNoExentaType result = null;

            try
            {
                if (value != null)
                {
                    result = new DetalleNoExentaType()
                    {
                        TipoNoExenta = TipoOperacionSujetaNoExentaType_Map(value.TipoNoExenta)
                    };

                    if (value.DesgloseIVA != null)
                    {
                        listDetIVA = new List<DetalleIVAType>();
                        foreach (DetalleIVATypeCom detIVA in value.DesgloseIVA)
                            listDetIVA.Add(DetalleIVAType_Map(detIVA));
                        result.DesgloseIVA = listDetIVA.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
            finally
            {
                if (listDetIVA != null)
                {
                    listDetIVA.Clear();
                    listDetIVA = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Strict parse; a null or unknown text throws and is wrapped by DetalleNoExentaType_Map.
        /// </summary>
        private static TipoOperacionSujetaNoExentaType TipoOperacionSujetaNoExentaType_Map(string value)
        {
            try
            {
                return (TipoOperacionSujetaNoExentaType)Enum.Parse(typeof(TipoOperacionSujetaNoExentaType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo TipoOperacionSujetaNoExentaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Amounts are copied with no recalculation, so CuotaImpuesto is not checked against
        /// BaseImponible and TipoImpositivo. The regime flag defaults to N when empty, while its
        /// Specified flag is copied from the source, so the two are set independently of each
        /// other.
        /// </summary>
        private static DetalleIVAType DetalleIVAType_Map(IDetalleIVATypeCom_V1_0 value)
        {
            DetalleIVAType result = null;

            try
            {
                if (value != null)
                {
                    result = new DetalleIVAType()
                    {
                        BaseImponible = value.BaseImponible,
                        TipoImpositivo = value.TipoImpositivo,
                        CuotaImpuesto = value.CuotaImpuesto,
                        TipoRecargoEquivalencia = value.TipoRecargoEquivalencia,
                        CuotaRecargoEquivalencia = value.CuotaRecargoEquivalencia,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = SiNoType_Map(value.OperacionEnRecargoDeEquivalenciaORegimenSimplificado),
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = value.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified
                    };
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DetalleIVAType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// A null item gives null. Causa must name a CausaNoSujetaType member; Importe is copied
        /// without checks.
        /// </summary>
        private static DetalleNoSujeta DetalleNoSujeta_Map(IDetalleNoSujetaCom_V1_0 value)
        {
            DetalleNoSujeta result = null;

            try
            {
                if (value != null)
                {
                    result = new DetalleNoSujeta()
                    {
                        Causa = CausaNoSujetaType_Map(value.Causa),
                        Importe = value.Importe
                    };
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DetalleNoSujeta. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Strict parse with no default; it is shared by all three NoSujeta paths (DesgloseFactura,
        /// PrestacionServicios and Entrega).
        /// </summary>
        private static CausaNoSujetaType CausaNoSujetaType_Map(string value)
        {
            try
            {
                return (CausaNoSujetaType)Enum.Parse(typeof(CausaNoSujetaType), value);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un tipo CausaNoSujetaType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
        }

        /// <summary>
        /// value is dereferenced without a null check; the dispatcher's type test guarantees it is
        /// non-null here. PrestacionServicios and Entrega are optional and independent, so either
        /// or both may stay null on the result.
        /// </summary>
        private static DesgloseTipoOperacionType DesgloseTipoOperacionType_Map(DesgloseTipoOperacionTypeCom value)
        {
            DesgloseTipoOperacionType result = null;

            try
            {
                result = new DesgloseTipoOperacionType();
                if (value.PrestacionServicios != null)
                    result.PrestacionServicios = PrestacionServicios_Map(value.PrestacionServicios);

                if (value.Entrega != null)
                    result.Entrega = Entrega_Map(value.Entrega);
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto DesgloseTipoOperacionType. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }

            return result;
        }

        /// <summary>
        /// Same shape as DesgloseFacturaType_Map. It is called only when PrestacionServicios is
        /// non-null, so the missing null check on value does not fire from that caller.
        /// </summary>
        private static PrestacionServicios PrestacionServicios_Map(IPrestacionServiciosCom_V1_0 value)
        {
            List<DetalleNoSujeta> listDetNoSuj = null;
            PrestacionServicios result = null;

            try
            {
                result = new PrestacionServicios();

                if (value.Sujeta != null)
                    result.Sujeta = SujetaType_Map(value.Sujeta);

                if (value.NoSujeta != null)
                {
                    listDetNoSuj = new List<DetalleNoSujeta>();
                    foreach (DetalleNoSujetaCom detNoSuj in value.NoSujeta)
                        listDetNoSuj.Add(DetalleNoSujeta_Map(detNoSuj));
                    result.NoSujeta = listDetNoSuj.ToArray();
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto PrestacionServicios. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
            finally
            {
                // Clearing happens after ToArray has copied the items, so the returned array is
                // unaffected.
                if (listDetNoSuj != null)
                {
                    listDetNoSuj.Clear();
                    listDetNoSuj = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as PrestacionServicios_Map. It is called only when Entrega is non-null, and
        /// its Sujeta branch reuses SujetaType_Map.
        /// </summary>
        private static Entrega Entrega_Map(IEntregaCom_V1_0 value)
        {
            List<DetalleNoSujeta> listDetNoSuj = null;
            Entrega result = null;

            try
            {
                result = new Entrega();

                if (value.Sujeta != null)
                    result.Sujeta = SujetaType_Map(value.Sujeta);

                if (value.NoSujeta != null)
                {
                    listDetNoSuj = new List<DetalleNoSujeta>();
                    foreach (DetalleNoSujetaCom detNoSuj in value.NoSujeta)
                        listDetNoSuj.Add(DetalleNoSujeta_Map(detNoSuj));
                    result.NoSujeta = listDetNoSuj.ToArray();
                }
            }
            catch (Exception e)
            {
                string error = "Error al mapear un objeto Entrega. " + e.Message;
                TraceUtils.TraceError(error);

                // Lanzamos la excepción para que en capas superiores podamos capturarla y tratarla en uno de los controles previstos
                throw new Exception(error);
            }
            finally
            {
                // The temporary list is released after its items were copied, on both the success
                // path and the error path.
                if (listDetNoSuj != null)
                {
                    listDetNoSuj.Clear();
                    listDetNoSuj = null;
                }
            }

            return result;
        }

        #endregion Private Methods

    } // end TicketBaiAutomapper
} // end namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_0
