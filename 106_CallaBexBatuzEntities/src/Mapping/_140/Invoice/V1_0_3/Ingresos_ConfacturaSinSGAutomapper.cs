/*
 * Converts an IIngresos_ConfacturaSinSGCom object into an
 * LROEPF140IngresosConFacturaSinSGAltaModifPeticion request. EntitiesAutoMapping reconfigures
 * AutoMapper's static Mapper through InitializeAutomapper, maps the input, forces the header model
 * to Item140 and turns empty arrays under each Ingresos entry into null. Two members are built by
 * hand during the Mapper.Map call. A document's Item goes to IDOtroCom_Map, and a breakdown's Item
 * goes to TipoDesgloseType_Item_Map, which walks the DesgloseFactura and DesgloseOperacion tree
 * down to the VAT lines. The helpers trace and rethrow errors with a prefixed message, and the
 * outer methods report them via MsgError and a null result.
 */
using AutoMapper;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Entities.XSDGenerated._140.Invoice.V1_0_3;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;
using System;

namespace CallaBex.Batuz.Entities.Mapping._140.Invoice.V1_0_3
{
    public static class Ingresos_ConfacturaSinSGAutomapper
    {
        /// <summary>
        /// Static and shared by every call. Only the catch blocks write it, so it keeps the last
        /// failure even after later successes.
        /// </summary>
        private static String _msgError;
        public static String MsgError { get { return _msgError; } }

        public static LROEPF140IngresosConFacturaSinSGAltaModifPeticion EntitiesAutoMapping(IIngresos_ConfacturaSinSGCom comEntity )
        {
            LROEPF140IngresosConFacturaSinSGAltaModifPeticion entity = null;
            try
            {               
                // A false from InitializeAutomapper skips mapping, which leaves entity null and
                // MsgError carrying a 2001 message.
                if (comEntity != null && InitializeAutomapper())
                {
                    entity = Mapper.Map<IIngresos_ConfacturaSinSGCom, LROEPF140IngresosConFacturaSinSGAltaModifPeticion>(comEntity);
                    entity.Cabecera.Modelo = Modelo140Enum.Item140;

                    // For each income entry, a zero-length FacturasRectificadasSustituidas,
                    // Destinatarios or Renta array is replaced with null. Other values are left as
                    // mapped.
                    foreach (IngresoSinSGType ingresoSinSG in entity.Ingresos)
                    {
                        if (ingresoSinSG.Factura.CabeceraFactura != null && ingresoSinSG.Factura.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                            ingresoSinSG.Factura.CabeceraFactura.FacturasRectificadasSustituidas = null;

                        if (ingresoSinSG.Factura.Destinatarios != null && ingresoSinSG.Factura.Destinatarios.Length == 0)
                            ingresoSinSG.Factura.Destinatarios = null;

                        if (ingresoSinSG.Renta != null && ingresoSinSG.Renta.Length == 0)
                            ingresoSinSG.Renta = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Keeps only the text from two characters past the nine-character "Property:"
                // label. When the label is missing, IndexOf returns -1 and the kept text starts at
                // index 10.
                _msgError = "2002 | Exception: " + e.Message.Substring(e.Message.IndexOf(@"Property:") + 11);
            }
            return entity;
        }

        private static Boolean InitializeAutomapper()
        {
            Boolean retVal = false;

            try
            {
                // Mapper is process-wide, so resetting it here discards any configuration left by
                // another mapper class. The maps below are then the only ones in force for this
                // call.
                Mapper.Reset();

                Mapper.Initialize(cfg =>
                {     
                    cfg.CreateMap<IDocumentoPersonaCodigoPostalCom, DocumentoPersonaCodigoPostalType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => IDOtroCom_Map(scr.Item)));      
                    
                    // TipoDesgloseType.Item is produced by TipoDesgloseType_Item_Map from the
                    // runtime type of the source Item. All other members follow AutoMapper's
                    // default matching.
                    cfg.CreateMap<ITipoDesgloseCom, TipoDesgloseType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom( scr => TipoDesgloseType_Item_Map(scr.Item)));

                    cfg.CreateMap<IIngresos_ConfacturaSinSGCom, LROEPF140IngresosConFacturaSinSGAltaModifPeticion>()
                       .MaxDepth(32);

                    // Reached only when every CreateMap call has returned, so true means the
                    // configuration finished.
                    retVal = true;
                });
            }
            catch (Exception e)
            {
                _msgError = "2001 | Exception: " + e.Message;
            }
            return retVal;
        }

