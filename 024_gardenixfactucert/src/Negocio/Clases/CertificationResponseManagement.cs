using System;
using System.IO;
using System.Xml;
using System.Diagnostics;

using brinoria.@global;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.DataAccess.Dto;
using brinoria.objetos;
using brinoria.db;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase de datos certficación de Sistemas Informaticos de facturación.
    /// </summary>
    public class CertificationResponseManagement
    {
        /// <summary>
        /// Actualiza en fenvioscert las incidencias del envio de documentos
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="motivo"></param>
        /// <returns></returns>
        internal bool ActualizarIncidenciaEstvericert(EnvioPendiente docPendiente, string motivo)
        {
            // Thin wrappers follow: each passes straight through to the data layer and returns its
            // success flag unchanged.
            return DataAccess.ActualizarIncidenciaEstvericert(docPendiente, motivo);
        }

        /// <summary>
        /// Actualiza en fenvioscert la ruta de recepción del documento
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="ruta"></param>
        /// <returns></returns>
        internal bool ActualizarXmlRespEstvericert(EnvioPendiente docPendiente, string ruta)
        {
            return DataAccess.ActualizarXmlrespEstvericert(docPendiente, ruta);
        }

        /// <summary>
        /// Actaliza el estado de recepción de documentos en veri*factu
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="estado"></param>
        /// <returns></returns>
        internal bool ActualizarEstadoEstvericert(EnvioPendiente docPendiente, int estado)
        {
            return DataAccess.ActualizarEstadoEstvericert(docPendiente, estado);
        }

        /// <summary>
        /// Actualiza el estado administrativo que tiene documento enviado a la AEAT en veri*factu
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="estadoadm"></param>
        /// <returns></returns>
        internal bool ActualizarEstadoadmEstvericert(EnvioPendiente docPendiente, int estadoadm)
        {
            return DataAccess.ActualizarEstadoadmEstvericert(docPendiente, estadoadm);
        }

        /// <summary>
        /// Actualiza el código de seguiento del envío de documentos en veri*factu
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="csv"></param>
        /// <returns></returns>
        internal bool ActualizarCsvEstvericert(EnvioPendiente docPendiente, string csv)
        {
            // Null or blank codes are normalized to an empty string so the data layer never
            // receives null.
            if (string.IsNullOrWhiteSpace(csv))
                csv = "";

            return DataAccess.ActualizarCsvEstvericert(docPendiente, csv);
        }



        /// <summary>
        /// Wrappers over the batch send tables; the C_ methods take the batch header, and the D_
        /// methods take a batch or a single pending document.
        /// </summary>
        internal bool InsertRegistroD_Fenvnver(Envios oEnvios, int estado, string outputFilename)
        {
            return DataAccess.InsertRegistroD_Fenvnver(oEnvios, estado, outputFilename);
        }

        internal bool ActualizarEstadoC_Envnver(Envios oEnvios, int estado)
        {
            return DataAccess.ActualizarEstadoC_Envnver(oEnvios, estado);
        }

        internal bool ActualizarIncidenciaC_Envnver(Envios oEnvios, string incidencias)
        {
            return DataAccess.ActualizarIncidenciaC_Envnver(oEnvios, incidencias);
        }

        internal bool ActualizarEstadoD_Fenvnver(Envios envios, int estado)
        {
            return DataAccess.ActualizarEstadoD_Fenvnver(envios, estado);
        }

        internal bool ActualizarEstadoD_Envnver(EnvioPendiente docPendiente, int estado)
        {
            return DataAccess.ActualizarEstadoD_Envnver(docPendiente, estado);
        }

        internal bool ActualizarIncidenciaD_Envnver(EnvioPendiente docPendiente, string motivo)
        {
            return DataAccess.ActualizarIncidenciaD_Envnver(docPendiente, motivo);
        }

        /// <summary>
        /// Returns whatever line number the data layer computes for the batch detail; no validation
        /// is done here.
        /// </summary>
        internal int ObtenerLineaD_Fenvnver(Envios envios)
        {
            return DataAccess.ObtenerLineaD_Fenvnver(envios);
        }

        internal bool ActualizarIncidenciaD_Fenvnver(Envios envios, string motivo)
        {
            return DataAccess.ActualizarIncidenciaD_Fenvnver(envios, motivo);
        }

        internal bool ActualizarXMLRespD_Fenvnver(Envios envios, string outputFilenameResp, string csv)
        {
            return DataAccess.ActualizarXMLRespD_Fenvnver(envios, outputFilenameResp, csv);
        }

        internal bool ActualizarFechaEnC_Envnver(Envios oEnvios)
        {
            return DataAccess.ActualizarFechaEnC_Envnver(oEnvios);
        }

        /// <summary>
        /// Guarda un registro con la notificación de respuesta recibida por el envío para su seguimiento
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="eTipoRespuesta"></param>
        /// <param name="mensajeMotivo"></param>
        /// <param name="ficheroEnvio"></param>
        /// <returns></returns>
        internal bool InsertarNotificacionRespuesta(EnvioPendiente docPendiente, TipoRegistroCertif eTipoRespuesta, string mensajeMotivo, string ficheroEnvio)
        {
            // integramos el tipo y la respuesta
            int lnTipoRespuesta = (int)eTipoRespuesta;
            // Document identifiers are copied before the VeriFactu block so the final insert uses
            // the values from the pending document.
            string lcUsuario = docPendiente.Usuario;
            string lcSerieTicket = docPendiente.Letra;
            string lcNumDoc = docPendiente.Numero;
            string lcNumBorrador = docPendiente.Borrador;
            bool lbEsTicket = docPendiente.EsTicket;
            bool lbEsAnulacion = docPendiente.EsAnulacion;

            // Obtenernos el nombre del fichero de respuesta y si esta duplicado, le cambiaremos el nombre
            string nombreFicheroEnvio = string.IsNullOrWhiteSpace(ficheroEnvio) ? docPendiente.GetXMLFileName() : ficheroEnvio;
            // Runs before the VeriFactu branch because the state is read from the file name this
            // returns; it may move an existing file as a side effect.
            string lcNombreFicheroRespuesta = this.GestionarDuplicidadFicheroRespuesta(nombreFicheroEnvio);

            // The response path and the overall state are updated only in VeriFactu mode; in other
            // modes only the notification row is written.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                // The returned success flag is ignored, so a failed update does not stop the
                // notification insert.
                ActualizarXmlRespEstvericert(docPendiente, lcNombreFicheroRespuesta);

                // Comprobamos si la respuesta existe y obtenienmos la información de si las faturación han sido todas correctas
                string estadoEnvioXml = ObtenerEstadoEnvioRespuestaXml(lcNombreFicheroRespuesta);
                // An empty state (no file, unreadable XML, or no FechaFinVeriFactu) leaves the
                // cancellation send states untouched.
                if (!string.IsNullOrWhiteSpace(estadoEnvioXml))
                {
                    switch (estadoEnvioXml)
                    {
                        case "Correcto":
                        // A partially correct submission is treated the same as a fully correct
                        // one: send state 1, administrative state 1.
                        case "ParcialmenteCorrecto":
                            ActualizarEstadosEnviosBaja(1, 1);
                            break;

                        case "Incorrecto":
                            // Any other state text (for example AceptadoConErrores) matches no
                            // case and changes nothing.
                            ActualizarEstadosEnviosBaja(2, 3); // fenvnver estado de pendiente - estado_adm de incorrecto
                            break;
                    }
                }
            }          

            // The date stored is the moment this reply is processed, not the time of the original
            // submission.
            return InsertarNotificacionRespuesta(lnTipoRespuesta, lcUsuario, lcSerieTicket, lcNumDoc, lcNumBorrador, DateTime.Now, lbEsTicket, lbEsAnulacion, mensajeMotivo, lcNombreFicheroRespuesta);
        }

        /// <summary>
        /// Guarda un registro con la notificación de respuesta recibida por el envío para su seguimiento
        /// </summary>
        /// <param name="docPendiente"></param>
        /// <param name="eTipoRespuesta"></param>
        /// <param name="mensajeMotivo"></param>
        /// <returns></returns>
        internal bool InsertarNotificacionRespuesta(EnvioPendiente docPendiente, TipoRegistroCertif eTipoRespuesta, string mensajeMotivo = "")
        {
            // An empty file name makes the main overload fall back to the pending document's own
            // XML file name.
            return InsertarNotificacionRespuesta(docPendiente, eTipoRespuesta, mensajeMotivo, "");
        }

        internal bool InsertarNotificacionRespuesta(int tipoRespuesta, string usuario, string serieTicket, 
                                                    string numDoc, string numBorrador, DateTime fechaEnvio, bool esTicket, bool esAnulacion, 
                                                    string mensajeMotivo = "", string nombreFicheroRespuesta = "")
        {
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // The int is cast to the enum without a range check; an undefined value still gets
            // stored, with whatever description the enum helper gives.
            TipoRegistroCertif loTipoRegistro = (TipoRegistroCertif)tipoRespuesta;

            // The line number is scoped by company, fiscal year, series and draft number, taken
            // from the current session.
            int lnLinea = DataAccess.ObternerMaxLineaFcregcert(lcEmpresa, lcEjercicio, serieTicket, numBorrador);

            // nos quedamos con el nombre del fichero de respuesta sin la ruta, solo nos interesa el nombre
            if (!string.IsNullOrWhiteSpace(nombreFicheroRespuesta))
            {
                // Only the file name is kept, so reading the file back requires knowing its
                // folder.
                nombreFicheroRespuesta = Path.GetFileName(nombreFicheroRespuesta);
            }

            FcregcertDTO loDatos = new FcregcertDTO()
            {
                Usuario = usuario,
                Empresa = lcEmpresa,
                Ejercicio = lcEjercicio,
                Letra = serieTicket,
                Numero = numDoc,
                Borrador = numBorrador,
                Fecha = fechaEnvio,
                Tipo_doc = esTicket ? 2 : 1, // si es ticket 2, sino 1, en esta tabla solo habrán tickets o registro de facturación
                Linea = lnLinea,
                Tipo = tipoRespuesta,
                Motivo = string.IsNullOrWhiteSpace(mensajeMotivo) ? loTipoRegistro.__GetDescription() : mensajeMotivo,
                XmlResp = nombreFicheroRespuesta
            };
            // Tipo_doc is always 1 or 2 here; any non-ticket document is recorded as an invoicing
            // record.
            return DataAccess.InsertarRegistroFcregcert(loDatos);
        }

        internal bool ActualizarEstadosEnviosBaja(int estadoenv, int estadoadm)
        {
            // Takes only the two states and no document, so it applies to whatever set the data
            // layer selects.
            return DataAccess.ActualizarEstadosEnviosBaja(estadoenv, estadoadm);
        }

        /// <summary>
        /// La AEAT intentará enviar siempre datos ya enviados, lo que ocastona que en nuesto servodor
        /// se sobrescriban los XML de respuesta, por lo que pasaremos a denominar el nuevo XML además de lo establecido, con un contador.
        /// </summary>
        /// <param name="outputFilename"></param>
        private string GestionarDuplicidadFicheroRespuesta(string outputFilename)
        {
            // The reply is looked for in a "respuesta" subfolder next to the sent file: C:\x\A.xml
            // maps to C:\x\respuesta\A_Resp.xml.
            string lcNombreFileSinExtension = Path.GetFileNameWithoutExtension(outputFilename);
            string lcNombreFileRespuesta = Path.GetDirectoryName(outputFilename);
            lcNombreFileRespuesta = Path.Combine(lcNombreFileRespuesta, "respuesta");

            string lcFichRespNombre = lcNombreFileSinExtension + "_Resp";
            string lcFichRespNombreSinCont = lcFichRespNombre + ".xml";
            string lcFichRespConNombreConCont = System.IO.Path.Combine(lcNombreFileRespuesta, lcFichRespNombreSinCont);

            try
            {
                // Returns early in VeriFactu mode, so the existing file is reused and never
                // renamed.
                if (File.Exists(lcFichRespConNombreConCont))
                {
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    {
                        return lcFichRespConNombreConCont;
                    }

                    // Indicamos con que nombre vamos a guardar el nuevo fichero XML
                    string lcFilenameRespuesta = lcFichRespNombre + DateTime.Now.ToString("ddMMyyyy-HHmmss") + ".xml";

                    //Movemos el fichero con el nombre anterior al nombre nuevo
                    string lcFilenameRespuestaAnterior = System.IO.Path.Combine(lcNombreFileRespuesta, lcFilenameRespuesta);
                    // Two renames within the same second produce the same target name, and
                    // File.Move throws if that file already exists.
                    File.Move(lcFichRespConNombreConCont, lcFilenameRespuestaAnterior);
                    // Only the file name is returned here, without the folder, unlike the full
                    // paths returned in the other branches.
                    return lcFilenameRespuesta;
                }
                else
                {
                    // A missing XML in VeriFactu mode falls back to an .html reply with the same
                    // base name.
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    {
                        //veriFACTU - La respuesta es en formato html 
                        string rutaeaat = lcFichRespConNombreConCont.Replace(".xml", ".html");
                        // Replace changes every ".xml" in the path, including one inside a folder
                        // name.
                        if (File.Exists(rutaeaat)) return rutaeaat;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any file error is rethrown wrapped, with the original as the inner exception, so
                // the caller's insert never runs.
                throw new Exception("Error manipulando el fichero de respuesta", ex);
            }
            // An empty result means no reply file was found; downstream, the state check then
            // returns empty.
            return string.Empty;
        }

        /// <summary>
        /// Busca en el fichero de respuesta xml la etiqueta FechaFinVeriFactu y, si está informada, devuelve el estado del envío.
        /// </summary>
        private string ObtenerEstadoEnvioRespuestaXml(string nombreFicheroRespuesta)
        {
            try
            {
                // Every failure path returns empty instead of throwing, so the caller cannot
                // distinguish a missing file from a file without a final date.
                if (string.IsNullOrWhiteSpace(nombreFicheroRespuesta))
                {
                    return string.Empty;
                }

                string rutaFichero = nombreFicheroRespuesta;

                // A relative name without a folder returns empty; one with a folder is checked
                // against the current directory.
                if (!Path.IsPathRooted(nombreFicheroRespuesta))
                {
                    var base_path = Path.GetDirectoryName(nombreFicheroRespuesta);
                    if (string.IsNullOrWhiteSpace(base_path))
                    {
                        return string.Empty;
                    }
                    rutaFichero = nombreFicheroRespuesta;
                }

                if (!File.Exists(rutaFichero))
                {
                    return string.Empty;
                }

                // Leer el contenido del archivo XML
                string contenidoXml = File.ReadAllText(rutaFichero);
                // Blank files are skipped before parsing, so LoadXml is not handed empty text.
                if (string.IsNullOrWhiteSpace(contenidoXml))
                {
                    return string.Empty;
                }

                // Crear un objeto XmlDocument y cargar el contenido del archivo XML
                XmlDocument documentoXml = new XmlDocument();
                // An HTML reply usually fails XML parsing here and ends in the catch, which
                // returns empty.
                documentoXml.LoadXml(contenidoXml);

                // Verificar sin hubo fallo al enviar
                XmlNodeList xmlEstadoFechaFinVeriFactu = documentoXml.GetElementsByTagName("FechaFinVeriFactu");
                // Tags are matched by local name in any namespace, and only the first
                // FechaFinVeriFactu is checked.
                if (xmlEstadoFechaFinVeriFactu != null && xmlEstadoFechaFinVeriFactu.Count > 0 && !string.IsNullOrWhiteSpace(xmlEstadoFechaFinVeriFactu[0].InnerText))
                {
                    // Only the first EstadoEnvio in the document is returned, as its raw text.
                    XmlNodeList xmlEstadoEnvio = documentoXml.GetElementsByTagName("EstadoEnvio");
                    if (xmlEstadoEnvio != null && xmlEstadoEnvio.Count > 0)
                    {
                        // Retornamos el estado del envío de la factura (correcto, incorrecto, aceptado con errores)
                        return xmlEstadoEnvio[0].InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                // Trace output is written only while a debugger is attached; otherwise the error
                // is silent.
                System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, $"Error al extraer FechaFinVeriFactu del XML: {ex.Message}", "FACTUCERT");
            }

            return string.Empty;
        }

        /// <summary>
        /// Variable de interfaz de implementación de metodos dao para certificación
        /// </summary>
        DataAccess.Interfaz.ICertificationDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.Interfaz.ICertificationDA>();

    }
}
