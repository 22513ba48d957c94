using System;

using brinoria.@global;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.DataAccess.Dto;
using System.Security.Policy;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Xml;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase de datos certficación de Sistemas Informaticos de facturación.
    /// </summary>
    public class CertificationEventosManagement
    {
        /// <summary>
        /// Crea el registro de FFCertEventos en base de datos. El campo PrimerEvento se guardara 'S' si es llamado por la generación del xml de modalidad VERIFACTU
        /// </summary>
        /// <param name="outputFilename">Ruta del fichero xml firmado</param>
        /// <param name="toParametros"></param>
        /// <param name="tlPrimerEvento"></param>
        /// <returns>True si el registro se inserta o False si no</returns>
        internal bool InsertarEvento(string outputFilename, ParamGenerarXmlFirmarEvento toParametros, bool tlPrimerEvento)
        {
            // Session values are read from the global environment, so this method needs an open
            // ERP session even when the company comes in the parameters.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcCifEmp = toParametros._EventoCom.ObligadoEmision.NIF;
            int lnTipoEnvio = toParametros._TipoEnvio;
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            string lcGuidEmp = string.Empty;
            string lcEmpresa = string.Empty;

            // Si toParametros._Empresa, estará informado en llamadas fuera del ERP. Mientras, las llamadas desde 
            //   ERP haran la llamada con la cadena vacia.
            //
            // El codigo de empresa, es un dato opcional en la primera integración. Validamos si tiene informado
            //    y si no, obtenemos el codigo de empresa de la variable de entorno
            if (string.IsNullOrWhiteSpace(toParametros._Empresa))
            {
                // With no company in the parameters, both the code and its GUID come from the
                // current session company, so the event is stored against whatever company is
                // open.
                lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                lcGuidEmp = ((ewMante)(Empresa)EW_GLOBAL._Empresa)._Guid_Id;
            }
            else
            {
                lcEmpresa = toParametros._Empresa;
                // The GUID is looked up by company code in the GESTION database; an unknown code
                // gives an empty GUID, and the line number and Guid_emp then refer to no company.
                lcGuidEmp = Convert.ToString(DB.SQLValor("empresa", "codigo", toParametros._Empresa, "GUID_ID", "GESTION"));
            }

            // convertimos el codigo de evento a la nomenclatura que se guarda en BBDD
            string lcTipoEvento = FunctionsFactuCert.ConvertirTipoEventoEnumEnXmlEnumCadena(toParametros._EventoCom.TipoEvento);

            // The line number is scoped by terminal and company GUID, so two terminals of the same
            // company number their events independently.
            int lnLinea = this.DataAccess.ObtenerMaxLineaEventos(lcTerminal, lcGuidEmp);

            // Detalle and Encadena are built inside this initializer, so any exception they throw
            // aborts the insert before anything is written.
            EventosDTO loDatos = new EventosDTO()
            {
                Usuario = lcUsuario,
                Empresa = lcEmpresa,
                Cif_emp = lcCifEmp,
                Linea = lnLinea,
                Fechareg = toParametros._EventoCom.FechaHoraHusoGenEvento,
                Husohora = FunctionsFactuCert._GetHusoHora(),
                Guid_emp = lcGuidEmp,
                Ejercicio = lcEjercicio,
                Tipoenvio = lnTipoEnvio,
                Terminal = lcTerminal,

                Tipoevento = lcTipoEvento,

                // datos propios del evento
                Detalle = _RellenaDetalle(lcTipoEvento, toParametros),

                // los identificativos del sistema informatico
                Nif_si = toParametros._EventoCom.SistemaInformatico.Item_NIF,
                Id_si = toParametros._EventoCom.SistemaInformatico.IdSistemaInformatico,
                Version_si = toParametros._EventoCom.SistemaInformatico.Version,
                Numero_si = toParametros._EventoCom.SistemaInformatico.NumeroInstalacion,

                // resulta de la encadenacion del registro (valor de la huella del registro anterior)
                Encadena = _RellenaEncadena(toParametros, tlPrimerEvento),

                // huella del registro creado
                Huella = toParametros._EventoCom.HuellaEvento != null ? toParametros._EventoCom.HuellaEvento : "",

                // firma generada para el registro
                Firma = toParametros._Firma,

                // nombre del fichero xml firmado
                Xml = outputFilename,

                // el guid del registro asociado
                Guid_reg = toParametros._Guid_Reg
            };

            // Returns the data layer's result directly; false means nothing was stored and the
            // caller has to treat the signed XML as having no event row.
            return this.DataAccess.InsertarRegistroEventos(loDatos);
        }
        /// <summary>
        /// Rellenará un cadena json con los datos de cada tipo de evento que se haya informado
        /// </summary>
        /// <param name="tcCodigoEvento">Código del evento que se ve a insertar</param>
        /// <param name="toParametros"></param>
        /// <returns></returns>
        private string _RellenaDetalle(string tcCodigoEvento, ParamGenerarXmlFirmarEvento toParametros)
        {
            // Event codes not listed below leave the detail as an empty string, the same as codes
            // 01, 02 and 07.
            string lcTextoDetalle = "";

            // The return value is discarded, so this call has no effect on the detail text.
            FunctionsFactuCert._GetHusoHora();

            // The codes compared here are the stored two-digit strings produced by
            // ConvertirTipoEventoEnumEnXmlEnumCadena, not the enum values.
            switch (tcCodigoEvento)
            {
                /* Cuando se ejecuta algun de los tres primeros eventos, es que se están absorbiendo los registros de eventos y por tanto no habra datos en detalle */
                case "01":
                // These codes fall through to the same empty detail as 01.
                case "02":
                case "07":
                    lcTextoDetalle = "";
                    break;

                // The Realizado flags are stored as their ToString text while the counters keep
                // their numeric type, so the JSON mixes strings and numbers.
                case "03":
                    // Evento LanzamientoProcesoDeteccionAnomaliasRegFacturacion
                    lcTextoDetalle = JsonConvert.SerializeObject(new LanzamientoProcesoDeteccionAnomaliasRegFacturacion
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegFacturacion =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadHuellasRegFacturacion.ToString(),
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegFacturacion =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadFirmasRegFacturacion.ToString(),
                        NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion.ToString(),
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegFacturacion =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadFechasRegFacturacion.ToString(),
                        NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas
                    });

                    break;

                // Only the issuer, series number and issue date of the anomalous invoice are
                // copied; any other field of the source record is not kept in the detail.
                case "04":
                    // Evento DeteccionAnomaliasRegFacturacion
                    DeteccionAnomaliasRegFacturacion loDetecAnomAnulFact = new DeteccionAnomaliasRegFacturacion();

                    // tenemos que convertir el valor del codigo del enum TipoAnomaliaType en el texto que vamos a almacenar (los prefijo L-,NF-... no los admite XMLSerializer)
                    loDetecAnomAnulFact.TipoAnomalia =
                        FunctionsFactuCert._ObtenerCodigoAnomalia(toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.TipoAnomalia);

                    // OtrosDatosAnomalia is copied as is, so a null here serializes as JSON null.
                    loDetecAnomAnulFact.OtrosDatosAnomalia = toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.OtrosDatosAnomalia;
                    // instanciamos el objeto
                    loDetecAnomAnulFact.RegistroFacturacionAnomalo = new RegistroFacturacionAnomaloType();
                    // The anomalous record object is created just above, so these assignments
                    // never hit a null target, but the source Item and its
                    // RegistroFacturacionAnomalo must be present or this throws.
                    loDetecAnomAnulFact.RegistroFacturacionAnomalo.IDEmisorFactura =
                        toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.IDEmisorFactura;
                    loDetecAnomAnulFact.RegistroFacturacionAnomalo.NumSerieFactura = 
                        toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.NumSerieFactura;
                    loDetecAnomAnulFact.RegistroFacturacionAnomalo.FechaExpedicionFactura =
                        toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.FechaExpedicionFactura;

                    lcTextoDetalle = JsonConvert.SerializeObject(loDetecAnomAnulFact);
                    break;

                // Same layout as code 03, but for event records instead of invoicing records.
                case "05":
                    // Evento LanzamientoProcesoDeteccionAnomaliasRegEvento
                    lcTextoDetalle = JsonConvert.SerializeObject(new LanzamientoProcesoDeteccionAnomaliasRegEventos
                    {
                        RealizadoProcesoSobreIntegridadHuellasRegEvento =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadHuellasRegEvento.ToString(),
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas,
                        RealizadoProcesoSobreIntegridadFirmasRegEvento =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadFirmasRegEvento.ToString(),
                        NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas,
                        RealizadoProcesoSobreTrazabilidadCadenaRegEvento =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadCadenaRegEvento.ToString(),
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena,
                        RealizadoProcesoSobreTrazabilidadFechasRegEvento =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadFechasRegEvento.ToString(),
                        NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas =
                            toParametros._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas
                    });

                    break;

                case "06":
                    // Evento DeteccionAnomaliasRegEvento
                    DeteccionAnomaliasRegEvento loDetecAnomaRegEvento = new DeteccionAnomaliasRegEvento();
                    // The anomaly type is turned into its stored code text because the prefixed
                    // enum names cannot be used directly, as in code 04.
                    loDetecAnomaRegEvento.TipoAnomalia =
                        FunctionsFactuCert._ObtenerCodigoAnomalia(toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.TipoAnomalia);

                    loDetecAnomaRegEvento.RegEventoAnomalo = new RegistroEventoAnomaloType();
                    // The anomalous event's type is stored as its code text through
                    // _ObtenerCodigoEvento, not as the enum name.
                    loDetecAnomaRegEvento.RegEventoAnomalo.TipoEvento =
                        FunctionsFactuCert._ObtenerCodigoEvento(toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.TipoEvento);
                    // The "zzz" specifier writes the UTC offset from the DateTime's Kind; an
                    // Unspecified value is formatted with the local offset, for example
                    // 2024-03-01T10:15:00+01:00.
                    loDetecAnomaRegEvento.RegEventoAnomalo.FechaHoraHusoEvento =
                        toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.FechaHoraHusoEvento.ToString("yyyy-MM-ddTHH:mm:sszzz");
                    loDetecAnomaRegEvento.RegEventoAnomalo.HuellaEvento =
                        toParametros._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.HuellaEvento;

                    lcTextoDetalle = JsonConvert.SerializeObject(loDetecAnomaRegEvento);

                    break;

                // The Kind is forced to Local before serializing so the "zzz" part of the date
                // format always writes the local offset.
                case "08":
                    // Evento ExportacionRegFacturacionPeriodo
                    toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoInicioPeriodoExport =
                        DateTime.SpecifyKind(toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoInicioPeriodoExport, DateTimeKind.Local);
                    // This changes the caller's object in place, so the end date stays marked
                    // Local after this method returns.
                    toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoFinPeriodoExport =
                        DateTime.SpecifyKind(toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoFinPeriodoExport, DateTimeKind.Local);

                    // Indented output is used only for code 08; codes 09 and 10 store compact
                    // JSON.
                    var options = new JsonSerializerSettings
                    {
                        Formatting = Newtonsoft.Json.Formatting.Indented, // vemos el json resultante con sangrado    
                        Converters =
                            {
                                new Newtonsoft.Json.Converters.StringEnumConverter(), // vemos usados los valores del Enum eumerado
                                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm:ss zzz" } // formatemos la fecha a la usada en el XML del evento
                            }
                    };

                    // StringEnumConverter writes enum names instead of numbers, and dates use
                    // "dd/MM/yyyy HH:mm:ss zzz", for example 01/03/2024 10:15:00 +01:00.
                    lcTextoDetalle = JsonConvert.SerializeObject(toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo, options);
                    break;

                // Codes 09 and 10 are not forced to Local Kind, so their offset depends on the
                // Kind they arrive with.
                case "09":
                    // Evento ExportacionRegEventoPeriodo
                    JsonSerializerSettings loSettings = new JsonSerializerSettings
                    {
                        Converters =
                            {
                                new Newtonsoft.Json.Converters.StringEnumConverter(), // vemos usados los valores del Enum eumerado
                                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm:ss zzz" } // formatemos la fecha a la usada en el XML del evento
                            }
                    };

                    // The string enum converter writes the member name, so a value 99 comes out as
                    // Item99 and is rewritten on the next line.
                    lcTextoDetalle = JsonConvert.SerializeObject(toParametros._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo, loSettings);

                    // Si la cadena viene con Item99 dentro de TipoEvento.TipoEventoEnum, modificamos el texto
                    lcTextoDetalle = FunctionsFactuCert.SustituirCadenaItem99EnCadena99DeTipoEventoEnum(lcTextoDetalle);
                    break;

                case "10":
                    // Evento ResumenEventos
                    JsonSerializerSettings loSettings2 = new JsonSerializerSettings
                    {
                        Converters =
                            {
                                new Newtonsoft.Json.Converters.StringEnumConverter(), // vemos usados los valores del Enum eumerado
                                new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "dd/MM/yyyy HH:mm:ss zzz" } // formatemos la fecha a la usada en el XML del evento
                            }
                    };
                    // Same settings as code 09, rebuilt here as a separate instance.
                    lcTextoDetalle = JsonConvert.SerializeObject(toParametros._EventoCom.DatosPropiosEvento.Item_ResumenEventos, loSettings2);

                    // Si la cadena viene con Item99 dentro de TipoEvento.TipoEventoEnum, modificamos el texto
                    lcTextoDetalle = FunctionsFactuCert.SustituirCadenaItem99EnCadena99DeTipoEventoEnum(lcTextoDetalle);
                    break;

                default:
                    break;
            }

            // The result is never null: every branch either serializes an object or leaves the
            // empty string.
            return lcTextoDetalle;
        }
        /// <summary>
        /// Rellena la cadena json que hay en el campo Encadena (encadenamiento) del cada evento.
        /// </summary>
        /// <param name="toParametros"></param>
        /// <param name="tlPrimerEvento"></param>
        /// <returns>Cadena json con el encadenamiento</returns>
        private string _RellenaEncadena(ParamGenerarXmlFirmarEvento toParametros, bool tlPrimerEvento)
        {
            // Left empty if a non-cast exception is swallowed below, so Encadena can be stored as
            // an empty string.
            string lcEncadena = "";

            try {
                // A first event stores PrimerEvento "S" with an empty previous event, whatever
                // Encadenamiento holds.
                if (tlPrimerEvento)
                {
                    // The verbatim string doubles quotes to escape them; the stored text is
                    // {"PrimerEvento":"S","EventoAnterior":{"TipoEvento":"","FechaHoraHusoGenEvento":"","HuellaEvento":""}}.
                    lcEncadena = @"{""PrimerEvento"":""S"",""EventoAnterior"":{""TipoEvento"":"""",""FechaHoraHusoGenEvento"":"""",""HuellaEvento"":""""}}";

                } else
                {
                    // Incrementamos en 1 el tipo de evento del padre
                    var lcTEvento = Convert.ToString(Convert.ToInt32(toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.TipoEvento) + 1).Trim().PadLeft(2, '0');

                    // The values are concatenated without JSON escaping, so a quote or backslash
                    // in the fingerprint would end up unescaped in the stored text.
                    lcEncadena = "{\"PrimerEvento\":\"\"," +
                                  "\"EventoAnterior\":{\"TipoEvento\":\"" + lcTEvento + "\"," +
                                                      "\"FechaHoraHusoGenEvento\":\"" + toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.FechaHoraHusoGenEvento.ToString() + "\"," +
                                                      "\"HuellaEvento\":\"" + toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.HuellaEvento + "\"" +
                                  "}}";
                }
            } catch(InvalidCastException) {
                // When the type cannot be converted to an integer, the raw values are written
                // unquoted, so this text is not valid JSON for non-numeric values.
                lcEncadena = "{\"PrimerEvento\":\"\"," +
                              "\"EventoAnterior\":{\"TipoEvento\":" + toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.TipoEvento.ToString() + "," +
                                                  "\"FechaHoraHusoGenEvento\":" + toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.FechaHoraHusoGenEvento.ToString() + "," +
                                                  "\"HuellaEvento\":" + toParametros._EventoCom.Encadenamiento.Item_EventoAnterior.HuellaEvento +
                              "}}";
            } catch(Exception) {
                // Por si, se hay casteaban de cualquier otra forma y revienta por algún motivo.
            }

            // Previous-type conversion example: TipoEvento converting to 3 is stored as "04",
            // since one is added and the result is padded to two digits.
            return lcEncadena;
        }

        /// <summary>
        /// Variable de interfaz de implementación de metodos dao para certificación
        /// </summary>
        DataAccess.Interfaz.ICertificationDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.Interfaz.ICertificationDA>();
    }
}