         // Item 
        private static Object TipoDesgloseType_Item_Map(Object value )
        {
            // Dispatches on the exact runtime type. DesgloseFacturaCom goes to
            // DesgloseFacturaType_Map and DesgloseOperacionCom goes to DesgloseOperacionType_Map.
            // Any other type, subclasses included, leaves the result null.
            Object retVal = null;

            try
            {
                if (value.GetType() == typeof(DesgloseFacturaCom))
                {
                    retVal = DesgloseFacturaType_Map((DesgloseFacturaCom)value);
                }
                else if (value.GetType() == typeof(DesgloseOperacionCom))
                {
                    retVal = DesgloseOperacionType_Map((DesgloseOperacionCom)value);
                }     
            }
            catch (Exception e)
            {
                string msgError = "Error al mapear un objeto TipoDesgloseType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }

        /// <summary>
        /// Builds the operation breakdown by reusing DesgloseFacturaType_Map for the services and
        /// delivery parts. Each part is cast to DesgloseFacturaCom, so an object of any other type
        /// throws InvalidCastException, which is traced and rethrown here.
        /// </summary>
        private static DesgloseOperacionType DesgloseOperacionType_Map(DesgloseOperacionCom value)
        {            
            DesgloseOperacionType retVal = null;
            try
            {
                // A null input returns null, and a null part is left unset on the result.
                if (value != null)
                {
                    retVal = new DesgloseOperacionType();
                    if (value.PrestacionServicios != null) retVal.PrestacionServicios = DesgloseFacturaType_Map((DesgloseFacturaCom)value.PrestacionServicios);
                    if (value.Entrega != null) retVal.Entrega = DesgloseFacturaType_Map((DesgloseFacturaCom)value.Entrega);
                }
            }
            catch (Exception e)
            {
                string msgError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }

        /// <summary>
        /// Has no null check of its own. Both callers pass a non-null value, because one checks the
        /// type first and the other checks each part for null.
        /// </summary>
        private static DesgloseFacturaType DesgloseFacturaType_Map(DesgloseFacturaCom value)
        {
            System.Collections.Generic.List<DetalleNoSujetaType> DetalleNoSujetaTypeLst = null;
            DesgloseFacturaType retVal = null;

            try
            {
                retVal = new DesgloseFacturaType();                
                if (value.Sujeta != null) retVal.Sujeta = SujetaType_Map(value.Sujeta);

                if (value.NoSujeta != null)
                {
                    DetalleNoSujetaTypeLst = new System.Collections.Generic.List<DetalleNoSujetaType>();
                    // The foreach casts each element to DetalleNoSujetaCom and converts it in
                    // order; a null element becomes a null entry in the array.
                    foreach (DetalleNoSujetaCom NoSujeta in value.NoSujeta) { DetalleNoSujetaTypeLst.Add(DetalleNoSujeta_Map(NoSujeta)); }
                    retVal.NoSujeta = DetalleNoSujetaTypeLst.ToArray();
                }
            }
            catch (Exception e)
            {
                string msgError = "Error al mapear un objeto DesgloseFacturaType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            finally
            {
                // ToArray has already copied the items, so clearing the temporary list does not
                // affect retVal.NoSujeta. This also runs while an error is being rethrown.
                if (DetalleNoSujetaTypeLst != null) { DetalleNoSujetaTypeLst.Clear(); DetalleNoSujetaTypeLst = null; }
            }
            return retVal;
        }

        /// <summary>
        /// Exenta and NoExenta are converted independently. A null source list leaves the matching
        /// field null, while an empty one gives an empty array.
        /// </summary>
        private static SujetaType SujetaType_Map(ISujetaCom value)
        {
            System.Collections.Generic.List<DetalleExentaType> DetalleExentaTypeLst = null;
            System.Collections.Generic.List<DetalleNoExentaType> DetalleNoExentaTypeLst = null;
            SujetaType retVal = null;

             try
            {
                if (value != null)
                {
                    retVal = new SujetaType(); 
                    if (value.Exenta != null)
                    {
                        DetalleExentaTypeLst = new System.Collections.Generic.List<DetalleExentaType>();
                        foreach (DetalleExentaCom Exento in value.Exenta) { DetalleExentaTypeLst.Add(DetalleExentaType_Map(Exento)); }
                        retVal.Exenta = DetalleExentaTypeLst.ToArray();
                    }

                    if (value.NoExenta != null)
                    {
                        DetalleNoExentaTypeLst = new System.Collections.Generic.List<DetalleNoExentaType>();
                        foreach (DetalleNoExentaCom NoExento in value.NoExenta) { DetalleNoExentaTypeLst.Add(DetalleNoExentaType_Map(NoExento)); }
                        retVal.NoExenta = DetalleNoExentaTypeLst.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                String msgError = "Error al mapear un objeto SujetaType. " + e.Message;
                TraceUtils.TraceError(msgError);
                // Errors nest their prefixes. For example, a failure in DetalleExentaType_Map
                // under this method, itself called from DesgloseFacturaType_Map, reaches the
                // caller as "Error al mapear un objeto DesgloseFacturaType. Error al mapear un
                // objeto SujetaType. Error al mapear un objeto DetalleExentaType. " followed by
                // the original message.
                throw new Exception(msgError);
            }
            finally
            {
                if (DetalleNoExentaTypeLst != null) { DetalleNoExentaTypeLst.Clear(); DetalleNoExentaTypeLst = null; }
                if (DetalleExentaTypeLst != null) { DetalleExentaTypeLst.Clear(); DetalleExentaTypeLst = null; }
            }

            return retVal;
        }

        private static DetalleExentaType DetalleExentaType_Map(IDetalleExentaCom value)
        {
            DetalleExentaType retVal = null;

            try
            {
                 if (value != null)
                {
                    // The enum cast keeps the numeric value of CausaExencion and raises no error
                    // when that number has no named member in CausaExencionEnum.
                    retVal = new DetalleExentaType()
                    {
                        CausaExencion = (CausaExencionEnum)value.CausaExencion,
                        BaseImponible = value.BaseImponible
                    };
                }
            }
            catch (Exception e)
            {
                String msgError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }

            return retVal;
        }

        private static DetalleNoSujetaType DetalleNoSujeta_Map(IDetalleNoSujetaCom value)
        {
            DetalleNoSujetaType retVal = null;

            try
            {
                if (value != null)
                {
                    // CausaNoSujecion is also cast by number, and Importe is copied unchanged.
                    retVal = new DetalleNoSujetaType()
                    {
                        CausaNoSujecion = (CausaNoSujetaEnum)value.CausaNoSujecion,
                        Importe = value.Importe
                    };
                }
            }
            catch (Exception e)
            {
                String msgError = "Error al mapear un objeto DetalleNoSujeta. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }

            return retVal;
        }

        private static DetalleNoExentaType DetalleNoExentaType_Map(IDetalleNoExentaCom value)
        {
            System.Collections.Generic.List<ImportesDetalleIVAType> DetalleIVATypeLst = null;
            DetalleNoExentaType retVal = null;

            try
            {
                if (value != null)
                {
                    // TipoNoExenta is set first. DesgloseIVA is then filled only when the source
                    // list is not null, with one ImportesDetalleIVAType per entry.
                    retVal = new DetalleNoExentaType()
                    {
                        TipoNoExenta = (TipoOperacionSujetaNoExentaEnum)value.TipoNoExenta
                    };

                    if (value.DesgloseIVA != null)
                    {
                        DetalleIVATypeLst = new System.Collections.Generic.List<ImportesDetalleIVAType>();
                        // The declared type of the foreach variable casts each element to
                        // DetalleIVACom, so an element of another implementation throws
                        // InvalidCastException.
                        foreach (DetalleIVACom IVA in value.DesgloseIVA) { DetalleIVATypeLst.Add(DetalleIVAType_Map(IVA)); }
                        retVal.DesgloseIVA = DetalleIVATypeLst.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                String msgError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            finally
            {
                if (DetalleIVATypeLst != null) { DetalleIVATypeLst.Clear(); DetalleIVATypeLst = null; }
            }

            return retVal;
        }

        private static ImportesDetalleIVAType DetalleIVAType_Map(IDetalleIVACom value)
        {
            ImportesDetalleIVAType retVal = null;

            try
            {
                if (value != null)
                {
                    // Amounts are copied as they are. The SiNoEnum value and its Specified flag
                    // are copied as a pair, with the flag taken from the source rather than
                    // derived from the value.
                    retVal = new ImportesDetalleIVAType()
                    {
                        BaseImponible = value.BaseImponible,
                        TipoImpositivo = value.TipoImpositivo,
                        CuotaImpuesto = value.CuotaImpuesto,
                        TipoRecargoEquivalencia = value.TipoRecargoEquivalencia,
                        CuotaRecargoEquivalencia = value.CuotaRecargoEquivalencia,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = (SiNoEnum)value.OperacionEnRecargoDeEquivalenciaORegimenSimplificado,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = value.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified,
                   };
                }
            }
            catch (Exception e)
            {
                String msgError = "Error al mapear un objeto DetalleIVAType. " + e.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }        

        // IDOtro
        private static Object IDOtroCom_Map(Object value)
        {
            // Only an object whose type is exactly IDOtroCom becomes an IDOtroType, with
            // CodigoPais and IDType cast by number. Any other object is passed through unchanged
            // as the Item.
            Object retVal = value;
            try
            {
                if (value.GetType() == typeof(Entities.ComModel._140.Common.IDOtroCom))
                {
                    retVal = new IDOtroType()
                    {
                        CodigoPais = (CountryType)((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((Entities.ComModel._140.Common.IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((Entities.ComModel._140.Common.IDOtroCom)value).IDType,
                        ID = ((Entities.ComModel._140.Common.IDOtroCom)value).ID
                    };
                }
            }
            catch (Exception e)
            {
                string msgError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(msgError);
                // Traced, then rethrown as a plain Exception with the prefixed message. It ends up
                // in EntitiesAutoMapping's catch as a 2002 error.
                throw new Exception(msgError);
            }

            return retVal;
        }
    }
}
