/*
 * Converts an invoice-correction model, read through COM interfaces, into the XSD-generated
 * SubsanacionModificacionTicketBAI type. EntitiesAutoMapping is the one public method. It rebuilds
 * an AutoMapper mapper through InitializeAutomapper, runs it, and then replaces zero-length arrays
 * with null. The mapper configuration sends choice members and enum-typed members to the private
 * *_Map helpers. These helpers parse strings with Enum.Parse and build the nested breakdown
 * objects by hand. Each helper traces a failure and rethrows it with a Spanish prefix, and the
 * entry point catches it and keeps the text in the static MsgError.
 */
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using AutoMapper;
using CallaBex.TicketBAI.Entities.XSDGenerated.ZuzenduAlta.V1_2_2;
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Tools;
using System.Linq;
using System.Collections.Generic;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;

namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_2_2
{
    public static class ZuzenduAltaAutomapper
    {
        /// <summary>
        /// Holds the last error text. It is reset to null at the start of each InitializeAutomapper
        /// call. It is set with a "2001" prefix when building the mapper fails and with a "2002"
        /// prefix when mapping fails. Being static, it is shared by every caller of this class.
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Replaced on every EntitiesAutoMapping call that has a non-null input. If building the
        /// new mapper throws, the assignment never happens and the previous mapper stays.
        /// </summary>
        private static IMapper _mapper;

        /// <summary>
        /// Read this after EntitiesAutoMapping returns null to learn why. For a null input no
        /// initialization runs, so the value left by an earlier call is still there.
        /// </summary>
        public static string MsgError
        {
            get { return _msgError; }
        }

        /// <summary>
        /// Returns null for a null input, for a failed configuration, or for a mapping failure
        /// caught below. The caller can tell these cases apart only through MsgError.
        /// </summary>
        public static SubsanacionModificacionTicketBAI EntitiesAutoMapping(ISubsanacionModificacionTicketBaiCom_V1_0 comEntity)
        {
            SubsanacionModificacionTicketBAI retVal = null;

            try
            {
                if (comEntity != null)
                {
                    // False here means the configuration threw. MsgError then holds the "2001"
                    // text and retVal stays null.
                    if (InitializeAutomapper())
                    {
                        retVal = _mapper.Map<ISubsanacionModificacionTicketBaiCom_V1_0, SubsanacionModificacionTicketBAI>(comEntity);

                        //Post-Mapping to remove empty tags
                        if (retVal != null)
                        {
                            // Only an array whose Length is 0 is replaced. For example, a
                            // Destinatarios array with 0 items becomes null, while one with 1 item
                            // is kept. A missing parent such as Sujetos is left as it is.
                            if (retVal.Sujetos != null)
                            {
                                if (retVal.Sujetos.Destinatarios != null)
                                {
                                    if (retVal.Sujetos.Destinatarios.Length == 0)
                                    {
                                        retVal.Sujetos.Destinatarios = null;
                                    }
                                }
                            }

                            // Factura is tested again before each nested path because either path
                            // may find it null. The same zero-length rule applies to
                            // FacturasRectificadasSustituidas and then to DetallesFactura.
                            if (retVal.Factura != null)
                            {
                                if (retVal.Factura.CabeceraFactura != null)
                                {
                                    if (retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas != null)
                                    {
                                        if (retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                                        {
                                            retVal.Factura.CabeceraFactura.FacturasRectificadasSustituidas = null;
                                        }
                                    }
                                }
                            }

                            if (retVal.Factura != null)
                            {
                                if (retVal.Factura.DatosFactura != null)
                                {
                                    if (retVal.Factura.DatosFactura.DetallesFactura != null)
                                    {
                                        if (retVal.Factura.DatosFactura.DetallesFactura.Length == 0)
                                        {
                                            retVal.Factura.DatosFactura.DetallesFactura = null;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The kept text starts 11 characters after the start of "Property:", which is two
                // characters past its colon. Only the text after that label reaches MsgError.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return retVal;
        }

        /// <summary>
        /// Builds a fresh configuration on every call, so every map and helper binding is set up
        /// again for each conversion. Returns true only when the configuration lambda ran to its
        /// end.
        /// </summary>
        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;
            _msgError = null;

            try
            {
                // The configuration goes into a mapper of this class, not into the static Mapper
                // that the other mapper classes share.
                _mapper = new MapperConfiguration(cfg =>
                {
                    #region Mapping EntidadDesarrolladoraTypeCom => EntidadDesarrolladoraType
                    // Each map caps nesting at 32 levels with MaxDepth. Members not named in
                    // ForMember are left to AutoMapper's matching of same-named members. Item may
                    // hold an IDOtroCom or another value, and IDOtroCom_Map converts only the
                    // IDOtroCom case.
                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, EntidadDesarrolladoraType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));
                    #endregion
                    #region Mapping TipoDesgloseTypeCom => TipoDesgloseType
                    // TipoDesgloseType_Item_Map chooses the builder for Item by the item's exact
                    // runtime type.
                    cfg.CreateMap<ITipoDesgloseTypeCom_V1_0, TipoDesgloseType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => TipoDesgloseType_Item_Map(scr.Item)));
                    #endregion
                    #region Mapping IDClaveTypeCom => IDClaveType
                    // The string key is parsed into the XSD enum. A null or unknown key throws,
                    // and the whole conversion fails.
                    cfg.CreateMap<IIDClaveTypeCom_V1_0, IDClaveType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.ClaveRegimenIvaOpTrascendencia, act => act.MapFrom((scr, dest) => IdOperacionesTrascendenciaTributariaType_Map(scr.ClaveRegimenIvaOpTrascendencia)));
                    #endregion
                    #region Mapping FacturaRectificativaTypeCom => FacturaRectificativaType
                    // Codigo and Tipo are parsed by name, so the COM strings must match the enum
                    // member names exactly, including case.
                    cfg.CreateMap<IFacturaRectificativaTypeCom_V1_0, FacturaRectificativaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Codigo, act => act.MapFrom((scr, dest) => ClaveTipoFacturaType_Map(scr.Codigo)))
                        .ForMember(dest => dest.Tipo, act => act.MapFrom((scr, dest) => ClaveTipoRectificativaType_Map(scr.Tipo)));
                    #endregion
                    #region Mapping CabeceraFacturaTypeCom => CabeceraFacturaType
                    // SiNoType_Map turns a null or empty flag into N, so an unset flag is mapped
                    // as N.
                    cfg.CreateMap<ICabeceraFacturaTypeCom_V1_0, CabeceraFacturaType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.FacturaSimplificada, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaSimplificada)))
                        .ForMember(dest => dest.FacturaEmitidaSustitucionSimplificada, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaEmitidaSustitucionSimplificada)));
                    #endregion
                    #region Mapping IDDestinatarioCom => IDDestinatario
                    // Uses the same Item handling as the EntidadDesarrolladora map above.
                    cfg.CreateMap<IIDDestinatarioCom_V1_0, IDDestinatario>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)));
                    #endregion
                    #region Mapping SujetosCom => Sujetos
                    // Both values default to N when the COM string is null or empty.
                    cfg.CreateMap<ISujetosCom_V1_0, Sujetos>()
                       .MaxDepth(32)
                       .ForMember(dest => dest.VariosDestinatarios, act => act.MapFrom((scr, dest) => SiNoType_Map(scr.VariosDestinatarios)))
                       .ForMember(dest => dest.EmitidaPorTercerosODestinatario, act => act.MapFrom((scr, dest) => EmitidaPorTercerosType_Map(scr.EmitidaPorTercerosODestinatario)));
                    #endregion
                    #region Mapping SubsanacionModificacionTicketBaiCom => SubsanacionModificacionTicketBAI
                    // Cabecera_Map receives and returns object, and builds the typed Cabecera only
                    // from a CabeceraZuzenduCom.
                    cfg.CreateMap<ISubsanacionModificacionTicketBaiCom_V1_0, SubsanacionModificacionTicketBAI>()
                       .MaxDepth(32)
                       .ForMember(dest => dest.Cabecera, act => act.MapFrom((scr, dest) => Cabecera_Map(scr.Cabecera)));
                    #endregion
                    
                    // The configuration action runs while MapperConfiguration is being
                    // constructed. Reaching this line therefore means every CreateMap call above
                    // succeeded.
                    retVal = true;
                }).CreateMapper();
            }
            catch (Exception ex)
            {
                // Configuration errors keep the full exception message, unlike mapping errors in
                // EntitiesAutoMapping.
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Null or empty gives N. Any other text must be a member name of SiNoType. A numeric
        /// string such as "7" is also accepted by Enum.Parse and yields the value 7 instead of
        /// failing.
        /// </summary>
        private static SiNoType SiNoType_Map(string value)
        {
            SiNoType retval = SiNoType.N;

            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    retval = (SiNoType)Enum.Parse(typeof(SiNoType), value);
                }
            }
            catch (Exception ex)
            {
                // The new exception carries only the message text, so the original exception type
                // and stack are not kept. Each enclosing helper then adds its own prefix in front.
                string error = "Error al mapear un tipo SiNoType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retval;
        }

        /// <summary>
        /// Uses the same defaulting as SiNoType_Map: null or empty gives N, and anything else is
        /// parsed by name.
        /// </summary>
        private static EmitidaPorTercerosType EmitidaPorTercerosType_Map(string value)
        {
            EmitidaPorTercerosType retval = EmitidaPorTercerosType.N;

            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    retval = (EmitidaPorTercerosType)Enum.Parse(typeof(EmitidaPorTercerosType), value);
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo EmitidaPorTercerosType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retval;
        }

        /// <summary>
        /// Converts only an object whose exact type is CabeceraZuzenduCom. Null comes back as null.
        /// Any other object, including a subclass, is returned unchanged for AutoMapper to assign.
        /// </summary>
        private static object Cabecera_Map(object value)
        {
            object retval = value;

            try
            {
                #region CabeceraCom
                if (value != null)
                {
                    if (value.GetType() == typeof(CabeceraZuzenduCom))
                    {
                        // The cast shares the caller's object, so the IDVersion assignment below
                        // overwrites the caller's value with "Item10".
                        CabeceraZuzenduCom val = (CabeceraZuzenduCom)value;
                        // Process only lets version "1.0" through, which is IDVersionType's Item10
                        // (as in ZuzenduBajaAutomapper).
                        val.IDVersion = "Item10";

                        // The action must be a valid enum name; a null value makes Enum.Parse throw.
                        retval = new Cabecera()
                        {
                            IDVersion = (IDVersionType)Enum.Parse(typeof(IDVersionType), val.IDVersion),
                            Accion = (AccionType)Enum.Parse(typeof(AccionType), val.Accion)
                        };
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto CabeceraZuzenduCom. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retval;
        }

        /// <summary>
        /// An IDOtroCom becomes an IDOtro, with the country and ID type parsed as enums. Any other
        /// object, such as a plain identifier string, is returned as it is. A null value fails on
        /// GetType inside the try and comes back as the wrapped mapping error.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object retval = value;

            try
            {
                if (value.GetType() == typeof(IDOtroCom))
                {
                    // CodigoPais is parsed even when CodigoPaisSpecified is false, so a null
                    // country throws here. The Specified flag is copied so that the XML serializer
                    // can decide whether to write the country.
                    retval = new IDOtro()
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
                throw new Exception(error);
            }

            return retval;
        }

        /// <summary>
        /// Unlike the SiNo helpers, this has no default. Null throws ArgumentNullException and an
        /// unknown name throws ArgumentException, and both are rewrapped with this type's prefix.
        /// </summary>
        private static CountryType2 CountryType2_Map(string value)
        {
            try
            {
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
        /// Strict parse with no default: null or unknown text fails the whole conversion.
        /// </summary>
        private static IDTypeType IDTypeType_Map(string value)
        {
            try
            {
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
        /// A code that is not a member name of ClaveTipoFacturaType fails here. The resulting
        /// message starts with this helper's text.
        /// </summary>
        private static ClaveTipoFacturaType ClaveTipoFacturaType_Map(string value)
        {
            try
            {
                return (ClaveTipoFacturaType)Enum.Parse(typeof(ClaveTipoFacturaType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo ClaveTipoFacturaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse of the rectification type, with the same failure behaviour as the other
        /// enum helpers.
        /// </summary>
        private static ClaveTipoRectificativaType ClaveTipoRectificativaType_Map(string value)
        {
            try
            {
                return (ClaveTipoRectificativaType)Enum.Parse(typeof(ClaveTipoRectificativaType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo ClaveTipoRectificativaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Strict parse of the regime key, used by the IDClaveType map.
        /// </summary>
        private static IdOperacionesTrascendenciaTributariaType IdOperacionesTrascendenciaTributariaType_Map(string value)
        {
            try
            {
                return (IdOperacionesTrascendenciaTributariaType)Enum.Parse(typeof(IdOperacionesTrascendenciaTributariaType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo IdOperacionesTrascendenciaTributariaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }


        /// <summary>
        /// Returns null, not the input, when the item is neither breakdown type, so Item ends up
        /// empty. A null item throws on GetType and is reported as a TipoDesgloseType error.
        /// </summary>
        private static object TipoDesgloseType_Item_Map(object value)
        {
            object retval = null;

            try
            {
                // The types are compared with == on GetType, so a class derived from either COM
                // type matches neither branch.
                if (value.GetType() == typeof(ComModel.Invoice.V1_0.DesgloseFacturaTypeCom))
                {
                    retval = DesgloseFacturaType_Map((ComModel.Invoice.V1_0.DesgloseFacturaTypeCom)value);
                }
                else if (value.GetType() == typeof(ComModel.Invoice.V1_0.DesgloseTipoOperacionTypeCom))
                {
                    retval = DesgloseTipoOperacionType_Map((ComModel.Invoice.V1_0.DesgloseTipoOperacionTypeCom)value);
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto TipoDesgloseType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }

            return retval;
        }

        /// <summary>
        /// Always returns a new object when value is non-null. Sujeta and NoSujeta are set only
        /// when present, so a missing part stays null. A NoSujeta with zero items yields an empty
        /// array, which the post-mapping step in EntitiesAutoMapping does not clear.
        /// </summary>
        private static DesgloseFacturaType DesgloseFacturaType_Map(ComModel.Invoice.V1_0.DesgloseFacturaTypeCom value)
        {
            List<DetalleNoSujeta> listDetalleNoSujeta = null;

        DesgloseFacturaType retVal = null;

            try
            {
                retVal = new DesgloseFacturaType();

                if (value.Sujeta != null) { retVal.Sujeta = SujetaType_Map(value.Sujeta); }

                if (value.NoSujeta != null)
                {
                    listDetalleNoSujeta = new List<DetalleNoSujeta>();
                    // Each element is cast to the concrete DetalleNoSujetaCom, so an element of
                    // another implementing type throws InvalidCastException. A null element
                    // becomes a null entry in the resulting array.
                    foreach (ComModel.Invoice.V1_0.DetalleNoSujetaCom item in value.NoSujeta)
                    {
                        listDetalleNoSujeta.Add(DetalleNoSujeta_Map(item));
                    }
                    retVal.NoSujeta = listDetalleNoSujeta.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Failure messages nest. A bad Causa yields "Error al mapear un objeto
                // DesgloseFacturaType. Error al mapear un objeto DetalleNoSujeta. Error al mapear
                // un tipo CausaNoSujetaType. " followed by the Enum.Parse text. TraceError runs
                // once at each level.
                string error = "Error al mapear un objeto DesgloseFacturaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            finally
            {
                // ToArray has already copied the items, so clearing the temporary list does not
                // empty the array assigned above.
                if (listDetalleNoSujeta != null) { listDetalleNoSujeta.Clear(); listDetalleNoSujeta = null; }
            }
            return retVal;
        }

        /// <summary>
        /// A null input gives null. Otherwise Exenta and NoExenta are converted item by item in
        /// their original order, with the same concrete-type cast as DesgloseFacturaType_Map.
        /// </summary>
        private static SujetaType SujetaType_Map(ISujetaTypeCom_V1_0 value)
        {
            List<DetalleExentaType> listDetalleExenta = null;
            List<DetalleNoExentaType> listDetalleNoExenta = null;

            SujetaType retVal = null;

            try
            {
                if (value != null)
                {
                    retVal = new SujetaType();

                    if (value.Exenta != null)
                    {
                        listDetalleExenta = new List<DetalleExentaType>();
                        foreach (ComModel.Invoice.V1_0.DetalleExentaTypeCom item in value.Exenta)
                        {
                            listDetalleExenta.Add(DetalleExentaType_Map(item));
                        }
                        retVal.Exenta = listDetalleExenta.ToArray();
                    }

                    if (value.NoExenta != null)
                    {
                        listDetalleNoExenta = new List<DetalleNoExentaType>();
                        foreach (ComModel.Invoice.V1_0.DetalleNoExentaTypeCom item in value.NoExenta)
                        {
                            listDetalleNoExenta.Add(DetalleNoExentaType_Map(item));
                        }
                        retVal.NoExenta = listDetalleNoExenta.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto SujetaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            finally
            {
                // Each temporary list is cleared on its own, because either may be null when its
                // source array was absent or an earlier step threw.
                if (listDetalleExenta != null) { listDetalleExenta.Clear(); listDetalleExenta = null; }
                if (listDetalleNoExenta != null) { listDetalleNoExenta.Clear(); listDetalleNoExenta = null; }
            }
            return retVal;
        }

        /// <summary>
        /// A null item gives null. BaseImponible is copied unchanged, and the cause string must
        /// name a CausaExencionType member.
        /// </summary>
        private static DetalleExentaType DetalleExentaType_Map(IDetalleExentaTypeCom_V1_0 value)
        {
            DetalleExentaType retVal = null;

            try
            {
                if (value != null)
                {
                    retVal = new DetalleExentaType()
                    {
                        CausaExencion = CausaExencionType_Map(value.CausaExencion),
                        BaseImponible = value.BaseImponible
                    };
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            return retVal;
        }

        private static CausaExencionType CausaExencionType_Map(string value)
        {
            try
            {
                return (CausaExencionType)Enum.Parse(typeof(CausaExencionType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo CausaExencionType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// A null input gives null. Otherwise the operation type is parsed and each DesgloseIVA
        /// entry is converted in order.
        /// </summary>
        private static DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaTypeCom_V1_0 value)
        {
            List<DetalleIVAType> listDetalleIVAType = null;

            DetalleNoExentaType retVal = null;

            try
            {
                if (value != null)
                {
                    // The "S1" default is written back into the caller's COM object, so that
                    // object reads "S1" after this call.
                    if (value.TipoNoExenta == null || value.TipoNoExenta == "")
                        value.TipoNoExenta = "S1";

                    retVal = new DetalleNoExentaType() { TipoNoExenta = TipoOperacionSujetaNoExentaType_Map(value.TipoNoExenta) };

                    // A missing DesgloseIVA stays null. An empty one becomes an empty array.
                    if (value.DesgloseIVA != null)
                    {
                        listDetalleIVAType = new List<DetalleIVAType>();
                        foreach (ComModel.Invoice.V1_0.DetalleIVATypeCom item in value.DesgloseIVA)
                        {
                            listDetalleIVAType.Add(DetalleIVAType_Map(item));
                        }

                        retVal.DesgloseIVA = listDetalleIVAType.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            finally
            {
                if (listDetalleIVAType != null) { listDetalleIVAType.Clear(); listDetalleIVAType = null; }
            }
            return retVal;
        }

        /// <summary>
        /// Receives "S1" when the source was null or empty. Any other value must name a member.
        /// </summary>
        private static TipoOperacionSujetaNoExentaType TipoOperacionSujetaNoExentaType_Map(string value)
        {
            try
            {
                return (TipoOperacionSujetaNoExentaType)Enum.Parse(typeof(TipoOperacionSujetaNoExentaType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo TipoOperacionSujetaNoExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Amounts are copied unchanged. The flag goes through SiNoType_Map, so an empty value
        /// becomes N. Its Specified companion is copied separately and decides whether the
        /// serializer writes the flag.
        /// </summary>
        private static DetalleIVAType DetalleIVAType_Map(IDetalleIVATypeCom_V1_0 value)
        {
            DetalleIVAType retVal = null;

            try
            {
                if (value != null)
                {
                    retVal = new DetalleIVAType()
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
                string error = "Error al mapear un objeto DetalleIVAType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// A null item gives a null entry. Importe is copied, and Causa must parse as
        /// CausaNoSujetaType.
        /// </summary>
        private static DetalleNoSujeta DetalleNoSujeta_Map(IDetalleNoSujetaCom_V1_0 value)
        {
            DetalleNoSujeta retVal = null;

            try
            {
                if (value != null)
                {
                    retVal = new DetalleNoSujeta()
                    {
                        Causa = CausaNoSujetaType_Map(value.Causa),
                        Importe = value.Importe
                    };
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto DetalleNoSujeta. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            return retVal;
        }

        private static CausaNoSujetaType CausaNoSujetaType_Map(string value)
        {
            try
            {
                return (CausaNoSujetaType)Enum.Parse(typeof(CausaNoSujetaType), value);
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un tipo CausaNoSujetaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// A null value throws inside the try and comes back as a DesgloseTipoOperacionType error.
        /// Each part that is present is mapped, and a missing part stays null.
        /// </summary>
        private static DesgloseTipoOperacionType DesgloseTipoOperacionType_Map(ComModel.Invoice.V1_0.DesgloseTipoOperacionTypeCom value)
        {
            DesgloseTipoOperacionType retVal = null;

            try
            {
                retVal = new DesgloseTipoOperacionType();

                if (value.PrestacionServicios != null) { retVal.PrestacionServicios = PrestacionServicios_Map(value.PrestacionServicios); }
                if (value.Entrega != null) { retVal.Entrega = Entrega_Map(value.Entrega); }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto DesgloseTipoOperacionType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Has the same shape as DesgloseFacturaType_Map, applied to PrestacionServicios. A null
        /// value throws on value.Sujeta and is wrapped with this helper's prefix.
        /// </summary>
        private static PrestacionServicios PrestacionServicios_Map(IPrestacionServiciosCom_V1_0 value)
        {
            List<DetalleNoSujeta> listDetalleNoSujeta = null;

            PrestacionServicios retVal = null;

            try
            {
                retVal = new PrestacionServicios();

                if (value.Sujeta != null) { retVal.Sujeta = SujetaType_Map(value.Sujeta); }

                if (value.NoSujeta != null)
                {
                    listDetalleNoSujeta = new List<DetalleNoSujeta>();
                    foreach (ComModel.Invoice.V1_0.DetalleNoSujetaCom item in value.NoSujeta)
                    {
                        listDetalleNoSujeta.Add(DetalleNoSujeta_Map(item));
                    }
                    retVal.NoSujeta = listDetalleNoSujeta.ToArray();
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto PrestacionServicios. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            finally
            {
                if (listDetalleNoSujeta != null) { listDetalleNoSujeta.Clear(); listDetalleNoSujeta = null; }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same logic as PrestacionServicios_Map. Only the result type and the error
        /// prefix differ.
        /// </summary>
        private static Entrega Entrega_Map(IEntregaCom_V1_0 value)
        {
            List<DetalleNoSujeta> listDetalleNoSujeta = null;

            Entrega retVal = null;

            try
            {
                retVal = new Entrega();

                if (value.Sujeta != null) { retVal.Sujeta = SujetaType_Map(value.Sujeta); }

                if (value.NoSujeta != null)
                {
                    listDetalleNoSujeta = new List<DetalleNoSujeta>();
                    foreach (ComModel.Invoice.V1_0.DetalleNoSujetaCom item in value.NoSujeta)
                    {
                        listDetalleNoSujeta.Add(DetalleNoSujeta_Map(item));
                    }
                    retVal.NoSujeta = listDetalleNoSujeta.ToArray();
                }
            }
            catch (Exception ex)
            {
                string error = "Error al mapear un objeto Entrega. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
            finally
            {
                if (listDetalleNoSujeta != null) { listDetalleNoSujeta.Clear(); listDetalleNoSujeta = null; }
            }
            return retVal;
        }
    }
}
