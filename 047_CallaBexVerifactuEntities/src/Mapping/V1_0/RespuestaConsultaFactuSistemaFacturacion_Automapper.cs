/*
 * Converts a query response from the XSD-generated types into the COM-visible entity graph using
 * AutoMapper's static Mapper. ComEntitiesAutoMapping first has InitializeAutomapper reset the
 * mapper and register maps for the response, its records, invoice ids, states and
 * RespuestaExpedida. It then maps the whole graph in one call. Inside the RespuestaExpedida map,
 * RegistroDuplicado_Map builds the COM duplicate record by hand. Failures are not thrown to the
 * caller but kept in the static Error.
 */
using System;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using AutoMapper;
using CallaBex.Verifactu.Tools;
using CallaBex.Verifactu;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    public static class RespuestaConsultaFactuSistemaFacturacion_Automapper
    {
        private static ErrorInfo _oError;

        /// <summary> Devuelve la información del último error producido en el mapeo de los objectos.  </sumary>
        public static ErrorInfo Error
        {
            get { return _oError; }
        }

        /// <summary> Realiza el mapeo de un xsd Entity (XSDSchema.Entities.V1_0.RespuestaConsultaFactuSistemaFacturacionType) a un com Entity (Entities.V1_0.Com.RespuestaConsultaFactuSistemaFacturacionCom). </sumary>
        public static RespuestaConsultaFactuSistemaFacturacionCom ComEntitiesAutoMapping(RespuestaConsultaFactuSistemaFacturacionType xsdEntity)
        {
            RespuestaConsultaFactuSistemaFacturacionCom retVal = null;
            try
            {
                // Setup runs before the null test, so even a null input resets the shared mapper.
                // A null input or a failed setup returns null.
                if (InitializeAutomapper() && xsdEntity != null)
                {
                    retVal = AutoMapper.Mapper.Map<RespuestaConsultaFactuSistemaFacturacionType, RespuestaConsultaFactuSistemaFacturacionCom>(xsdEntity);

                    // A zero-length records array is exposed as null.
                    if (retVal.RegistroRespuestaConsultaFactuSistemaFacturacion.Length == 0)
                        retVal.RegistroRespuestaConsultaFactuSistemaFacturacion = null;
                }
            }
            catch (Exception ex)
            {
                // Keeps the text starting 11 characters past the start of "Property:", which skips
                // that 9-character marker and two more characters. If the marker is absent,
                // IndexOf gives -1 and the text from index 10 on is kept.
                _oError = ErrorManagement.ErrorDeMapeo("No se ha podido mapear las entidades" + Environment.NewLine + "Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }
            return retVal;
        }

        /// <summary> Carga en el automapper el mapeo de los objetos de RespuestaConsultaFactuSistemaFacturacionType a RespuestaConsultaFactuSistemaFacturacionCom y de los objetos hijos. </sumary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            _oError = null;
            try
            {
                // The static configuration is shared with other mapping classes that also reset
                // it, so the maps are registered again on every call.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {
                    cfg.CreateMap<RespuestaConsultaFactuSistemaFacturacionType, RespuestaConsultaFactuSistemaFacturacionCom>().MaxDepth(64);

                    cfg.CreateMap<RegistroRespuestaConsultaRegFacturacionType, RegistroRespuestaConsultaRegFacturacionCom>().MaxDepth(64);

                    cfg.CreateMap<IDFacturaExpedidaType, IDFacturaExpedidaCom>().MaxDepth(64);

                    cfg.CreateMap<IDFacturaExpedidaBCType, IDFacturaExpedidaBCCom>().MaxDepth(64);

                    cfg.CreateMap<EstadoRegFactuType, EstadoRegFactuCom>().MaxDepth(64);

					cfg.CreateMap<RespuestaExpedidaType, RespuestaExpedidaCom>().MaxDepth(64)
						.ForMember(dest => dest.RegistroDuplicado, act => act.MapFrom((scr, dest) => {
							return RespuestaConsultaFactuSistemaFacturacion_Automapper.RegistroDuplicado_Map(scr.RegistroDuplicado);
						}));

                    // Set only after every CreateMap above has completed without throwing.
                    retVal = true;
                }
                );
            }
            catch (Exception ex)
            {
                _oError = ErrorManagement.ErrorDeMapeo("No se ha podido enlazar los campos de mapeo", ex);
            }
            return retVal;
        }

        private static object RegistroDuplicado_Map(object value)
        {
            // Starting from the input means any value not of the expected type is returned
            // unchanged.
            object retVal = value as object;

            if (value == null)
                return null;

            try
            {
                // Exact type match only. The state enum is cast by its numeric value, and
                // EstadoRegistroSpecified is always set to true.
                if (value.GetType() == typeof(RegistroDuplicadoType))
                    retVal = new RegistroDuplicadoCom { IdPeticionRegistroDuplicado = ((RegistroDuplicadoType)value).IdPeticionRegistroDuplicado, 
                                                        EstadoRegistro = (EstadoRegistroSFEnum)((RegistroDuplicadoType)value).EstadoRegistroDuplicado,
                                                        CodigoErrorRegistro = ((RegistroDuplicadoType)value).CodigoErrorRegistro,
                                                        DescripcionErrorRegistro = ((RegistroDuplicadoType)value).DescripcionErrorRegistro,
                                                        EstadoRegistroSpecified = true };
            }
            catch (System.Exception ex)
            {
                string sExepMessage = "Error al mapear un objeto RegistroDuplicadoType. " + ex.Message;
                TraceUtils.TraceError(sExepMessage);
                // The failure is traced, then rethrown as a plain Exception, so the mapping call
                // fails and is reported through Error.
                throw new Exception(sExepMessage);
            }

            return retVal;
        }
    }
}
