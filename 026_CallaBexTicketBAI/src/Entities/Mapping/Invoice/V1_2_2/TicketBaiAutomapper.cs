/*
 * Converts an invoice from the communication-model interfaces (ITicketBaiCom_V1_0 and its parts)
 * into the XSD-generated V1_2_2 TicketBai classes. EntitiesAutoMapping first calls
 * InitializeAutomapper, which builds a fresh AutoMapper configuration into the static _mapper on
 * every call. It then runs the map and turns some empty arrays into null. Members that AutoMapper
 * cannot match by name are routed through private helpers: they parse strings into generated enums
 * and convert polymorphic Item members. Setup failures are reported through MsgError with code
 * 2001 and mapping failures with code 2002; the helpers trace their own errors and rethrow them
 * with a Spanish prefix.
 */
#region Using Directives
using AutoMapper;
using System;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using System.Collections.Generic;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Tools;
using CallaBex.TicketBAI.Entities.ComModel.Invoice;
#endregion

namespace CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_2_2 {

    public static class TicketBaiAutomapper {

        /// <summary>
        /// Holds the last error text, prefixed with a numeric code and " | ". It is reset to null
        /// at the start of each initialization. Like _mapper, it is static, so all callers share
        /// it.
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Replaced by a newly built mapper on each conversion; EntitiesAutoMapping reads it right
        /// after InitializeAutomapper has assigned it.
        /// </summary>
        private static IMapper _mapper;
        public static string MsgError { get { return _msgError; } }

        #region AUTOMAPPING
        
        /// <summary>
        /// Returns null in three cases: when comEntity is null, when initialization fails (MsgError
        /// then holds the 2001 text), or when mapping throws (MsgError then holds the 2002 text). A
        /// null argument skips initialization, so MsgError is not cleared and still shows whatever
        /// an earlier call left there.
        /// </summary>
        public static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.TicketBai EntitiesAutoMapping(ITicketBaiCom_V1_0 comEntity) {
			TicketBai result = null;
			try {
                // The && short-circuits, so the mapper is only built for a non-null entity, and
                // mapping only runs if building it succeeded.
                if (comEntity != null && InitializeAutomapper()) {
					result = _mapper.Map<ITicketBaiCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.TicketBai>(comEntity);
					
					// AUTOMAPPER NO INICIALIZA LOS ELEMENTOS NILLABLE => MAPEO MANUAL
					if (result != null && result.Sujetos != null && result.Sujetos.Destinatarios != null && result.Sujetos.Destinatarios.Length == 0) {
                        // An empty Destinatarios array is set to null, so the result holds null
                        // rather than a zero-length array for a list with no entries.
                        result.Sujetos.Destinatarios = null;
                    }
					// Same rule for the list of rectified or substituted invoices; each null check
					// along the path just skips the step when an outer level is missing.
					if (result != null && result.Factura != null && result.Factura.CabeceraFactura != null && result.Factura.CabeceraFactura.FacturasRectificadasSustituidas != null && result.Factura.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0) {
                        result.Factura.CabeceraFactura.FacturasRectificadasSustituidas = null;
                    }
					// Same rule for the invoice detail lines.
					if (result != null && result.Factura != null && result.Factura.DatosFactura != null && result.Factura.DatosFactura.DetallesFactura != null && result.Factura.DatosFactura.DetallesFactura.Length == 0) {
                        result.Factura.DatosFactura.DetallesFactura = null;
                    }
                }
			} catch (Exception ex) {
                // Keeps only the text after the "Property:" marker. IndexOf finds where the marker
                // starts, and adding 11 skips its nine characters plus the two that follow. For
                // example, if the marker starts at index 20, the kept text starts at index 31.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
			}
			return result;
		}

