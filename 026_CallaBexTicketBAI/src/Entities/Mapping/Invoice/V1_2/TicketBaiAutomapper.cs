/*
 * Converts an invoice held in the interface-based common model (ITicketBaiCom_V1_0) into the
 * XSD-generated V1_2 TicketBai object, using AutoMapper's static Mapper. EntitiesAutoMapping
 * rebuilds the global AutoMapper configuration through InitializeAutomapper on every call, runs
 * the map, then turns three empty arrays into null. Most members map by matching names, but the
 * configuration routes enum-like strings and polymorphic Item members to the private helpers
 * below. Those helpers parse strings with Enum.Parse and build the tax breakdown tree by hand.
 * Each helper traces a failure and rethrows it as a new Exception with a Spanish message; the
 * outer methods catch these and store a coded text in the static _msgError, which callers read
 * through MsgError.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Tools;
using System;
using System.Collections.Generic;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;

namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_2
    {
    /// <summary>
    /// Stateless apart from _msgError and the process-wide AutoMapper.Mapper configuration, which
    /// every mapping call resets and rebuilds.
    /// </summary>
    public static class TicketBaiAutomapper
        {
        #region Global properties

        // ERROR MESSAGE
        static private string _msgError;
        /// <summary>
        /// Read this after EntitiesAutoMapping returns null to tell a failed mapping from a null
        /// input; null means the last configured mapping raised nothing.
        /// </summary>
        static public string MsgError { get => _msgError; }

        #endregion Global properties

        #region Ticket Bai Mapping
        /// <summary>
        /// Returns the mapped TicketBai, or null when comEntity is null, when the configuration
        /// could not be built, or when mapping threw. Exceptions are never propagated to the
        /// caller; they are turned into MsgError text instead.
        /// </summary>
        static public CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TicketBai EntitiesAutoMapping(CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ITicketBaiCom_V1_0 comEntity)
            {
            // Stays null on every failure path, because the only assignment is the Map call's
            // result.
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TicketBai retVal = null;
            try
            {
                // A null input returns null without touching AutoMapper or MsgError.
                if (comEntity != null)
                {
                    // Start mapping
                    if (InitializeAutomapper())
                    {
                        // AutoMapper walks the object graph through the CreateMap entries
                        // configured below and calls the custom helpers for the members they
                        // cover. An exception thrown by a helper ends the mapping here and is
                        // handled by the catch below.
                        retVal = AutoMapper.Mapper.Map<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ITicketBaiCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TicketBai>(comEntity);

                        #region Manage Arrays

                        //-Destinatarios (1-10000)
                        if ( retVal != null
                          && retVal.Sujetos != null
                          && retVal.Sujetos.Destinatarios != null 
                          && retVal.Sujetos.Destinatarios.Length == 0)
                            {
                            // An empty Destinatarios array becomes null, so the member is treated
                            // as absent rather than as a list with zero entries; the range in the
                            // comment above is the accepted count.
                            retVal.Sujetos.Destinatarios = null;
                            }

                        //-FacturasRectificadasSustituidas (0-1000)
                        if ( retVal != null
                          && retVal.Factura != null
                          && retVal.Factura.CabeceraFactura != null
                          && retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas != null 
                          && retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                            {
                            // Same rule for corrected or substituted invoices: zero entries are
                            // stored as null, not as an empty array.
                            retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas = null;
                            }


                        //-DetallesFactura (1-250000)
                        if ( retVal != null
                          && retVal.Factura != null
                          && retVal.Factura.DatosFactura != null
                          && retVal.Factura.DatosFactura.DetallesFactura != null
                          && retVal.Factura.DatosFactura.DetallesFactura.Length == 0)
                            {
                            // Same rule for invoice detail lines: an empty DetalleFactura array is
                            // replaced with null.
                            retVal.Factura.DatosFactura.DetallesFactura = null;
                            }

                        #endregion Manage Arrays
                        }
                    }
                }
            catch (Exception ex)
                {
                // Keeps only the text after the "Property:" marker plus two more characters. For
                // example, if the marker starts at index 40, the substring starts at 51, skipping
                // its 9 characters and the 2 after it. If the marker is absent, IndexOf gives -1,
                // so the text starts at index 10.
                string _auxMsg = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:")+11);
                // retVal is still null here, so the caller sees null plus this 2002 message.
                _msgError = _auxMsg;
                }
            return retVal;
            }

        /// <summary>
        /// Resets and reconfigures the static AutoMapper, returning true only if the configuration
        /// lambda ran to its last statement. Must run before any Mapper.Map call in this class.
        /// </summary>
        static private bool InitializeAutomapper()
            {
            // Set to true inside the configuration lambda, which Initialize runs before returning,
            // so a throw in any CreateMap call leaves it false.
            bool retVal = false;
            string _auxMsg = null;
            // Clears the previous error so MsgError reflects only this run.
            _msgError = null;
            try
                {
                // Reset drops the previous static configuration so Initialize can register the
                // maps again on every call.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    #region Config

                    // Root map: members with matching names map automatically, while Cabecera goes
                    // through Cabecera_Map. MaxDepth(32) caps how deep AutoMapper follows nested
                    // members for this type pair; the same cap is repeated on every map below.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ITicketBaiCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TicketBai>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.Cabecera, act => act.MapFrom((scr, dest) => Cabecera_Map(scr.Cabecera)));

                    // VariosDestinatarios and EmitidaPorTercerosODestinatario arrive as strings; a
                    // null or empty string becomes N, and any other text must name an enum member.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ISujetosCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Sujetos>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.VariosDestinatarios, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.VariosDestinatarios)))
                    .ForMember(dest => dest.EmitidaPorTercerosODestinatario, act => act.MapFrom((scr, dest) => EmitidaPorTercerosType_Map(scr.EmitidaPorTercerosODestinatario)));

                    // Issuer data maps by member name only, with no custom conversion.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0.IEmisorCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Emisor>()
                    .MaxDepth(32); // Increase depth level

                    // Item is polymorphic: an IDOtroCom is rebuilt as an IDOtro, and any other
                    // value is passed through unchanged by IDOtroCom_Map.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IIDDestinatarioCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDDestinatario>()
                            .MaxDepth(32) // Increase depth level
                            .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));

                    // Factura's members are resolved through the other maps in this configuration
                    // by matching names.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IFacturaCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Factura>()
                    .MaxDepth(32); // Increase depth level

                    // Both flags go through SiNoType_Map, so an empty string becomes N instead of
                    // failing.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ICabeceraFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CabeceraFacturaType>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.FacturaSimplificada, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaSimplificada)))
                    .ForMember(dest => dest.FacturaEmitidaSustitucionSimplificada, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaEmitidaSustitucionSimplificada)));

                    // Codigo and Tipo are parsed strictly: a null, empty or unknown string throws,
                    // unlike the SiNoType flags.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IFacturaRectificativaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.FacturaRectificativaType>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.Codigo, act =>act.MapFrom((scr, dest) => ClaveTipoFacturaType_Map(scr.Codigo)))
                    .ForMember(dest => dest.Tipo, act => act.MapFrom((scr, dest) => ClaveTipoRectificativaType_Map(scr.Tipo)));

                    // Amounts of a rectifying invoice map by name.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IImporteRectificacionSustitutivaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.ImporteRectificacionSustitutivaType>()
                    .MaxDepth(32); // Increase depth level

                    // Identifiers of the corrected or substituted invoices map by name; an empty
                    // array is nulled afterwards in EntitiesAutoMapping.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IIDFacturaRectificadaSustituidaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDFacturaRectificadaSustituidaType>()
                    .MaxDepth(32); // Increase depth level

                    // Invoice data maps by name; an empty DetallesFactura array is nulled
                    // afterwards in EntitiesAutoMapping.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IDatosFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DatosFacturaType>()
                    .MaxDepth(32); // Increase depth level

                    // Detail lines map by name with no custom conversion.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IIDDetalleFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDDetalleFacturaType>()
                    .MaxDepth(32); // Increase depth level

                    // The regime key string is parsed strictly by
                    // IdOperacionesTrascendenciaTributariaType_Map, so it must exactly match an
                    // enum member name or be a numeric string.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IIDClaveTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDClaveType>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.ClaveRegimenIvaOpTrascendencia, act => act.MapFrom((scr, dest) => IdOperacionesTrascendenciaTributariaType_Map(scr.ClaveRegimenIvaOpTrascendencia)));

                    // The breakdown Item is built by hand in TipoDesgloseType_Item_Map rather than
                    // by AutoMapper, because its concrete type decides which structure is
                    // produced.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.ITipoDesgloseTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TipoDesgloseType>()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => TipoDesgloseType_Item_Map(scr.Item)));

                    // Chaining and software data below map purely by member names.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IHuellaTBAICom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.HuellaTBAI>()
                    .MaxDepth(32); // Increase depth level

                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0.IEncadenamientoFacturaAnteriorTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.EncadenamientoFacturaAnteriorType > ()
                    .MaxDepth(32); // Increase depth level

                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0.ISoftwareFacturacionTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SoftwareFacturacionType>()
                    .MaxDepth(32); // Increase depth level

                    // Shares IDOtroCom_Map with IDDestinatario, so the same IDOtro conversion and
                    // pass-through rule applies here.
                    cfg.CreateMap<CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0.IEntidadDesarrolladoraTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.EntidadDesarrolladoraType > ()
                    .MaxDepth(32) // Increase depth level
                    .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));

                    #endregion Config

                    // Reached only after every CreateMap above succeeded.
                    retVal = true;
                    });
                }
            catch (Exception ex)
                {
                // Configuration failures keep the full exception message under code 2001.
                _auxMsg = "2001 | Exception: " + ex.Message;
                _msgError = _auxMsg;
                }
            return retVal;
            }

        #endregion Ticket Bai Mapping

        #region Custom mapping

        /// <summary>
        /// Null or empty becomes N. Any other text goes to Enum.Parse, which is case-sensitive and
        /// also accepts numeric strings, even values no member defines. An unknown name throws.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SiNoType SiNoType_Map(string value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SiNoType retVal = SiNoType.N;
            try
                {
                if(!String.IsNullOrEmpty(value))
                    retVal = (SiNoType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SiNoType), value);
                }
            catch (Exception ex)
                {
                // Only the original message text is carried forward; the new Exception has no
                // inner exception, so the original type and stack are seen only through the trace.
                string _aux = "Error al mapear un tipo SiNoType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Same rule as SiNoType_Map: null or empty becomes N, and anything else must parse as an
        /// EmitidaPorTercerosType.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.EmitidaPorTercerosType EmitidaPorTercerosType_Map(string value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.EmitidaPorTercerosType retVal = EmitidaPorTercerosType.N;
            try
                {
                if (!String.IsNullOrEmpty(value))
                    retVal = (EmitidaPorTercerosType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.EmitidaPorTercerosType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo EmitidaPorTercerosType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Before the try, the input is cast to CabeceraCom and its IDVersionTBAI is overwritten
        /// with "Item12". This changes the caller's source object, and a null or non-CabeceraCom
        /// value throws outside the catch. Because of that overwrite, every exact CabeceraCom
        /// yields a Cabecera whose version is the enum member named Item12.
        /// </summary>
        static private object Cabecera_Map(object value)
            {
            ((CabeceraCom)value).IDVersionTBAI = "Item12";
            object retVal = value;
            try
                {
                // The check is on the exact type, so a subclass of CabeceraCom skips the
                // conversion and the original object is returned as is.
                if (value.GetType() == typeof(CabeceraCom))
                    {
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Cabecera()
                        {
                        IDVersionTBAI = (IDVersionTicketBaiType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDVersionTicketBaiType), ((CabeceraCom)value).IDVersionTBAI)
                        };
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto string a IDVersionTBAI. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// An exact IDOtroCom is rebuilt as an IDOtro; any other value is returned unchanged for
        /// AutoMapper to assign. A null value throws on GetType inside the try and is rethrown with
        /// the message below.
        /// </summary>
        static private object IDOtroCom_Map(object value)
            {
            object retVal = value;
            try
                {
                if (value.GetType() == typeof(IDOtroCom))
                    {
                    // CountryType2_Map runs even when CodigoPaisSpecified is false, so CodigoPais
                    // must still parse. IDType is parsed the same way, and ID is copied as is.
                    retVal = new IDOtro()
                        {
                        CodigoPais = CountryType2_Map(((CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom)value).CodigoPais),
                        CodigoPaisSpecified = ((CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = IDTypeType_Map(((CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom)value).IDType),
                        ID = ((CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom)value).ID
                        };
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Strict parse with no default: null throws ArgumentNullException, and empty or unknown
        /// text throws ArgumentException. Both are traced and rethrown. The following *_Map string
        /// parsers behave the same way.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CountryType2 CountryType2_Map(string value)
            {
            try
                {
                return (CountryType2)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CountryType2), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo CountryType2. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Strict parse of the identifier type; no fallback for empty input.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDTypeType IDTypeType_Map(string value)
            {
            try
                {
                return (IDTypeType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IDTypeType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo IDTypeType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Strict parse of the invoice kind code for a rectifying invoice.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.ClaveTipoFacturaType ClaveTipoFacturaType_Map(string value)
            {
            try
                {
                return (ClaveTipoFacturaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.ClaveTipoFacturaType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo ClaveTipoFacturaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Strict parse of the rectification type.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.ClaveTipoRectificativaType ClaveTipoRectificativaType_Map(string value)
            {
            try
                {
                return (ClaveTipoRectificativaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.ClaveTipoRectificativaType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo ClaveTipoRectificativaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Strict parse of the regime key; a missing value fails the whole mapping.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IdOperacionesTrascendenciaTributariaType IdOperacionesTrascendenciaTributariaType_Map(string value)
            {
            try
                {
                return (IdOperacionesTrascendenciaTributariaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.IdOperacionesTrascendenciaTributariaType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo IdOperacionesTrascendenciaTributariaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Dispatches on the exact runtime type: DesgloseFacturaTypeCom gives an invoice breakdown,
        /// and DesgloseTipoOperacionTypeCom gives a per-operation breakdown. Any other type returns
        /// null. A null value throws on GetType and is rethrown below.
        /// </summary>
        static private object TipoDesgloseType_Item_Map(object value)
            {
            object retVal = null;
            try
                {
                if (value.GetType() == typeof(DesgloseFacturaTypeCom))
                    retVal = DesgloseFacturaType_Map((DesgloseFacturaTypeCom)value);
                else if (value.GetType() == typeof(DesgloseTipoOperacionTypeCom))
                    retVal = DesgloseTipoOperacionType_Map((DesgloseTipoOperacionTypeCom)value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto TipoDesgloseType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Builds the invoice-level breakdown. Sujeta goes through SujetaType_Map and each NoSujeta
        /// entry through DetalleNoSujeta_Map, and null members stay null. An empty NoSujeta
        /// collection becomes an empty array, not null. A null value throws when Sujeta is read.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseFacturaType DesgloseFacturaType_Map(DesgloseFacturaTypeCom value)
            {
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta> _auxListDetalleNoSujeta = null;
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseFacturaType retVal = null;
            try
                {
                retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseFacturaType();

                //Sujeta
                if (value.Sujeta != null)
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);

                //NoSujeta
                if (value.NoSujeta != null)
                    {             
                    _auxListDetalleNoSujeta = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta>();
                    // The foreach casts each element to the concrete DetalleNoSujetaCom, so
                    // another implementation of the interface throws InvalidCastException, which
                    // is rethrown below.
                    foreach (DetalleNoSujetaCom _aux in value.NoSujeta)
                        _auxListDetalleNoSujeta.Add(DetalleNoSujeta_Map(_aux));
                    // ToArray copies the entries in input order, so clearing the list later does
                    // not touch retVal.NoSujeta.
                    retVal.NoSujeta = _auxListDetalleNoSujeta.ToArray();
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DesgloseFacturaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            finally
                {
                // Runs on both success and failure; it only empties the temporary list, since the
                // result already holds its own array copy.
                if (_auxListDetalleNoSujeta != null)
                    {
                    _auxListDetalleNoSujeta.Clear();
                    _auxListDetalleNoSujeta = null;
                    }
                }
            return retVal;
            }

        /// <summary>
        /// Returns null for a null input. Otherwise it fills Exenta and NoExenta independently,
        /// each from its own list, and leaves a null source collection as null.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SujetaType SujetaType_Map(ISujetaTypeCom_V1_0 value)
            {
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleExentaType> _auxListDetalleExentaType = null;
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoExentaType> _auxListDetalleNoExentaType = null;
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SujetaType retVal = null;
            try
                {
                if (value != null)
                    {
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.SujetaType();

                    //Exenta
                    if (value.Exenta != null)
                        {
                        _auxListDetalleExentaType = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleExentaType>();
                        // Each element must be a concrete DetalleExentaTypeCom, or the cast in the
                        // foreach throws.
                        foreach (DetalleExentaTypeCom _aux in value.Exenta)
                            _auxListDetalleExentaType.Add(DetalleExentaType_Map(_aux));
                        retVal.Exenta = _auxListDetalleExentaType.ToArray();
                        }

                    //No Exenta
                    if (value.NoExenta != null)
                        {
                        _auxListDetalleNoExentaType = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoExentaType>();
                        // Each element must be a concrete DetalleNoExentaTypeCom, and each is
                        // converted through DetalleNoExentaType_Map in input order.
                        foreach (DetalleNoExentaTypeCom _aux in value.NoExenta)
                            _auxListDetalleNoExentaType.Add(DetalleNoExentaType_Map(_aux));
                        retVal.NoExenta = _auxListDetalleNoExentaType.ToArray(); 
                        }
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto SujetaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            finally
                {
                // Both temporary lists are cleared whether or not mapping succeeded; the arrays
                // already assigned are separate copies.
                if (_auxListDetalleExentaType != null)
                    {
                    _auxListDetalleExentaType.Clear();
                    _auxListDetalleExentaType = null;
                    }
                if (_auxListDetalleNoExentaType != null)
                    {
                    _auxListDetalleNoExentaType.Clear();
                    _auxListDetalleNoExentaType = null;
                    }
                }
            return retVal;
            }

        /// <summary>
        /// Null input yields null. CausaExencion is parsed strictly, so an empty cause fails, and
        /// BaseImponible is copied without conversion.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleExentaType DetalleExentaType_Map(IDetalleExentaTypeCom_V1_0 value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleExentaType retVal = null;
            try
                {
                if(value != null)
                    {
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleExentaType()
                        {
                        CausaExencion = CausaExencionType_Map(value.CausaExencion),
                        BaseImponible = value.BaseImponible  
                        };
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Strict parse of the exemption cause; null or unknown text throws and is rethrown with
        /// the message below.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CausaExencionType CausaExencionType_Map(string value)
            {
            try
                {
                return (CausaExencionType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CausaExencionType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo CausaExencionType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Null input yields null. A null or empty TipoNoExenta defaults to "S1", which is then
        /// parsed to the enum member of that name. The default is written back into the caller's
        /// object. DesgloseIVA entries are converted one by one through DetalleIVAType_Map.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaTypeCom_V1_0 value)
            {
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleIVAType> _auxListDetalleIVAType = null;
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoExentaType retVal = null;
            try
                {
                if(value != null)
                    {
                    if (value.TipoNoExenta == null || value.TipoNoExenta == "")
                        {
                        value.TipoNoExenta = "S1";
                        }
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoExentaType()
                        {
                        TipoNoExenta = TipoOperacionSujetaNoExentaType_Map(value.TipoNoExenta),
                        };

                    //DesgloseIVA
                    if (value.DesgloseIVA != null)
                        {
                        _auxListDetalleIVAType = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleIVAType>();
                        // Each element must be a concrete DetalleIVATypeCom; order is preserved in
                        // the resulting array.
                        foreach (DetalleIVATypeCom _aux in value.DesgloseIVA)
                            _auxListDetalleIVAType.Add(DetalleIVAType_Map(_aux));
                        retVal.DesgloseIVA = _auxListDetalleIVAType.ToArray();
                        }
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            finally
                {
                // Empties the temporary list only; retVal.DesgloseIVA keeps its own copy.
                if (_auxListDetalleIVAType != null)
                    {
                    _auxListDetalleIVAType.Clear();
                    _auxListDetalleIVAType = null;
                    }
                }
            return retVal;
            }

        /// <summary>
        /// Strict parse; it is reached with "S1" at minimum, because the caller replaces empty
        /// input first.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TipoOperacionSujetaNoExentaType TipoOperacionSujetaNoExentaType_Map(string value)
            {
            try
                {
                return (TipoOperacionSujetaNoExentaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.TipoOperacionSujetaNoExentaType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo TipoOperacionSujetaNoExentaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Null input yields null. Amounts and rates are copied as is. The equivalence surcharge
        /// flag goes through SiNoType_Map, so empty text becomes N, and its Specified companion is
        /// copied separately rather than derived from the value.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleIVAType DetalleIVAType_Map(IDetalleIVATypeCom_V1_0 value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleIVAType retVal = null;
            try
                {
                if (value != null)
                    {
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleIVAType()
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
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DetalleIVAType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Null input yields null. Causa is parsed strictly, and Importe is copied without
        /// conversion.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta DetalleNoSujeta_Map(IDetalleNoSujetaCom_V1_0 value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta retVal = null;
            try
                {
                if (value != null)
                    {
                    retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta()
                        {
                        Causa = CausaNoSujetaType_Map(value.Causa),
                        Importe = value.Importe
                        };
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DetalleNoSujeta. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Strict parse of the non-subject cause; empty text throws.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CausaNoSujetaType CausaNoSujetaType_Map(string value)
            {
            try
                {
                return (CausaNoSujetaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.CausaNoSujetaType), value);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un tipo CausaNoSujetaType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            }

        /// <summary>
        /// Builds the per-operation breakdown from its two optional parts, services and deliveries,
        /// each converted only when present. A null value throws when PrestacionServicios is read,
        /// and is rethrown below.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseTipoOperacionType DesgloseTipoOperacionType_Map(DesgloseTipoOperacionTypeCom value)
            {
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseTipoOperacionType retVal = null;
            try
                {
                retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DesgloseTipoOperacionType();

                //PrestacionServicios
                if (value.PrestacionServicios != null)
                    retVal.PrestacionServicios = PrestacionServicios_Map(value.PrestacionServicios);

                //Entrega
                if (value.Entrega != null) 
                    retVal.Entrega = Entrega_Map(value.Entrega);
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto DesgloseTipoOperacionType. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            return retVal;
            }

        /// <summary>
        /// Same shape as DesgloseFacturaType_Map for the services part: optional Sujeta via
        /// SujetaType_Map and NoSujeta entries via DetalleNoSujeta_Map. An empty collection gives
        /// an empty array.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.PrestacionServicios PrestacionServicios_Map(IPrestacionServiciosCom_V1_0 value)
            {
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta> _auxListDetalleNoSujeta = null;
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.PrestacionServicios retVal = null;
            try
                {
                retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.PrestacionServicios();

                //Sujeta
                if (value.Sujeta != null)
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);

                //NoSujeta
                if (value.NoSujeta != null)
                    {
                    _auxListDetalleNoSujeta = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta>();
                    // Elements must be concrete DetalleNoSujetaCom instances, or the foreach cast
                    // throws.
                    foreach (DetalleNoSujetaCom _aux in value.NoSujeta)
                        _auxListDetalleNoSujeta.Add(DetalleNoSujeta_Map(_aux));
                    retVal.NoSujeta = _auxListDetalleNoSujeta.ToArray();
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto PrestacionServicios. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            finally
                {
                // Clears the temporary list after the array copy has been stored, or after a
                // failure.
                if (_auxListDetalleNoSujeta != null)
                    {
                    _auxListDetalleNoSujeta.Clear();
                    _auxListDetalleNoSujeta = null;
                    }
                }
            return retVal;
            }

        /// <summary>
        /// Same shape as PrestacionServicios_Map for the delivery part; a null Sujeta or NoSujeta
        /// is left null on the result.
        /// </summary>
        static private CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Entrega Entrega_Map(IEntregaCom_V1_0 value)
            {
            List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta> _auxListDetalleNoSujeta = null;
            CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Entrega retVal = null;
            try
                {
                retVal = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.Entrega();

                //Sujeta
                if (value.Sujeta != null)
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);

                //NoSujeta
                if (value.NoSujeta != null)
                    {
                    _auxListDetalleNoSujeta = new List<CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2.DetalleNoSujeta>();
                    // Elements must be concrete DetalleNoSujetaCom instances; each is mapped in
                    // input order.
                    foreach (DetalleNoSujetaCom _aux in value.NoSujeta)
                        _auxListDetalleNoSujeta.Add(DetalleNoSujeta_Map(_aux));
                    retVal.NoSujeta = _auxListDetalleNoSujeta.ToArray();
                    }
                }
            catch (Exception ex)
                {
                string _aux = "Error al mapear un objeto Entrega. " + ex.Message;
                TraceUtils.TraceError(_aux);
                throw new Exception(_aux);
                }
            finally
                {
                // Clears the temporary list only; the Entrega result keeps its own array.
                if (_auxListDetalleNoSujeta != null)
                    {
                    _auxListDetalleNoSujeta.Clear();
                    _auxListDetalleNoSujeta = null;
                    }
                }
            return retVal;
            }

        #endregion Custom mapping
        }
    }
