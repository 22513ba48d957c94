/*
 * Converts an ICriterioCajaCriterioCobrosYPagos_PagosCom object into the matching request type. It
 * uses a MapperConfiguration and IMapper built on each call to EntitiesAutoMapping and kept in the
 * static _mapper field. Three maps are registered: the top-level request,
 * OperacionOriginalPagoType and DocumentoPersonaType. The last two fill their Item members through
 * hand-written helpers that choose the target class by exact runtime type. Nested helpers rebuild
 * identity documents by hand rather than through AutoMapper. Helper failures are logged and
 * rethrown, and EntitiesAutoMapping catches them into MsgError.
 */
using CallaBex.Batuz.Tools;
using System;


namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_0
{
	public static class CriterioCajaCriterioCobrosYPagos_PagosAutomapper
    {
        #region Privates
        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // The maps are kept in a private configuration so the global one is left
                // untouched. All three maps below must be registered before Map runs.
                AutoMapper.MapperConfiguration config = new AutoMapper.MapperConfiguration(cfg =>
                {
                    // For DocumentoPersonaType, Item goes through IDOtroCom_Map, so only an exact
                    // IDOtroCom becomes an IDOtroType and any other item is copied as is.
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom,
                                  Entities.XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType>().MaxDepth(32)
                                  .ForMember(dest => dest.Item, act => 
                                  act.MapFrom(scr => IDOtroCom_Map(((Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom)scr).Item)));

                    // OperacionOriginalPagoType.Item is filled by
                    // OperacionOriginalPagoType_Item_Map, which picks PagoConFacturaType or
                    // PagoSinFacturaType.
                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.IOperacionOriginalPagoCom,
                       Entities.XSDGenerated._140.Invoice.V1_0_0.OperacionOriginalPagoType>().MaxDepth(32)
                   .ForMember(dest => dest.Item, act => act.MapFrom(
                       scr => OperacionOriginalPagoType_Item_Map(((Interfaces140.Entities.ComModel.Invoice.IOperacionOriginalPagoCom)scr).Item)
                                      ));

                    cfg.CreateMap<Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom,
                    Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosPagosAltaModifPeticion>().MaxDepth(32);

                            // The configuration constructor runs this callback before it returns,
                            // so the flag is set only after all three CreateMap calls have
                            // succeeded.
                            retVal = true;
                });
                // The new mapper replaces the one held in _mapper on every call, and
                // EntitiesAutoMapping reads it right after this method returns true.
                _mapper = config.CreateMapper();
            }
            catch (System.Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// The branches test exact types from two namespaces: PagoConFacturaCom from Invoice and
        /// PagoSinFacturaCom from Common. Any other type, including subclasses, gives null. A null
        /// item throws on GetType, and that exception is logged and rethrown.
        /// </summary>
        private static object OperacionOriginalPagoType_Item_Map(object value)
        {
            object retVal = null;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Invoice.PagoConFacturaCom))
                {
                    retVal = PagoConFacturaType_Map((Entities.ComModel._140.Invoice.PagoConFacturaCom)value);
                }
                else if (value.GetType() == typeof(Entities.ComModel._140.Common.PagoSinFacturaCom))
                {
                    retVal = PagoSinFacturaComType_Map((Entities.ComModel._140.Common.PagoSinFacturaCom)value);
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto OperacionOriginalCobroType. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }

        /// <summary>
        /// Copies the invoice identity, concept and ConceptoSpecified into a new
        /// PagoConFacturaType. ConceptoSpecified tells XmlSerializer whether to write Concepto. The
        /// issuer goes through EmisorFacturaRecibida_Map and is then cast to DocumentoPersonaType.
        /// If the issuer is not exactly a DocumentoPersonaCom, the helper returns it unchanged and
        /// the cast throws.
        /// </summary>
        private static object PagoConFacturaType_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Invoice.PagoConFacturaCom))
                {
                    // The Concepto cast keeps the numeric value, so source value 1 becomes the
                    // ConceptoEnum member with value 1.
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.PagoConFacturaType
                    {
                        SerieFactura = ((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).SerieFactura,
                        NumFactura = ((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).NumFactura,
                        FechaExpedicionFactura = ((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).FechaExpedicionFactura,
                        EmisorFacturaRecibida = (Entities.XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType)EmisorFacturaRecibida_Map(((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).EmisorFacturaRecibida),
                        Concepto = (XSDGenerated._140.Invoice.V1_0_0.ConceptoEnum)((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).Concepto,
                        ConceptoSpecified = ((Entities.ComModel._140.Invoice.PagoConFacturaCom)value).ConceptoSpecified
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o PagoConFactura. " + ex.Message;
                TraceUtils.TraceError(sLog);
                // When the issuer helper fails, its wrapped message is wrapped again here. The
                // text then starts with this prefix, followed by the helper's own prefix.
                throw new Exception(sLog);
            }

            return retVal;
        }

        /// <summary>
        /// Builds DocumentoPersonaType by hand because this helper runs inside another helper's
        /// object initializer, outside AutoMapper. The name is copied as is, and Item goes through
        /// IDOtroCom_Map. A null issuer throws on GetType.
        /// </summary>
        private static object EmisorFacturaRecibida_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.DocumentoPersonaCom))
                {
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.DocumentoPersonaType
                    {
                        ApellidosNombreRazonSocial = ((Entities.ComModel._140.Common.DocumentoPersonaCom)value).ApellidosNombreRazonSocial,
                        Item = IDOtroCom_Map(((Entities.ComModel._140.Common.DocumentoPersonaCom)value).Item)
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o PagoConFactura. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }

        /// <summary>
        /// Builds a PagoSinFacturaType from date, concept and line. Concepto is cast by numeric
        /// value. Any other input type passes through unchanged.
        /// </summary>
        private static object PagoSinFacturaComType_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.PagoSinFacturaCom))
                {
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.PagoSinFacturaType
                    {
                        FechaOperacion = ((Entities.ComModel._140.Common.PagoSinFacturaCom)value).FechaOperacion,
                        Concepto = (XSDGenerated._140.Invoice.V1_0_0.ConceptoEnum)((Entities.ComModel._140.Common.PagoSinFacturaCom)value).Concepto,
                        Linea= ((Entities.ComModel._140.Common.PagoSinFacturaCom)value).Linea
                    };
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o PagoSinFactura. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }

        /// <summary>
        /// Converts an exact IDOtroCom into an IDOtroType. CodigoPais is cast to CountryType and
        /// IDType to TipoDocumentoIdentificativoEnum, both by numeric value. CodigoPaisSpecified is
        /// copied so the country is written only when set.
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;

            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    retVal = new Entities.XSDGenerated._140.Invoice.V1_0_0.IDOtroType
                    {
                        CodigoPais = (XSDGenerated._140.Invoice.V1_0_0.CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (XSDGenerated._140.Invoice.V1_0_0.TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
                else
                {
                    // Any other item is returned as it came. This gives the same value that retVal
                    // already held.
                    retVal = value;
                }
            }
            catch (Exception ex)
            {
                string sLog = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(sLog);
                throw new Exception(sLog);
            }

            return retVal;
        }
        #endregion

        #region Entities AutoMapping
        public static Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosPagosAltaModifPeticion
            EntitiesAutoMapping(
            Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom comEntity)
        {
            Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosPagosAltaModifPeticion retVal = null;

            try
            {
                if (comEntity != null)
                {
                    if (InitializeAutomapper())
                    {
                        // Reads the mapper that InitializeAutomapper has just stored. It does not
                        // use the static Mapper, which other classes reset.
                        retVal = _mapper.Map<Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom,
                                                       Entities.XSDGenerated._140.Invoice.V1_0_0.LROEPF140CriterioCajaCriterioCobrosYPagosPagosAltaModifPeticion>(comEntity);
                        retVal.Cabecera.Modelo = XSDGenerated._140.Invoice.V1_0_0.Modelo140Enum.Item140;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message is cut to start 11 characters after the start of "Property:". A
                // marker at index 25 keeps the text from index 36.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return retVal;
        }
        #endregion

        #region Privates Class Attr
        public static string MsgError
        {
            get { return _msgError; }
        }
        private static string _msgError;
        /// <summary>
        /// Set by InitializeAutomapper and replaced on each call. It is null until the first
        /// successful initialization.
        /// </summary>
        private static AutoMapper.IMapper _mapper;
		#endregion
    }
}