		//Mappings for TicketBAI Custom Converters
		private static bool InitializeAutomapper() {
			// Stays false unless the configuration action runs to its end.
			bool retVal = false;
            // Cleared first, so a successful call leaves MsgError null.
            _msgError = null;
			try {
				// The maps are built again on every conversion into a mapper of this class, not into
				// the global static Mapper that the other mappers use.
				_mapper = new MapperConfiguration(cfg => {
                    // *** AUTOMAPPING ***
                    cfg.CreateMap<ITicketBaiCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.TicketBai>()
						.MaxDepth(32)
						.ForMember(dest => dest.Cabecera, act => act.MapFrom((scr, dest) => { return Cabecera_Map(scr.Cabecera); }));
                    
                    // The two flag strings become enums through helpers that turn a null or empty
                    // string into N instead of failing.
                    cfg.CreateMap<ISujetosCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.Sujetos>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.VariosDestinatarios, act => act.MapFrom((scr, dest) => { return SiNoType_Map(scr.VariosDestinatarios); }))
                        .ForMember(dest => dest.EmitidaPorTercerosODestinatario, act => act.MapFrom((scr, dest) => { return EmitidaPorTercerosType_Map(scr.EmitidaPorTercerosODestinatario); }))
                    ;
                    
                    // No custom members, so properties are copied by matching names. The same
                    // holds for every map below that has only MaxDepth, which caps how deep
                    // AutoMapper will nest objects of that pair.
                    cfg.CreateMap<IEmisorCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.Emisor>()
						.MaxDepth(32);

					// Item is an object member: IDOtroCom_Map converts an IDOtroCom instance, and
					// a value of any other type is passed through unchanged.
					cfg.CreateMap<IIDDestinatarioCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDDestinatario>()
						.MaxDepth(32)
						.ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => { return IDOtroCom_Map(scr.Item); }));

					// Nested members such as the header and data parts are mapped by AutoMapper
					// through the other type pairs registered in this same configuration.
					cfg.CreateMap<IFacturaCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.Factura>()
						.MaxDepth(32);
                    
					// Both flags go through SiNoType_Map, so a missing value becomes N.
					cfg.CreateMap<ICabeceraFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CabeceraFacturaType>()
						.MaxDepth(32)
						.ForMember(dest => dest.FacturaSimplificada, act => act.MapFrom((scr, dest) => { return SiNoType_Map(scr.FacturaSimplificada); }))
						.ForMember(dest => dest.FacturaEmitidaSustitucionSimplificada, act => act.MapFrom((scr, dest) => { return SiNoType_Map(scr.FacturaEmitidaSustitucionSimplificada); }));

					// Codigo and Tipo have no default. Enum.Parse throws on a null or empty
					// string, and the helper rethrows that as its own traced error.
					cfg.CreateMap<IFacturaRectificativaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.FacturaRectificativaType>()
						.MaxDepth(32)
						.ForMember(dest => dest.Codigo, act => act.MapFrom((scr, dest) => { return ClaveTipoFacturaType_Map(scr.Codigo); }))
						.ForMember(dest => dest.Tipo, act => act.MapFrom((scr, dest) => { return ClaveTipoRectificativaType_Map(scr.Tipo); }));

					cfg.CreateMap<IImporteRectificacionSustitutivaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ImporteRectificacionSustitutivaType>()
						.MaxDepth(32);

					cfg.CreateMap<IIDFacturaRectificadaSustituidaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDFacturaRectificadaSustituidaType>()
						.MaxDepth(32);

					cfg.CreateMap<IDatosFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.DatosFacturaType>()
						.MaxDepth(32);

					cfg.CreateMap<IIDDetalleFacturaTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDDetalleFacturaType>()
						.MaxDepth(32);

					// The regime key string must name a member of the enum or be a number;
					// anything else throws.
					cfg.CreateMap<IIDClaveTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDClaveType>()
						.MaxDepth(32)
						.ForMember(dest => dest.ClaveRegimenIvaOpTrascendencia, act => act.MapFrom((scr, dest) => { return IdOperacionesTrascendenciaTributariaType_Map(scr.ClaveRegimenIvaOpTrascendencia); }));

					// Item holds one of two breakdown shapes; TipoDesgloseType_Item_Map picks the
					// conversion by the exact runtime type.
					cfg.CreateMap<ITipoDesgloseTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.TipoDesgloseType>()
						.MaxDepth(32)
						.ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => { return TipoDesgloseType_Item_Map(scr.Item); }));

