/*
 * Converts a TicketBAI invoice, built by the caller as the V1_0 interface model, into the
 * XSD-generated V1_2_1 TicketBai classes. EntitiesAutoMapping first rebuilds the global AutoMapper
 * configuration through InitializeAutomapper. It then maps the whole tree and turns three
 * zero-length arrays into null. Plain members map by name. Code strings become enums through
 * Enum.Parse helpers, and object-typed choice items and the tax breakdown are built by private
 * methods that the map rules call. Helper failures are traced and rethrown with a Spanish prefix,
 * and the public method catches everything and exposes a coded text through the static MsgError,
 * which every call shares.
 */
using AutoMapper;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_1;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Tools;

//****************************************************************************************************
// AutoMapper library required - https://www.nuget.org/packages/AutoMapper/
//****************************************************************************************************

namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_2_1
{
    public static class TicketBaiAutomapper
    {
        /// <summary>
        /// Static, so one value is shared by every call and thread. InitializeAutomapper resets it
        /// to null, and it is then set again only by the two catch blocks, giving a text that
        /// starts with "2001 | " or "2002 | ".
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Read this after EntitiesAutoMapping returns null to learn why. When comEntity is null,
        /// InitializeAutomapper is skipped, so the value left by an earlier call is still there.
        /// </summary>
        public static string MsgError
        {
            get
            {
                return _msgError;
            }
        }
        /// <summary>
        /// Mapping a object TicketBai from Comobject to Entities
        /// </summary>
        /// <param name="comEntity"></param>
        /// <returns>TicketBai</returns>
        public static TicketBai EntitiesAutoMapping(ITicketBaiCom_V1_0 comEntity)
        {
            // Stays null and is returned as null in three cases: the input is null, the
            // configuration fails, or the mapping throws.
            TicketBai entity = null;
            try
            {
                // The configuration is reset and rebuilt on every call, before any mapping.
                // Because && short-circuits, a null comEntity never reaches InitializeAutomapper.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Runs every CreateMap rule registered below. Nested interface members are
                    // mapped through their own registered maps, and the MapFrom rules call the
                    // private helpers, whose rethrown exceptions land in the catch here.
                    entity = Mapper.Map<ITicketBaiCom_V1_0, TicketBai>(comEntity);

                    #region Clear empty arrays of objects with values ​​of type "Type []"

                    // AutoMapper can produce a zero-length array where the source had an empty
                    // collection. Each of these three checks replaces such an array with null so
                    // the member reads as absent, and a null array is left alone. Other arrays
                    // deeper in the tree keep their zero-length form.
                    if (entity != null && entity.Sujetos != null && entity.Sujetos.Destinatarios != null && entity.Sujetos.Destinatarios.Length == 0)
                    {
                        entity.Sujetos.Destinatarios = null;
                    }
                    if (entity != null && entity.Factura != null && entity.Factura.CabeceraFactura != null && entity.Factura.CabeceraFactura.FacturasRectificadasSustituidas != null && entity.Factura.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                    {
                        entity.Factura.CabeceraFactura.FacturasRectificadasSustituidas = null;
                    }
                    if (entity != null && entity.Factura != null && entity.Factura.DatosFactura != null && entity.Factura.DatosFactura.DetallesFactura != null && entity.Factura.DatosFactura.DetallesFactura.Length == 0)
                    {
                        entity.Factura.DatosFactura.DetallesFactura = null;
                    }

                    #endregion Clear empty arrays of objects with values ​​of type "Type []"
                }
            }
            catch (System.Exception ex)
            {
                // Keeps only the tail of the exception message, starting 11 characters after the
                // first "Property:". Because "Property:" is 9 characters long, the cut begins two
                // characters past its end.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }
            return entity;
        }

        /// <summary>
        /// Builds the static AutoMapper configuration from scratch and reports success. Reset
        /// clears any earlier maps so that Initialize can run again on each call. Initialize runs
        /// the configuration lambda at once, which is why retVal can be set inside it.
        /// </summary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            // Clears the error left by the last call, so MsgError only holds errors from this
            // attempt.
            _msgError = null;
            try
            {
                Mapper.Reset();

                Mapper.Initialize((cfg =>
                {
                    #region Bloque TicketBai **************************************************************************************************************************

                    // MaxDepth(32) caps how deep AutoMapper recurses into nested members. Cabecera
                    // is typed differently on each side, so it is built by Cabecera_Map instead of
                    // being matched by name.
                    cfg.CreateMap<ITicketBaiCom_V1_0, TicketBai>().MaxDepth(32)
                        .ForMember(dest => dest.Cabecera, act => { act.MapFrom((scr, dest) => Cabecera_Map(scr.Cabecera)); });

                    #region Bloque Sujetos ---------------------------------------------------------------------------------------------------------------------------

                    // Both flags arrive as strings and become enums. An empty or null string maps
                    // to N rather than failing.
                    cfg.CreateMap<ISujetosCom_V1_0, Sujetos>().MaxDepth(32)
                        .ForMember(dest => dest.VariosDestinatarios, act => { act.MapFrom((scr, dest) => SiNoType_Map(scr.VariosDestinatarios)); })
                        .ForMember(dest => dest.EmitidaPorTercerosODestinatario, act => { act.MapFrom((scr, dest) => EmitidaPorTercerosType_Map(scr.EmitidaPorTercerosODestinatario)); });

                    cfg.CreateMap<IEmisorCom_V1_0, Emisor>().MaxDepth(32);
                    // Item is object-typed. IDOtroCom_Map turns an IDOtroCom into an IDOtro and
                    // passes any other object through unchanged.
                    cfg.CreateMap<IIDDestinatarioCom_V1_0, IDDestinatario>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)); });

                    #endregion Bloque Sujetos ------------------------------------------------------------------------------------------------------------------------

                    #region Bloque Factura ---------------------------------------------------------------------------------------------------------------------------

                    // Maps without ForMember copy members of the same name. Nested interface
                    // members rely on the other CreateMap rules in this same lambda, so removing
                    // one of those rules breaks every parent map that contains that type.
                    cfg.CreateMap<IFacturaCom_V1_0, Factura>().MaxDepth(32);
                    cfg.CreateMap<ICabeceraFacturaTypeCom_V1_0, CabeceraFacturaType>().MaxDepth(32)
                        .ForMember(dest => dest.FacturaSimplificada, act => { act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaSimplificada)); })
                        .ForMember(dest => dest.FacturaEmitidaSustitucionSimplificada, act => { act.MapFrom((scr, dest) => SiNoType_Map(scr.FacturaEmitidaSustitucionSimplificada)); });

                    // Codigo and Tipo use strict parses. A null or unknown string throws, unlike
                    // the SiNoType fields, which default to N.
                    cfg.CreateMap<IFacturaRectificativaTypeCom_V1_0, FacturaRectificativaType>().MaxDepth(32)
                        .ForMember(dest => dest.Codigo, act => { act.MapFrom((scr, dest) => ClaveTipoFacturaType_Map(scr.Codigo)); })
                        .ForMember(dest => dest.Tipo, act => { act.MapFrom((scr, dest) => ClaveTipoRectificativaType_Map(scr.Tipo)); });

                    cfg.CreateMap<IImporteRectificacionSustitutivaTypeCom_V1_0, ImporteRectificacionSustitutivaType>().MaxDepth(32);
                    cfg.CreateMap<IIDFacturaRectificadaSustituidaTypeCom_V1_0, IDFacturaRectificadaSustituidaType>().MaxDepth(32);
                    cfg.CreateMap<IDatosFacturaTypeCom_V1_0, DatosFacturaType>().MaxDepth(32);
                    cfg.CreateMap<IIDDetalleFacturaTypeCom_V1_0, IDDetalleFacturaType>().MaxDepth(32);
                    // A strict enum parse. Any value that is not a member name or a number makes
                    // the whole mapping fail with error 2002.
                    cfg.CreateMap<IIDClaveTypeCom_V1_0, IDClaveType>().MaxDepth(32)
                        .ForMember(dest => dest.ClaveRegimenIvaOpTrascendencia, act => { act.MapFrom((scr, dest) => IdOperacionesTrascendenciaTributariaType_Map(scr.ClaveRegimenIvaOpTrascendencia)); });

                    // Item holds one of two breakdown shapes. TipoDesgloseType_Item_Map picks the
                    // shape by runtime type and builds it by hand.
                    cfg.CreateMap<ITipoDesgloseTypeCom_V1_0, TipoDesgloseType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom((scr, dest) => TipoDesgloseType_Item_Map(scr.Item)); });

                    #endregion Bloque Factura ------------------------------------------------------------------------------------------------------------------------

                    cfg.CreateMap<IHuellaTBAICom_V1_0, HuellaTBAI>().MaxDepth(32);
                    cfg.CreateMap<IEncadenamientoFacturaAnteriorTypeCom_V1_0, EncadenamientoFacturaAnteriorType>().MaxDepth(32);

                    cfg.CreateMap<ISoftwareFacturacionTypeCom_V1_0, SoftwareFacturacionType>().MaxDepth(32);
                    // Reuses the same Item conversion that IDDestinatario uses.
                    cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, EntidadDesarrolladoraType>().MaxDepth(32)
                        .ForMember(dest => dest.Item, act => { act.MapFrom((scr, dest) => IDOtroCom_Map(scr.Item)); });


                    #endregion Bloque TicketBai ***********************************************************************************************************************

                    // Reached only if every CreateMap call above succeeded, so a configuration
                    // exception leaves retVal false and sets error 2001.
                    retVal = true;

                }));
            }
            catch (System.Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }
            return retVal;
        }

        #region Metodos Privados      ************************************************************************************************************

        #region SiNoType

        /// <summary>
        /// Null or empty input gives N. Anything else goes to Enum.Parse, which is case-sensitive
        /// and also accepts numeric strings. For example, "" returns N, while a text that is not a
        /// member name throws.
        /// </summary>
        private static SiNoType SiNoType_Map(string value)
        {
            SiNoType retVal = SiNoType.N;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    retVal = (SiNoType)System.Enum.Parse(typeof(SiNoType), value);
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo SiNoType. " + ex.Message;
                TraceUtils.TraceError(error);
                // The rethrown exception keeps the original message after the prefix. It surfaces
                // in EntitiesAutoMapping's catch as error 2002.
                throw new System.Exception(error);
            }
            return retVal;
        }

        #endregion SiNoType

        #region EmitidaPorTercerosType

        /// <summary>
        /// Same pattern as SiNoType_Map: an empty or null string defaults to N, and any other text
        /// must parse exactly.
        /// </summary>
        private static EmitidaPorTercerosType EmitidaPorTercerosType_Map(string value)
        {
            EmitidaPorTercerosType retVal = EmitidaPorTercerosType.N;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    retVal = (EmitidaPorTercerosType)System.Enum.Parse(typeof(EmitidaPorTercerosType), value);
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo EmitidaPorTercerosType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        #endregion EmitidaPorTercerosType

        #region Cabecera

        /// <summary>
        /// The first statement overwrites the caller's IDVersionTBAI with the name of
        /// IDVersionTicketBaiType.Item12. So whatever version the caller set, the result is always
        /// Item12, and the source object is changed as a side effect. That cast runs before the
        /// try, so a null value or one of another type fails without the Spanish prefix.
        /// </summary>
        private static object Cabecera_Map(object value)
        {
            ((CabeceraCom)value).IDVersionTBAI = (IDVersionTicketBaiType.Item12).ToString();

            object retVal = value;
            try
            {
                // Only an object whose runtime type is exactly CabeceraCom is rebuilt. A derived
                // type would survive the cast above but would be returned unchanged.
                if (value.GetType() == typeof(CabeceraCom))
                {
                    retVal = new Cabecera()
                    {
                        IDVersionTBAI = (IDVersionTicketBaiType)System.Enum.Parse(typeof(IDVersionTicketBaiType), ((CabeceraCom)value).IDVersionTBAI)
                    };
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto string a IDVersionTBAI. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }
        #endregion Cabecera

        #region IDOtro

        /// <summary>
        /// Converts the choice item to an IDOtro when its runtime type is exactly IDOtroCom. Any
        /// other object is returned as it came, for the map to assign. A null value throws inside
        /// the try from GetType and is rethrown with the prefix.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;
            try
            {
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
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Strict parse with no default. A null throws ArgumentNullException from Enum.Parse, which
        /// is then wrapped.
        /// </summary>
        private static CountryType2 CountryType2_Map(string value)
        {
            try
            {
                return (CountryType2)System.Enum.Parse(typeof(CountryType2), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo CountryType2. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        /// <summary>
        /// Strict like CountryType2_Map. The ID string itself is copied as is by the caller.
        /// </summary>
        private static IDTypeType IDTypeType_Map(string value)
        {
            try
            {
                return (IDTypeType)System.Enum.Parse(typeof(IDTypeType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo IDTypeType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }
        #endregion IDOtro

        #region ClaveTipoFacturaType

        /// <summary>
        /// Strict parse used for the Codigo of each rectifying invoice. A null or unknown code
        /// aborts the whole mapping.
        /// </summary>
        private static ClaveTipoFacturaType ClaveTipoFacturaType_Map(string value)
        {
            try
            {
                return (ClaveTipoFacturaType)System.Enum.Parse(typeof(ClaveTipoFacturaType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo ClaveTipoFacturaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        #endregion ClaveTipoFacturaType

        #region ClaveTipoRectificativaType

        /// <summary>
        /// Strict parse for Tipo, with the same failure rule as ClaveTipoFacturaType_Map.
        /// </summary>
        private static ClaveTipoRectificativaType ClaveTipoRectificativaType_Map(string value)
        {
            try
            {
                return (ClaveTipoRectificativaType)System.Enum.Parse(typeof(ClaveTipoRectificativaType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo ClaveTipoRectificativaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        #endregion ClaveTipoRectificativaType

        #region IdOperacionesTrascendenciaTributariaType

        /// <summary>
        /// Strict parse for each IDClave entry's ClaveRegimenIvaOpTrascendencia.
        /// </summary>
        private static IdOperacionesTrascendenciaTributariaType IdOperacionesTrascendenciaTributariaType_Map(string value)
        {
            try
            {
                return (IdOperacionesTrascendenciaTributariaType)System.Enum.Parse(typeof(IdOperacionesTrascendenciaTributariaType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo IdOperacionesTrascendenciaTributariaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        #endregion IdOperacionesTrascendenciaTributariaType

        #region TipoDesgloseType

        /// <summary>
        /// Chooses the builder by exact runtime type. An object of any other type yields null
        /// rather than being passed through, unlike IDOtroCom_Map, and a null value throws from
        /// GetType.
        /// </summary>
        private static object TipoDesgloseType_Item_Map(object value)
        {
            object retVal = null;
            try
            {
                if (value.GetType() == typeof(DesgloseFacturaTypeCom))
                {
                    retVal = DesgloseFacturaType_Map((DesgloseFacturaTypeCom)value);
                }
                else if (value.GetType() == typeof(DesgloseTipoOperacionTypeCom))
                {
                    retVal = DesgloseTipoOperacionType_Map((DesgloseTipoOperacionTypeCom)value);
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto TipoDesgloseType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Builds the breakdown by hand, so the AutoMapper rules play no part below this point.
        /// Sujeta and NoSujeta are each optional, so a value with neither gives an empty
        /// DesgloseFacturaType.
        /// </summary>
        private static DesgloseFacturaType DesgloseFacturaType_Map(DesgloseFacturaTypeCom value)
        {
            System.Collections.Generic.List<DetalleNoSujeta> detallenosujeta = null;
            DesgloseFacturaType retVal = null;
            try
            {
                retVal = new DesgloseFacturaType();
                if (value.Sujeta != null)
                {
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);
                }
                if (value.NoSujeta != null)
                {
                    detallenosujeta = new System.Collections.Generic.List<DetalleNoSujeta>();
                    // Every element must be a DetalleNoSujetaCom, or the foreach cast throws. A
                    // null element becomes a null entry, and an empty source gives a zero-length
                    // array that is not later set to null.
                    foreach (DetalleNoSujetaCom data in value.NoSujeta)
                    {
                        detallenosujeta.Add(DetalleNoSujeta_Map(data));
                    }
                    retVal.NoSujeta = detallenosujeta.ToArray();
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DesgloseFacturaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            finally
            {
                // ToArray has already copied the entries, so clearing the temporary list does not
                // touch the result.
                if (detallenosujeta != null)
                {
                    detallenosujeta.Clear();
                    detallenosujeta = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null for a null input. Exenta and NoExenta are filled independently, and each
        /// element is built by its own helper in source order.
        /// </summary>
        private static SujetaType SujetaType_Map(ISujetaTypeCom_V1_0 value)
        {
            System.Collections.Generic.List<DetalleExentaType> detalleexenta = null;
            System.Collections.Generic.List<DetalleNoExentaType> detallenoexenta = null;
            SujetaType retVal = null;
            try
            {
                if (value != null)
                {
                    retVal = new SujetaType();
                    if (value.Exenta != null)
                    {
                        detalleexenta = new System.Collections.Generic.List<DetalleExentaType>();
                        // Elements must be DetalleExentaTypeCom instances for the foreach cast to
                        // succeed.
                        foreach (DetalleExentaTypeCom data in value.Exenta)
                        {
                            detalleexenta.Add(DetalleExentaType_Map(data));
                        }
                        retVal.Exenta = detalleexenta.ToArray();
                    }
                    if (value.NoExenta != null)
                    {
                        detallenoexenta = new System.Collections.Generic.List<DetalleNoExentaType>();
                        foreach (DetalleNoExentaTypeCom data in value.NoExenta)
                        {
                            detallenoexenta.Add(DetalleNoExentaType_Map(data));
                        }
                        retVal.NoExenta = detallenoexenta.ToArray();
                    }
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto SujetaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            finally
            {
                if (detalleexenta != null)
                {
                    detalleexenta.Clear();
                    detalleexenta = null;
                }
                if (detallenoexenta != null)
                {
                    detallenoexenta.Clear();
                    detallenoexenta = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// A null input yields null. CausaExencion must parse exactly, while BaseImponible is
        /// copied unchanged.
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
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Strict parse with no default. An unknown or missing cause fails the mapping.
        /// </summary>
        private static CausaExencionType CausaExencionType_Map(string value)
        {
            try
            {
                return (CausaExencionType)System.Enum.Parse(typeof(CausaExencionType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo CausaExencionType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        /// <summary>
        /// Fills in a default TipoNoExenta before parsing, then copies the DesgloseIVA lines one by
        /// one.
        /// </summary>
        private static DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaTypeCom_V1_0 value)
        {
            System.Collections.Generic.List<DetalleIVAType> detalleiva = null;
            DetalleNoExentaType retVal = null;
            try
            {
                if (value != null)
                {
                    // Obligatorio campo de salida
                    if (value.TipoNoExenta == null || value.TipoNoExenta == "")
                    {
                        // The default is written into the caller's object, so the source model
                        // also shows "S1" after mapping. Without it, the strict parse below would
                        // throw on an empty value.
                        value.TipoNoExenta = "S1";
                    }

                    retVal = new DetalleNoExentaType()
                    {
                        TipoNoExenta = TipoOperacionSujetaNoExentaType_Map(value.TipoNoExenta)
                    };
                    // When DesgloseIVA is null it stays null, and an empty source gives a
                    // zero-length array.
                    if (value.DesgloseIVA != null)
                    {
                        detalleiva = new System.Collections.Generic.List<DetalleIVAType>();
                        foreach (DetalleIVATypeCom data in value.DesgloseIVA)
                        {
                            detalleiva.Add(DetalleIVAType_Map(data));
                        }
                        retVal.DesgloseIVA = detalleiva.ToArray();
                    }
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            finally
            {
                if (detalleiva != null)
                {
                    detalleiva.Clear();
                    detalleiva = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Strict parse. It is only reached after the "S1" default above, so it never sees an empty
        /// string from that caller.
        /// </summary>
        private static TipoOperacionSujetaNoExentaType TipoOperacionSujetaNoExentaType_Map(string value)
        {
            try
            {
                return (TipoOperacionSujetaNoExentaType)System.Enum.Parse(typeof(TipoOperacionSujetaNoExentaType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo TipoOperacionSujetaNoExentaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        /// <summary>
        /// Amounts and rates are copied as is. The SiNoType field falls back to N for a null or
        /// empty string even when its Specified flag is false, so only a non-empty unknown text
        /// fails.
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
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DetalleIVAType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// A null input yields null. Causa must parse exactly, while Importe is copied.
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
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DetalleNoSujeta. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Strict parse for each NoSujeta entry's Causa.
        /// </summary>
        private static CausaNoSujetaType CausaNoSujetaType_Map(string value)
        {
            try
            {
                return (CausaNoSujetaType)System.Enum.Parse(typeof(CausaNoSujetaType), value);
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un tipo CausaNoSujetaType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
        }

        /// <summary>
        /// Both parts are optional. When neither is set, the result is an empty
        /// DesgloseTipoOperacionType rather than null.
        /// </summary>
        private static DesgloseTipoOperacionType DesgloseTipoOperacionType_Map(DesgloseTipoOperacionTypeCom value)
        {
            DesgloseTipoOperacionType retVal = null;
            try
            {
                retVal = new DesgloseTipoOperacionType();
                if (value.PrestacionServicios != null)
                {
                    retVal.PrestacionServicios = PrestacionServicios_Map(value.PrestacionServicios);
                }
                if (value.Entrega != null)
                {
                    retVal.Entrega = Entrega_Map(value.Entrega);
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto DesgloseTipoOperacionType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            return retVal;
        }

        /// <summary>
        /// Same structure as DesgloseFacturaType_Map: Sujeta goes through SujetaType_Map and each
        /// NoSujeta element through DetalleNoSujeta_Map. A null value fails at the first member
        /// access and is wrapped.
        /// </summary>
        private static PrestacionServicios PrestacionServicios_Map(IPrestacionServiciosCom_V1_0 value)
        {
            System.Collections.Generic.List<DetalleNoSujeta> detallenosujeta = null;
            PrestacionServicios retVal = null;
            try
            {
                retVal = new PrestacionServicios();
                if (value.Sujeta != null)
                {
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);
                }
                if (value.NoSujeta != null)
                {
                    detallenosujeta = new System.Collections.Generic.List<DetalleNoSujeta>();
                    foreach (DetalleNoSujetaCom data in value.NoSujeta)
                    {
                        detallenosujeta.Add(DetalleNoSujeta_Map(data));
                    }
                    retVal.NoSujeta = detallenosujeta.ToArray();
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto PrestacionServicios. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            finally
            {
                if (detallenosujeta != null)
                {
                    detallenosujeta.Clear();
                    detallenosujeta = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Mirrors PrestacionServicios_Map for deliveries, with the same null, empty-array and cast
        /// rules.
        /// </summary>
        private static Entrega Entrega_Map(IEntregaCom_V1_0 value)
        {
            System.Collections.Generic.List<DetalleNoSujeta> detallenosujeta = null;
            Entrega retVal = null;
            try
            {
                retVal = new Entrega();
                if (value.Sujeta != null)
                {
                    retVal.Sujeta = SujetaType_Map(value.Sujeta);
                }
                if (value.NoSujeta != null)
                {
                    detallenosujeta = new System.Collections.Generic.List<DetalleNoSujeta>();
                    foreach (DetalleNoSujetaCom data in value.NoSujeta)
                    {
                        detallenosujeta.Add(DetalleNoSujeta_Map(data));
                    }
                    retVal.NoSujeta = detallenosujeta.ToArray();
                }
            }
            catch (System.Exception ex)
            {
                var error = "Error al mapear un objeto Entrega. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new System.Exception(error);
            }
            finally
            {
                if (detallenosujeta != null)
                {
                    detallenosujeta.Clear();
                    detallenosujeta = null;
                }
            }
            return retVal;
        }

        #endregion TipoDesgloseType

        #endregion Metodos Privados   ************************************************************************************************************
    }
}
