/*
 * Converts an ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom object into an
 * LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion request through AutoMapper's
 * static Mapper, which is reset and reconfigured on every call. Besides the top-level map, the
 * configuration registers a map for IIDOperacionOriginalPagoCom whose untyped Item member goes
 * through OperacionOriginalPagoType_Item_Map. That helper picks a converter by the exact runtime
 * type of Item. An IDPagoConFacturaCom becomes an IDPagoConFacturaType, with its issuer passed
 * through EmisorFacturaRecibida_Map and IDOtroCom_Map, and a PagoSinFacturaCom becomes a
 * PagoSinFacturaType. Helper errors are traced and rethrown, so they end up as a 2002 text in
 * MsgError with a null result.
 */
using System;
using AutoMapper;

using CallaBex.Batuz.Tools;

using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;

using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.Mapping._140.Annulation.V1_0_0
{
    public static class CriterioCajaCriterioCobrosYPagos_Pagos_AnulAutomapper
    {
        /// <summary>
        /// Written only by the two catch blocks, so a successful call keeps any earlier error text.
        /// </summary>
        private static string _msgError;
        public static string MsgError
        {
            get { return _msgError; }
        }

        public static LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion EntitiesAutoMapping(ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom comEntity)
        {
            LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion xmlEntity = null;

            try
            {
                // A null input returns null immediately, without reconfiguring the shared mapper.
                if (comEntity != null && InitializeAutomapper())
                {
                    // Mapear de Com a XML
                    xmlEntity = Mapper.Map<ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom, LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion>(comEntity);

                    // Añadimos otros datos de la cabecera
                    xmlEntity.Cabecera.Modelo = Modelo140Enum.Item140;
                }
            }
            catch (Exception ex)
            {
                // "Property:" has 9 characters, so +11 starts two characters past the label. If
                // the label is missing, IndexOf returns -1 and the text from index 10 onward is
                // kept.
                _msgError = "2002 | Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11);
            }

            return xmlEntity;
        }

        private static bool InitializeAutomapper()
        {
            bool retVal = false;

            try
            {
                // Volvemos a inicializar
                Mapper.Reset();

                // Inicializamos con el mapper de XML
                Mapper.Initialize(cfg =>
                {
                    // Item is an untyped object, so MapFrom hands it to
                    // OperacionOriginalPagoType_Item_Map. Registering this map in the same
                    // Initialize call lets the request map use it for nested
                    // IIDOperacionOriginalPagoCom values.
                    cfg.CreateMap<IIDOperacionOriginalPagoCom, IDOperacionOriginalPagoType>()
                        .MaxDepth(32)
                        .ForMember(dest => dest.Item, act => act.MapFrom(scr => OperacionOriginalPagoType_Item_Map(scr.Item)));
                    
                    // MaxDepth(32) limits how deep AutoMapper recurses into nested members of the
                    // request.
                    cfg.CreateMap<ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom, LROEPF140CriterioCajaCriterioCobrosYPagosPagosAnulacionPeticion>()
                        .MaxDepth(32);

                    // Reached only if both CreateMap calls returned without throwing, because
                    // Initialize runs this lambda synchronously.
                    retVal = true;
                });
            }
            catch (Exception ex)
            {
                _msgError = "2001 | Exception: " + ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Métodos de mapeo para evitar errores del automapper por lo siguiente:
        /// 1. Hay clases en las que por culpa de herencia (que no existe en el WS) provoca diferencias de tipado entre las clases.
        /// </summary>
        private static object OperacionOriginalPagoType_Item_Map(object value)
        {
            // Stays null when Item is neither of the two handled types, so such a value maps to a
            // null Item.
            object retVal = null;

            try
            {
                // Si recibimos una IDPagoConFacturaCom o una PagoSinFacturaCom la mapeamos
                if (value.GetType() == typeof(IDPagoConFacturaCom))
                {
                    // The test uses GetType() equality, so a subclass of IDPagoConFacturaCom does
                    // not match. A null Item makes GetType throw, and the catch below reports it.
                    retVal = PagoConFacturaType_Map((IDPagoConFacturaCom)value);
                }
                else if (value.GetType() == typeof(PagoSinFacturaCom))
                {
                    // PagoSinFacturaCom is checked only after the IDPagoConFacturaCom test fails,
                    // and again needs an exact type match.
                    retVal = PagoSinFacturaComType_Map((PagoSinFacturaCom)value);
                }
            }
            catch (Exception ex)
            {
                // The combined text is traced and then thrown as a plain Exception. It leaves
                // Mapper.Map and is recorded by EntitiesAutoMapping as a 2002 message.
                string exceptionMessage = "Error al mapear un objeto OperacionOriginalCobroType. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }

        private static object PagoConFacturaType_Map(object value)
        {
            // Starts as the input, so a value that is not an IDPagoConFacturaCom comes back
            // unchanged.
            object retVal = value;

            try
            {
                // Si recibimos una PagoConFacturaCom la transformamos, de lo contrario mantenemos sus valores
                if (value.GetType() == typeof(IDPagoConFacturaCom))
                {
                    // Concepto is converted by numeric value, so the source and ConceptoEnum must
                    // agree on the numbers. ConceptoSpecified is copied, following the Specified
                    // convention of XSD-generated classes. An issuer that is neither a
                    // DocumentoCom nor a DocumentoType makes the DocumentoType cast throw
                    // InvalidCastException.
                    retVal = new IDPagoConFacturaType
                    {
                        SerieFactura = ((IDPagoConFacturaCom)value).SerieFactura,
                        NumFactura = ((IDPagoConFacturaCom)value).NumFactura,
                        FechaExpedicionFactura = ((IDPagoConFacturaCom)value).FechaExpedicionFactura,
                        EmisorFacturaRecibida = (DocumentoType)EmisorFacturaRecibida_Map(((IDPagoConFacturaCom)value).EmisorFacturaRecibida),
                        Concepto = (ConceptoEnum)((IDPagoConFacturaCom)value).Concepto,
                        ConceptoSpecified = ((IDPagoConFacturaCom)value).ConceptoSpecified
                    };
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "Error al mapear un objeto string o PagoConFactura. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }

        private static object EmisorFacturaRecibida_Map(object value)
        {
            // Pass-through default: a value of any other type, such as an existing DocumentoType,
            // is returned as it is.
            object retVal = value;

            try
            {
                // Si recibimos una DocumentoCom la transformamos, de lo contrario mantenemos sus valores
                if (value.GetType() == typeof(DocumentoCom))
                {
                    // Only Item is filled. IDOtroCom_Map converts an IDOtroCom and returns any
                    // other value unchanged.
                    retVal = new DocumentoType
                    {
                        Item = IDOtroCom_Map(((DocumentoCom)value).Item)
                    };
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "Error al mapear un objeto string o PagoConFactura. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }

        private static object PagoSinFacturaComType_Map(object value)
        {
            // Pass-through default for anything that is not exactly a PagoSinFacturaCom.
            object retVal = value;

            try
            {
                // Si recibimos una PagoSinFacturaCom la transformamos, de lo contrario mantenemos sus valores
                if (value.GetType() == typeof(PagoSinFacturaCom))
                {
                    // FechaOperacion and Linea are copied straight across, and Concepto is
                    // converted into ConceptoEnum by numeric value.
                    retVal = new PagoSinFacturaType
                    {
                        FechaOperacion = ((PagoSinFacturaCom)value).FechaOperacion,
                        Concepto = (ConceptoEnum)((PagoSinFacturaCom)value).Concepto,
                        Linea = ((PagoSinFacturaCom)value).Linea
                    };
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "Error al mapear un objeto string o PagoSinFactura. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }

        private static object IDOtroCom_Map(object value)
        {
            object retVal = value;

            try
            {
                // Si recibimos una IDOtroCom la transformamos, de lo contrario mantenemos sus valores
                if (value.GetType() == typeof(IDOtroCom))
                {
                    // CodigoPais and IDType are converted by numeric value into CountryType and
                    // TipoDocumentoIdentificativoEnum, so the source values must use the same
                    // numbers. CodigoPaisSpecified travels with the country so the flag stays
                    // consistent.
                    retVal = new IDOtroType
                    {

                        CodigoPais = (CountryType)((IDOtroCom)value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (TipoDocumentoIdentificativoEnum)((IDOtroCom)value).IDType,
                        ID = ((IDOtroCom)value).ID
                    };
                }
                else
                {
                    // Repeats the initial assignment, so any value that is not an IDOtroCom is
                    // passed through unchanged.
                    retVal = value;
                }

            }
            catch (Exception ex)
            {
                string exceptionMessage = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return retVal;
        }
    }
}