					cfg.CreateMap<IHuellaTBAICom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.HuellaTBAI>()
						.MaxDepth(32);

					cfg.CreateMap<IEncadenamientoFacturaAnteriorTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EncadenamientoFacturaAnteriorType>()
						.MaxDepth(32);

					cfg.CreateMap<ISoftwareFacturacionTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SoftwareFacturacionType>()
						.MaxDepth(32);

					// Uses the same Item handling as IDDestinatario.
					cfg.CreateMap<IEntidadDesarrolladoraTypeCom_V1_0, CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EntidadDesarrolladoraType>()
						.MaxDepth(32)
						.ForMember(dest => dest.Item, act => act.MapFrom((scr, dest) => { return IDOtroCom_Map(scr.Item); }));

                    // This assignment sits inside the configuration action, so it only runs once
                    // every CreateMap call above has completed without throwing.
                    retVal = true;
				}).CreateMapper();
            } catch (Exception ex) {
                // Unlike the 2002 case, the full exception message is kept here. The false return
                // stops EntitiesAutoMapping from mapping.
                _msgError = "2001 | Exception: " + ex.Message;
            }
			return retVal;
		}

		/// <summary>
		/// A null or empty input yields N. Any other text goes to Enum.Parse, which matches member
		/// names case-sensitively and also accepts numeric strings; text that matches neither
		/// throws.
		/// </summary>
		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SiNoType SiNoType_Map(string value) {
			CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SiNoType result = CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SiNoType.N;
            try {
			    if (!String.IsNullOrEmpty(value)) {
				    result = (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SiNoType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.SiNoType), value);
			    }
		    } catch(Exception ex) {
                string error = "Error al mapear un tipo SiNoType. " + ex.Message;
			    TraceUtils.TraceError(error);
			    // The new exception carries the original only as message text, not as an inner
			    // exception.
			    throw new Exception(error);
            }
			return result;
		}

		/// <summary>
		/// Follows the same rule as SiNoType_Map: null or empty becomes N, and other text must
		/// parse or the call throws.
		/// </summary>
		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EmitidaPorTercerosType EmitidaPorTercerosType_Map(string value) {
			CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EmitidaPorTercerosType result = CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EmitidaPorTercerosType.N;
            try {
		        if (!String.IsNullOrEmpty(value)) {
				    result = (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EmitidaPorTercerosType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.EmitidaPorTercerosType), value);
			    }
		    } catch(Exception ex) {
                string error = "Error al mapear un tipo EmitidaPorTercerosType. " + ex.Message;
			    TraceUtils.TraceError(error);
			    throw new Exception(error);
            }
            return result;
        }

        /// <summary>
        /// The version text on the source object is overwritten with "Item12" before parsing. Every
        /// result therefore carries that enum member whatever the caller set, and the caller's
        /// object is left changed.
        /// </summary>
        private static object Cabecera_Map(object value) {
			object result = value;
			((CabeceraCom)value).IDVersionTBAI = "Item12";
            try {
				// The check is an exact type match, so an instance of any other type, including a
				// subclass, is returned unchanged as the result.
				if (value.GetType() == typeof(CabeceraCom)) {
					result = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.Cabecera {
						IDVersionTBAI = (IDVersionTicketBaiType)Enum.Parse(typeof(IDVersionTicketBaiType), ((CabeceraCom)value).IDVersionTBAI)
					};
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto string a IDVersionTBAI. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
            }
			return result;
        }

        /// <summary>
        /// Only an exact IDOtroCom is rebuilt; any other value is returned unchanged. Because
        /// GetType runs inside the try, a null value surfaces as this helper's traced error.
        /// </summary>
        private static object IDOtroCom_Map(object value) {
            object result = value;
            try {
                // CodigoPaisSpecified is copied as is. Under the XmlSerializer *Specified
                // convention it decides whether CodigoPais is written out, but CodigoPais itself
                // is parsed either way and must be valid.
                if (value.GetType() == typeof(IDOtroCom)) {
					result = new CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDOtro {
						CodigoPais = CountryType2_Map(((IDOtroCom)value).CodigoPais),
						CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
						IDType = IDTypeType_Map(((IDOtroCom)value).IDType),
						ID = ((IDOtroCom)value).ID
					};
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto string o IDOtro. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
            }
			return result;
		}

		/// <summary>
		/// Has no default value: null, empty or unknown text throws. The other single-enum helpers
		/// below follow this same parse, trace and rethrow pattern.
		/// </summary>
		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CountryType2 CountryType2_Map(string value) {
            try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CountryType2)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CountryType2), value);
            } catch(Exception ex) {
                string error = "Error al mapear un tipo CountryType2. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }
		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDTypeType IDTypeType_Map(string value) {
            try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDTypeType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IDTypeType), value);
            } catch(Exception ex) {
                string error = "Error al mapear un tipo IDTypeType. " + ex.Message;
                TraceUtils.TraceError(error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Feeds the Codigo member of a rectifying invoice.
        /// </summary>
        private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoFacturaType ClaveTipoFacturaType_Map(string value) {
            try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoFacturaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoFacturaType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo ClaveTipoFacturaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}
		/// <summary>
		/// Feeds the Tipo member of a rectifying invoice.
		/// </summary>
		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoRectificativaType ClaveTipoRectificativaType_Map(string value) {
			try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoRectificativaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.ClaveTipoRectificativaType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo ClaveTipoRectificativaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}

		private static CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IdOperacionesTrascendenciaTributariaType IdOperacionesTrascendenciaTributariaType_Map(string value) {
			try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IdOperacionesTrascendenciaTributariaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.IdOperacionesTrascendenciaTributariaType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo IdOperacionesTrascendenciaTributariaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}

		/// <summary>
		/// Unlike IDOtroCom_Map, a value of any type other than the two breakdown classes yields
		/// null instead of being passed through.
		/// </summary>
		private static object TipoDesgloseType_Item_Map(object value) {
			object result = null;
            try {
                if (value.GetType() == typeof(DesgloseFacturaTypeCom)) {
					result = DesgloseFacturaType_Map((DesgloseFacturaTypeCom)value);
				} else if (value.GetType() == typeof(DesgloseTipoOperacionTypeCom)) {
					result = DesgloseTipoOperacionType_Map((DesgloseTipoOperacionTypeCom)value);
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto TipoDesgloseType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
			return result;
		}

		/// <summary>
		/// Always returns a new breakdown object; Sujeta and NoSujeta are filled only when the
		/// source has them.
		/// </summary>
		private static DesgloseFacturaType DesgloseFacturaType_Map(DesgloseFacturaTypeCom value) {
			List <DetalleNoSujeta> mapDetalleNoSujeta = null;
			DesgloseFacturaType result = null;
            try {
				result = new DesgloseFacturaType();
				if (value.Sujeta != null) {
					result.Sujeta = SujetaType_Map(value.Sujeta);
				}
				if (value.NoSujeta != null) {
					mapDetalleNoSujeta = new List<DetalleNoSujeta>();
					// Each element is cast to the concrete DetalleNoSujetaCom class, so an element
					// of another implementing type throws here. A null element maps to null and
					// stays in the array.
					foreach (DetalleNoSujetaCom item in value.NoSujeta) {
						mapDetalleNoSujeta.Add(DetalleNoSujeta_Map(item));
					}
					result.NoSujeta = mapDetalleNoSujeta.ToArray();
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DesgloseFacturaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			} finally {
				if (mapDetalleNoSujeta != null) {
					// ToArray has already copied the entries, so clearing the temporary list does
					// not empty the array stored in the result.
					mapDetalleNoSujeta.Clear();
					mapDetalleNoSujeta = null;
				}
			}  
			return result;
		}

		/// <summary>
		/// A null input returns null. Exenta and NoExenta are each converted only when present,
		/// element by element and in order.
		/// </summary>
		private static SujetaType SujetaType_Map(ISujetaTypeCom_V1_0 value) {
			List<DetalleExentaType> mapDetalleExentaType = null;
			List<DetalleNoExentaType> mapDetalleNoExentaType = null;
			SujetaType result = null;
			try {
				if (value != null) {
					result = new SujetaType();
					if (value.Exenta != null) {
						mapDetalleExentaType = new List<DetalleExentaType>();
						foreach (DetalleExentaTypeCom item in value.Exenta) {
							mapDetalleExentaType.Add(DetalleExentaType_Map(item));
						}
						result.Exenta = mapDetalleExentaType.ToArray();
					}
					if (value.NoExenta != null) {
						mapDetalleNoExentaType = new List<DetalleNoExentaType>();
						foreach (DetalleNoExentaTypeCom item in value.NoExenta) {
							mapDetalleNoExentaType.Add(DetalleNoExentaType_Map(item));
						}
						result.NoExenta = mapDetalleNoExentaType.ToArray();
					}
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto SujetaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			} finally {
				if (mapDetalleExentaType != null) {
					mapDetalleExentaType.Clear();
					mapDetalleExentaType = null;
				}
				if (mapDetalleNoExentaType != null) {
					mapDetalleNoExentaType.Clear();
					mapDetalleNoExentaType = null;
				}
			}
			return result;
		}

		/// <summary>
		/// A null input returns null. CausaExencion has no default, so a missing cause throws
		/// through CausaExencionType_Map.
		/// </summary>
		private static DetalleExentaType DetalleExentaType_Map(IDetalleExentaTypeCom_V1_0 value) {
			DetalleExentaType result = null;
			try {
				if (value != null) {
					result = new DetalleExentaType {
						CausaExencion = CausaExencionType_Map(value.CausaExencion),
						BaseImponible = value.BaseImponible
					};
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
			return result;
		}

		private static CausaExencionType CausaExencionType_Map(string value) {
			try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CausaExencionType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CausaExencionType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo CausaExencionType. " + ex.Message;
                TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}

		/// <summary>
		/// A null input returns null. Otherwise the operation type is resolved first, and then the
		/// VAT lines are converted.
		/// </summary>
		private static DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaTypeCom_V1_0 value) {
			List<DetalleIVAType> mapDetalleIVATypeCom = null;
			DetalleNoExentaType result = null;
			try {
				if (value != null) {
					// A null or empty type is replaced by "S1", and the replacement is written
					// back into the source object. A whitespace-only string is not caught by this
					// test and reaches the parser as is.
					if (value.TipoNoExenta == null || value.TipoNoExenta == "") {
						value.TipoNoExenta = "S1";
					}
					result = new DetalleNoExentaType {
                        TipoNoExenta = TipoOperacionSujetaNoExentaType_Map(value.TipoNoExenta)
					};
					if (value.DesgloseIVA != null) {
						mapDetalleIVATypeCom = new List<DetalleIVAType>();
						foreach (DetalleIVATypeCom item in value.DesgloseIVA) {
							mapDetalleIVATypeCom.Add(DetalleIVAType_Map(item));
						}
						result.DesgloseIVA = mapDetalleIVATypeCom.ToArray();
					}
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DetalleExentaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			} finally {
				if (mapDetalleIVATypeCom != null) {
					mapDetalleIVATypeCom.Clear();
					mapDetalleIVATypeCom = null;
				}
			}
			return result;
		}

		private static TipoOperacionSujetaNoExentaType TipoOperacionSujetaNoExentaType_Map(string value) {
			try {
                return (TipoOperacionSujetaNoExentaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.TipoOperacionSujetaNoExentaType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo TipoOperacionSujetaNoExentaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}

		/// <summary>
		/// A null input returns null. The amounts are copied directly; the recargo flag defaults to
		/// N when empty, while its Specified flag is copied from the source.
		/// </summary>
		private static DetalleIVAType DetalleIVAType_Map(IDetalleIVATypeCom_V1_0 value) {
			DetalleIVAType result = null;
			try {
				if (value != null) {
					result = new DetalleIVAType {
						BaseImponible = value.BaseImponible,
						TipoImpositivo = value.TipoImpositivo,
						CuotaImpuesto = value.CuotaImpuesto,
						TipoRecargoEquivalencia = value.TipoRecargoEquivalencia,
						CuotaRecargoEquivalencia = value.CuotaRecargoEquivalencia,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = SiNoType_Map(value.OperacionEnRecargoDeEquivalenciaORegimenSimplificado),
						OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = value.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified
					};
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DetalleIVAType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
			return result;
		}

		/// <summary>
		/// A null input returns null. The cause must parse into CausaNoSujetaType, and the amount
		/// is copied as is.
		/// </summary>
		private static DetalleNoSujeta DetalleNoSujeta_Map(IDetalleNoSujetaCom_V1_0 value) {
			DetalleNoSujeta result = null;
            try {
				if (value != null) {
					result = new DetalleNoSujeta {
						Causa =CausaNoSujetaType_Map(value.Causa),
						Importe = value.Importe
					};
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DetalleNoSujeta. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
			return result;
		}

		private static CausaNoSujetaType CausaNoSujetaType_Map(string value) {
			try {
                return (CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CausaNoSujetaType)Enum.Parse(typeof(CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2.CausaNoSujetaType), value);
			} catch (Exception ex) {
                string error = "Error al mapear un tipo CausaNoSujetaType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			}
		}

		/// <summary>
		/// Always returns a new object; the services part and the delivery part are each converted
		/// only when present.
		/// </summary>
		private static DesgloseTipoOperacionType DesgloseTipoOperacionType_Map(DesgloseTipoOperacionTypeCom value) {
			DesgloseTipoOperacionType result = null;
            try {
				result = new DesgloseTipoOperacionType();
				if (value.PrestacionServicios != null) {
					result.PrestacionServicios = PrestacionServicios_Map(value.PrestacionServicios);
				}
				if (value.Entrega != null) {
					result.Entrega = Entrega_Map(value.Entrega);
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto DesgloseTipoOperacionType. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
            }
			return result;
		}

		/// <summary>
		/// Has the same shape as DesgloseFacturaType_Map: an optional Sujeta part plus an optional
		/// NoSujeta list copied into an array.
		/// </summary>
		private static PrestacionServicios PrestacionServicios_Map(IPrestacionServiciosCom_V1_0 value) {
			List<DetalleNoSujeta> mapDetalleNoSujetaData = null;
			PrestacionServicios result = null;
            try {
				result = new PrestacionServicios();
				if (value.Sujeta != null) {
					result.Sujeta = SujetaType_Map(value.Sujeta);
				}
				if (value.NoSujeta != null) {
					mapDetalleNoSujetaData = new List<DetalleNoSujeta>();
					foreach (DetalleNoSujetaCom item in value.NoSujeta) {
						mapDetalleNoSujetaData.Add(DetalleNoSujeta_Map(item));
					}
					result.NoSujeta = mapDetalleNoSujetaData.ToArray();
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto PrestacionServicios. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			} finally {
				if (mapDetalleNoSujetaData != null) {
					mapDetalleNoSujetaData.Clear();
					mapDetalleNoSujetaData = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Mirrors PrestacionServicios_Map for the delivery part, including the cast of each
		/// NoSujeta element to DetalleNoSujetaCom.
		/// </summary>
		private static Entrega Entrega_Map(IEntregaCom_V1_0 value) {
			List<DetalleNoSujeta> mapDetalleNoSujetaData = null;
			Entrega result = null;
            try {
				result = new Entrega();
				if (value.Sujeta != null) {
					result.Sujeta = SujetaType_Map(value.Sujeta);
				}
				if (value.NoSujeta != null) {
					mapDetalleNoSujetaData = new List<DetalleNoSujeta>();
					foreach (DetalleNoSujetaCom item in value.NoSujeta) {
						mapDetalleNoSujetaData.Add(DetalleNoSujeta_Map(item));
					}
					result.NoSujeta = mapDetalleNoSujetaData.ToArray();
				}
			} catch(Exception ex) {
                string error = "Error al mapear un objeto Entrega. " + ex.Message;
				TraceUtils.TraceError(error);
				throw new Exception(error);
			} finally {
				if (mapDetalleNoSujetaData != null) {
					mapDetalleNoSujetaData.Clear();
					mapDetalleNoSujetaData = null;
				}
			}
			return result;
		}

		#endregion
	}
}
