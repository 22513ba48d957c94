/*
 * Converts a registration response from XSD-generated types to COM entities, building the root
 * object and its header by hand and using AutoMapper only for each response line.
 * ComEntitiesAutoMapping calls InitializeAutomapper to reset the shared static mapper and register
 * the RespuestaExpedida map. In that map, the IDFactura and RegistroDuplicado members go through
 * IDFactura_Map and RegistroDuplicado_Map. The header goes through Cabecera_Map, which calls the
 * two remission helpers for its optional sections. Each helper traces and rethrows its failures,
 * and the public method catches them into the static Error.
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
    public static class RespuestaRegFactuSistemaFacturacion_Automapper
    {
        private static ErrorInfo _oError;

        /// <summary> Devuelve la información del último error producido en el mapeo de los objectos.  </sumary>
        public static ErrorInfo Error
        {
            get { return _oError; }
        }

        /// <summary> Realiza el mapeo de un xsd Entity (XSDSchema.Entities.V1_0.RespuestaRegFactuSistemaFacturacionType) a un com Entity (Entities.V1_0.Com.RespuestaRegFactuSistemaFacturacionCom). </sumary>
        public static RespuestaRegFactuSistemaFacturacionCom ComEntitiesAutoMapping(RespuestaRegFactuSistemaFacturacionType xsdEntity)
        {
            RespuestaRegFactuSistemaFacturacionCom retVal = null;
            try
            {
                // Setup runs before the null test, so even a null input resets the shared mapper
                // and then yields null.
                if (InitializeAutomapper() && xsdEntity != null)
                {
                    // From here on the result exists, so a failure in any later step returns this
                    // partly filled object together with a set Error.
                    retVal = new RespuestaRegFactuSistemaFacturacionCom();
                    retVal.CSV = xsdEntity.CSV;
                    retVal.TiempoEsperaEnvio = xsdEntity.TiempoEsperaEnvio;
                    // A null header maps to null, and any result that is not an ICabeceraCom
                    // becomes null through the cast.
                    retVal.Cabecera = Cabecera_Map(xsdEntity.Cabecera) as ICabeceraCom;

                    if (xsdEntity.RespuestaLinea != null && xsdEntity.RespuestaLinea.Length > 0)
					{
						// Lines are mapped one by one through the map registered in
						// InitializeAutomapper. A null or empty source array leaves RespuestaLinea
						// as the constructor left it.
						IRespuestaExpedidaCom[] RespuestaLinea = new IRespuestaExpedidaCom[xsdEntity.RespuestaLinea.Length];
						for (int i = 0; i < xsdEntity.RespuestaLinea.Length; i++)
						{
							RespuestaLinea[i] = AutoMapper.Mapper.Map<RespuestaExpedidaType, RespuestaExpedidaCom>(xsdEntity.RespuestaLinea[i]);
						}
						retVal.RespuestaLinea = RespuestaLinea;
					}

					// Any zero-length lines array left on the result is replaced by null, so
					// callers get null when there are no lines.
					if (retVal.RespuestaLinea != null && retVal.RespuestaLinea.Length == 0)
						retVal.RespuestaLinea = null;
				}
            }
            catch (Exception ex)
            {
                // Keeps the text starting 11 characters past the start of "Property:", which skips
                // the 9-character marker and two more characters. When the marker is absent,
                // IndexOf gives -1 and the text from index 10 on is kept.
                _oError = ErrorManagement.ErrorDeMapeo("No se ha podido mapear las entidades" + Environment.NewLine + "Exception: " + ex.Message.Substring(ex.Message.IndexOf("Property:") + 11));
            }
            return retVal;
        }

        /// <summary> Carga en el automapper el mapeo de los objetos de RespuestaRegFactuSistemaFacturacionType a RespuestaRegFactuSistemaFacturacionCom y de los objetos hijos. </sumary>
        private static bool InitializeAutomapper()
        {
            bool retVal = false;
            _oError = null;
            try
            {
                // The configuration is process-wide, so this drops the maps any other mapping
                // class registered. Each mapping must run after its own initialization.
                AutoMapper.Mapper.Reset();

                AutoMapper.Mapper.Initialize(cfg =>
                {

                    // Only this map is registered. Members besides the three configured here are
                    // matched by name, and Operacion is left at its default value.
                    cfg.CreateMap<RespuestaExpedidaType, RespuestaExpedidaCom>().MaxDepth(64)
						.ForMember(dest => dest.IDFactura, act => act.MapFrom((scr, dest) => {
							return RespuestaRegFactuSistemaFacturacion_Automapper.IDFactura_Map(scr.IDFactura);
						}))
						.ForMember(dest => dest.RegistroDuplicado, act => act.MapFrom((scr, dest) => {
							return RespuestaRegFactuSistemaFacturacion_Automapper.RegistroDuplicado_Map(scr.RegistroDuplicado);
						}))
                        .ForMember(dest => dest.Operacion, act => act.Ignore()); 

                    // Reached only when the configuration lambda has run to its end.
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
			// Starting from the input means values of any other type pass through unchanged.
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
				throw new Exception(sExepMessage);
			}

			return retVal;
		}

		private static object IDFactura_Map(object value)
		{
			object retVal = value as object;

			try
			{
				// Copies only the issuer, series number and issue date. There is no null test, so
				// a null IDFactura makes GetType throw; that exception is traced, rethrown and
				// reported through Error.
				if (value.GetType() == typeof(IDFacturaExpedidaType))
					retVal = new IDFacturaExpedidaCom { IDEmisorFactura = ((IDFacturaExpedidaType)value).IDEmisorFactura, NumSerieFactura = ((IDFacturaExpedidaType)value).NumSerieFactura, FechaExpedicionFactura = ((IDFacturaExpedidaType)value).FechaExpedicionFactura };
			}
			catch (System.Exception ex)
			{
				string sExepMessage = "Error al mapear un objeto string o IDOtro. " + ex.Message;
				TraceUtils.TraceError(sExepMessage);
				throw new Exception(sExepMessage);
			}

			return retVal;
		}
		private static object Cabecera_Map(object value)
		{
			object retVal = value as object;

			try
			{
				// A null header returns null. For a CabeceraType, ObligadoEmision must not be
				// null, since its NIF and NombreRazon are read directly; Representante is not set.
				if (value != null && value.GetType() == typeof(CabeceraType))
					retVal = new CabeceraCom { ObligadoEmision = new PersonaFisicaJuridicaESCom { NIF = ((CabeceraType)value).ObligadoEmision.NIF, NombreRazon = ((CabeceraType)value).ObligadoEmision.NombreRazon },
                                               RemisionVoluntaria = CabeceraRemisionVoluntaria_Map(((CabeceraType)value).RemisionVoluntaria) as ICabeceraRemisionVoluntariaCom,
                                               RemisionRequerimiento = CabeceraRemisionRequerimiento_Map(((CabeceraType)value).RemisionRequerimiento) as ICabeceraRemisionRequerimientoCom 
                                             };
			}
			catch (System.Exception ex)
			{
				string sExepMessage = "Error al mapear un objeto Cabecera. " + ex.Message;
				TraceUtils.TraceError(sExepMessage);
				// Rethrown as a plain Exception with a prefix, keeping only the original message
				// and not the exception object.
				throw new Exception(sExepMessage);
			}

			return retVal;
		}
        private static object CabeceraRemisionRequerimiento_Map(object value)
        {
            object retVal = value as object;

            try
            {
                // A null value or one of another type passes through. The end-of-request enum is
                // cast by its numeric value, and its Specified flag is copied as is.
                if (value != null && value.GetType() == typeof(CabeceraTypeRemisionRequerimiento))
                    retVal = new CabeceraRemisionRequerimientoCom
                    {
                        RefRequerimiento = ((CabeceraTypeRemisionRequerimiento)value).RefRequerimiento,
                        FinRequerimiento = (FinRequerimientoEnum)((CabeceraTypeRemisionRequerimiento)value).FinRequerimiento,
                        FinRequerimientoSpecified = ((CabeceraTypeRemisionRequerimiento)value).FinRequerimientoSpecified
                    };
            }
            catch (System.Exception ex)
            {
                string sExepMessage = "Error al mapear un objeto CabeceraRemisionRequerimiento " + ex.Message;
                TraceUtils.TraceError(sExepMessage);
                throw new Exception(sExepMessage);
            }

            return retVal;
        }
        private static object CabeceraRemisionVoluntaria_Map(object value)
        {
            object retVal = value as object;

            try
            {
                // Same pattern: Incidencia is cast by its numeric value and IncidenciaSpecified is
                // copied unchanged.
                if (value != null && value.GetType() == typeof(CabeceraTypeRemisionVoluntaria))
                    retVal = new CabeceraRemisionVoluntariaCom
                    {
                        FechaFinVeriFactu = ((CabeceraTypeRemisionVoluntaria)value).FechaFinVeriFactu,
                        Incidencia = (IncidenciaEnum)((CabeceraTypeRemisionVoluntaria)value).Incidencia,
                        IncidenciaSpecified = ((CabeceraTypeRemisionVoluntaria)value).IncidenciaSpecified
                    };
            }
            catch (System.Exception ex)
            {
                string sExepMessage = "Error al mapear un objeto CabeceraRemisionVoluntaria " + ex.Message;
                TraceUtils.TraceError(sExepMessage);
                throw new Exception(sExepMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Maps the other way, from the COM IDOtroCom to the XSD IDOtroType, casting the country
        /// and ID type enums by numeric value. A null input makes GetType throw into the catch.
        /// </summary>
        private static object IDotroCom_Map(object value)
        {
            object retVal = value as object;

            try
            {
                if (value.GetType() == typeof(IDOtroCom))
                    retVal = new IDOtroType
                    {
                        CodigoPais = (CountryType2)((IDOtroCom) value).CodigoPais,
                        CodigoPaisSpecified = ((IDOtroCom)value).CodigoPaisSpecified,
                        IDType = (PersonaFisicaJuridicaIDTypeType)((IDOtroCom) value).IDType, 
                        ID = ((IDOtroCom) value).ID 
                    };
            }
            catch (System.Exception ex)
            {
                string sExepMessage = "Error al mapear un objeto string o IDOtro. " + ex.Message;
                TraceUtils.TraceError(sExepMessage);
                throw new Exception(sExepMessage);
            }

            return retVal;
        }
    }
}
