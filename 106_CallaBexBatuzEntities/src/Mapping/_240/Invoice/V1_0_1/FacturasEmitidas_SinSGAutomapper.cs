/*
 * Builds an LROEPJ240FacturasEmitidasSinSGAltaModifPeticion request from an
 * IFacturasEmitidas_SinSGCom entity, with AutoMapper's static Mapper reset and configured on every
 * call. Two loosely typed Item members get custom resolvers. The recipient document Item goes
 * through IDOtroCom_Map. The breakdown Item goes through TipoDesgloseType_Item_Map, which builds
 * the breakdown tree by hand via DesgloseFacturaType_Map, SujetaType_Map and the detail mappers.
 * After mapping, empty arrays on each invoice are set to null. Configuration and mapping errors
 * return null with a coded MsgError, while the hand-written mappers trace their errors and rethrow
 * them wrapped in a Spanish message.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Entities.ComModel._240.Common;
using CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1;
using ComModel = CallaBex.Batuz.Entities.ComModel._240;
using CommXSD = CallaBex.Batuz.Entities.XSDGenerated._240;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.Batuz.Tools;

namespace CallaBex.Batuz.Entities.Mapping._240.Invoice.V1_0_1
{
    public static class FacturasEmitidas_SinSGAutomapper
    {
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }


        #region Methods

        public static LROEPJ240FacturasEmitidasSinSGAltaModifPeticion EntitiesAutoMapping(IFacturasEmitidas_SinSGCom comEntity)
        {
            LROEPJ240FacturasEmitidasSinSGAltaModifPeticion xml = null;
            try
            {
                // Short-circuit: a null entity returns null without configuring the mapper or
                // touching MsgError.
                if (comEntity != null && InitializeAutomapper())
                {
                    xml = AutoMapper.Mapper.Map<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom, LROEPJ240FacturasEmitidasSinSGAltaModifPeticion>(comEntity);
                        xml.Cabecera.Modelo = Modelo240Enum.Item240;
                    // AutoMapper by default maps a null source collection to an empty array, so
                    // empty arrays are turned back into null here. FacturasEmitidas, Destinatarios
                    // and the nested arrays are read without a null check, so they must be present
                    // after mapping. Only the two parent objects are null-tested.
                    foreach (var item in xml.FacturasEmitidas)
                    {
                        if (item.CabeceraFactura != null && item.CabeceraFactura.FacturasRectificadasSustituidas.Length == 0)
                            item.CabeceraFactura.FacturasRectificadasSustituidas = null;
                        if (item.Destinatarios.Length == 0)
                            item.Destinatarios = null;
                        if (item.OtraInformacionTrascendenciaTributaria != null && item.OtraInformacionTrascendenciaTributaria.Inmuebles.Length == 0)
                            item.OtraInformacionTrascendenciaTributaria.Inmuebles = null;
                    }
                }

            }

            catch (Exception exception)
            {
                // Same trimming as elsewhere: the text from 11 characters after the start of
                // "Property:", or from index 10 when the marker is absent.
                _msgError = "2002 | Exception: " + exception.Message.Substring(exception.Message.IndexOf("Property:") + 11);
            }

            return xml;
        }
        private static bool InitializeAutomapper()
        {

            bool retVal = false;
            try
            {
                // Reset discards all maps on the global Mapper, including those of other mapper
                // classes, so this configuration has to be rebuilt right before each Map call.
                AutoMapper.Mapper.Reset();
                AutoMapper.Mapper.Initialize(cfg =>
                {
                    // The document Item can hold an IDOtroCom or another value, so it is resolved
                    // by IDOtroCom_Map instead of by member name.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom, DocumentoPersonaCodigoPostalType>()
                    .MaxDepth(32)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => IDOtroCom_Map((scr as CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom).Item));
                        }
                        );

                    // The breakdown Item is built by hand in TipoDesgloseType_Item_Map instead of
                    // being mapped by AutoMapper.
                    cfg.CreateMap<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ITipoDesgloseCom, TipoDesgloseType>()
                    .MaxDepth(32)
                        .ForMember(dest => dest.Item, act =>
                        {
                            act.MapFrom(scr => TipoDesgloseType_Item_Map((scr as CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ITipoDesgloseCom).Item));
                        }
                        );


                    cfg.CreateMap<CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom, LROEPJ240FacturasEmitidasSinSGAltaModifPeticion>()
                    .MaxDepth(32);
                    // Reached only if every CreateMap call above ran without throwing.
                    retVal = true;
                });
            }
            catch (Exception exception)
            {
                _msgError = "2001 | Exception: " + exception.Message;
            }

            return retVal;
        }
        /// <summary>
        /// Dispatches on the exact runtime type: DesgloseFacturaCom becomes an invoice breakdown
        /// and DesgloseOperacionCom an operation breakdown. Any other type gives null, and a null
        /// value throws from GetType and is rethrown wrapped.
        /// </summary>
        private static object TipoDesgloseType_Item_Map(object value)
        {
            Object result = null;
            try
            {
                #region DesgloseFatura
                
                // The compiler ignores the #region lines, so the else below still pairs with this
                // if.
                if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom))
                    result = DesgloseFacturaType_Map(value as CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom);
                #endregion DesgloseFatura

                else if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseOperacionCom))
                    result = DesgloseOperacionType_Map(value as CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseOperacionCom);
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto TipoDesgloseType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            return result;
        }


        /// <summary>
        /// Returns null for null input. Otherwise it maps each of the two optional parts that is
        /// present and leaves an absent one null.
        /// </summary>
        private static CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1.DesgloseOperacionType DesgloseOperacionType_Map(CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseOperacionCom value)
        {
            DesgloseOperacionType result = null;
            try
            {
                if (value != null)
                {
                    result = new DesgloseOperacionType();


                    // Each part is cast through object to the concrete DesgloseFacturaCom, so a
                    // part of another concrete type throws InvalidCastException, which is wrapped
                    // and rethrown.
                    if (value.PrestacionServicios != null)
                        result.PrestacionServicios = DesgloseFacturaType_Map((CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom)(object)value.PrestacionServicios);
                    if (value.Entrega != null)
                        result.Entrega = DesgloseFacturaType_Map((CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom)(object)value.Entrega);
                }
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            return result;
        }
        /// <summary>
        /// There is no null test on value here, so a null argument throws on value.Sujeta and is
        /// rethrown wrapped. A missing Sujeta or NoSujeta leaves that part of the result null.
        /// </summary>
        private static DesgloseFacturaType DesgloseFacturaType_Map(CallaBex.Batuz.Entities.ComModel._240.Invoice.DesgloseFacturaCom value)
        {
            List<DetalleNoSujetaType> aNoSujeta = null;
            DesgloseFacturaType result = null;
            try
            {
                    result = new DesgloseFacturaType();
                    if (value.Sujeta != null)
                        result.Sujeta = SujetaType_Map(value.Sujeta);


                    if (value.NoSujeta != null)
                    {
                        aNoSujeta = new List<DetalleNoSujetaType>();
                        // The foreach casts each element to DetalleNoSujetaCom. A null element
                        // passes the cast and becomes a null entry in the array.
                        foreach (CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoSujetaCom item in value.NoSujeta)
                            aNoSujeta.Add(DetalleNoSujeta_Map(item));
                        // ToArray copies the list, so clearing the list in the finally block
                        // leaves the array stored in result intact.
                        result.NoSujeta = aNoSujeta.ToArray();
                    }

            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DesgloseFacturaType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            finally
            {
                if (aNoSujeta != null)
                {
                    aNoSujeta.Clear();
                    aNoSujeta = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Null in gives null out. Otherwise each of the Exenta and NoExenta lists present in the
        /// source becomes an array of mapped details, and a missing list stays null.
        /// </summary>
        private static SujetaType SujetaType_Map(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ISujetaCom value)
        {
            List<DetalleExentaType> aExenta = null;
            List<DetalleNoExentaType> aNoExenta = null;
            SujetaType result = null;
            try
            {
                    if (value != null)
                    {
                        result = new SujetaType();
                        if (value.Exenta != null)
                        {
                            aExenta = new List<DetalleExentaType>();
                            // The foreach casts each element to the concrete DetalleExentaCom. An
                            // element of another type throws InvalidCastException and is rethrown
                            // wrapped.
                            foreach (CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleExentaCom item in value.Exenta)
                                aExenta.Add(DetalleExentaType_Map(item));
                            result.Exenta = aExenta.ToArray();
                        }
                        if (value.NoExenta != null)
                        {
                            aNoExenta = new List<DetalleNoExentaType>();
                            foreach (CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleNoExentaCom item in value.NoExenta)
                                aNoExenta.Add(DetalleNoExentaType_Map(item));
                            result.NoExenta = aNoExenta.ToArray();
                        }
                    }
                        
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto SujetaType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            finally
            {
                // The lists are working buffers only; the arrays already assigned to result are
                // separate copies.
                if (aExenta != null)
                {
                    aExenta.Clear();
                    aExenta = null;
                }
                if (aNoExenta!= null)
                {
                    aNoExenta.Clear();
                    aNoExenta = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the exemption cause, converted between enum types by underlying number, and the
        /// taxable base. Null in gives null out.
        /// </summary>
        private static DetalleExentaType DetalleExentaType_Map(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleExentaCom value)
        {
            DetalleExentaType result = null;
            try
            {
                if (value != null)
                    result = new DetalleExentaType() { CausaExencion = (CausaExencionEnum)value.CausaExencion, BaseImponible = value.BaseImponible};
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            return result;
        }
        /// <summary>
        /// Copies the non-subjection cause, converted by underlying enum number, and the amount.
        /// Null in gives null out.
        /// </summary>
        private static DetalleNoSujetaType DetalleNoSujeta_Map(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoSujetaCom value)
        {
            DetalleNoSujetaType result = null;
            try
            {
                if (value != null)
                    result = new DetalleNoSujetaType() { CausaNoSujecion = (CausaNoSujetaEnum)value.CausaNoSujecion , Importe = value.Importe};
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DetalleNoSujeta. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            return result;
        }
        /// <summary>
        /// Sets the non-exempt type. When DesgloseIVA is present, it maps each VAT line in order
        /// through DetalleIVAType_Map, and a missing DesgloseIVA leaves the result's array null.
        /// </summary>
        private static DetalleNoExentaType DetalleNoExentaType_Map(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleNoExentaCom value)
        {
            List<ImportesDetalleIVAType> aDetalleNoExentaType = null;
            DetalleNoExentaType result = null;

            try
            {
                if (value != null)
                {
                    result = new DetalleNoExentaType() { TipoNoExenta = (TipoOperacionSujetaNoExentaEnum)value.TipoNoExenta};
                    if (value.DesgloseIVA != null)
                    {
                        aDetalleNoExentaType = new List<ImportesDetalleIVAType>();
                        foreach (CallaBex.Batuz.Entities.ComModel._240.Invoice.DetalleIVACom item in value.DesgloseIVA)
                            aDetalleNoExentaType.Add(DetalleIVAType_Map(item));
                        result.DesgloseIVA = aDetalleNoExentaType.ToArray();
                    }
                        
                }
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DetalleExentaType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            finally
            {
                if (aDetalleNoExentaType != null)
                {
                    aDetalleNoExentaType.Clear();
                    aDetalleNoExentaType = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the amounts and rates field by field. The yes/no flag is converted by enum
        /// number, and its Specified flag is copied with it so an unset flag stays unset.
        /// </summary>
        private static ImportesDetalleIVAType DetalleIVAType_Map(CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDetalleIVACom value)
        {
            ImportesDetalleIVAType result = null;
            try
            {
                if (value != null)
                    result = new ImportesDetalleIVAType()
                    {
                        BaseImponible = value.BaseImponible,
                        TipoImpositivo = value.TipoImpositivo,
                        CuotaImpuesto = value.CuotaImpuesto,
                        TipoRecargoEquivalencia = value.TipoRecargoEquivalencia,
                        CuotaRecargoEquivalencia = value.CuotaRecargoEquivalencia,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = (SiNoEnum)value.OperacionEnRecargoDeEquivalenciaORegimenSimplificado,
                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = value.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified
                    };
            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto DetalleIVAType. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }
            return result;
        }

        /// <summary>
        /// Procedimiento de mapeo de un objeto IDOtroCom en IDOtroType
        /// </summary>
        private static object IDOtroCom_Map(object value)
        {
            object result = value;
            try
            {
                // Only an object whose runtime type is exactly IDOtroCom becomes an IDOtroType.
                // Anything else, such as a string, is returned as it is, and null throws from
                // GetType and is rethrown wrapped.
                if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Common.IDOtroCom))
                    result = new CallaBex.Batuz.Entities.XSDGenerated._240.Invoice.V1_0_1.IDOtroType() { CodigoPais = (CountryType)(value as IDOtroCom).CodigoPais, CodigoPaisSpecified = (value as IDOtroCom).CodigoPaisSpecified ,
                            IDType = (TipoDocumentoIdentificativoEnum)(value as IDOtroCom).IDType, ID = (value as IDOtroCom).ID };

            }
            catch (Exception e)
            {
                string sError = "Error al mapear un objeto string o IDOtro. " + e.Message;
                TraceUtils.TraceError(sError);
                throw new Exception(sError);
            }

            return result;
        }


        #endregion Methods
    }
}
