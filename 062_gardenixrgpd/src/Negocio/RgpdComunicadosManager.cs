/*
 * Produces RGPD communications by extending the generic communications manager. It checks that the
 * template code starts with "RGPD", then writes a data XML with one row per recipient record. Each
 * row combines the company's RGPD add-on contact details, the recipient's own details, and dates
 * and HTML chosen by the template code. It then writes a single-row link XML that names the
 * template, the attachments, the data and response XML paths, and which data columns hold the key
 * and address fields. The paths _cXmlDatos, _cXmlEnlace and _cXmlResp and the error text
 * _MessageError come from the base class and are shared by both XML writers. _RgpdEnviarComunicado
 * runs validation itself and only then hands the request to the base _EnviarComunicado.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.empresa;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

namespace gardenix.rgpd.Negocio {
    public class RgpdComunicadosManager : ComunicadosManager, IRgpdComunicadosOperationProvider {
        #region Constructores
        public RgpdComunicadosManager() : base () { }
        #endregion

        #region Métodos
        /// <summary>
        /// Valida la solicitud de comunicado
        /// * Comunicado RGPD
        /// </summary>
        /// <param name="toSolicitudComunicado"></param>
        /// <param name="mensajeError"></param>
        /// <returns></returns>
        protected override bool validarSolicitud(ISolicitudComunicado toSolicitudComunicado, ref string mensajeError) {
            // The base checks run first; if they fail, their message is kept and the RGPD prefix
            // test is skipped.
            if (!base.validarSolicitud(toSolicitudComunicado, ref mensajeError))
                return false;

            // Only the first four characters are compared, case-sensitively: "rgpd01" is rejected,
            // while "RGPD99" passes here but matches no case in the template switches later, so
            // only the common columns are filled. A code shorter than four characters makes
            // Substring throw instead of returning false.
            if (toSolicitudComunicado._CodigoPlantilla.Substring(0, 4) != "RGPD") {
                mensajeError = "El código de plantilla declarado (" + toSolicitudComunicado._CodigoPlantilla + ") no es un código de plantilla RGPD.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one row per record in _Mantenimientos and writes the table to _cXmlDatos. Any
        /// exception, such as a bad cast, a missing add-on or a column that was not created, is
        /// caught and turned into _MessageError and false.
        /// </summary>
        protected override bool generarXmlDatos(ISolicitudComunicado toSolicitudComunicado) {
            try {
                // The old file is removed first, so the existence check after WriteXml reflects
                // only this run.
                if (File.Exists(_cXmlDatos)) File.Delete(_cXmlDatos);

                DataRow datarow = null;
                // The columns depend on the template code, and writing to a column that was not
                // created throws. The template switch below must therefore stay in step with the
                // two switches in crearEstructuraDataTableDatos. For example, RGPD03 has no
                // categorias_tratamientos column and never writes one.
                var dataTable = crearEstructuraDataTableDatos(toSolicitudComunicado._CodigoPlantilla);
                // The company add-on is read once, outside the loop, so every row carries the same
                // delegate data. If _Empresa is null, the ?. gives null and the first delegate
                // field access throws inside the try. With no records, an empty table is written
                // without touching it.
                ExtensionMantenimientoEmpresa loAddonEmpresa = (ExtensionMantenimientoEmpresa)((ewMante)EW_GLOBAL._Empresa)?._Addons["RGPD"];
                // Each record is cast to ewMante for its add-ons and, further down, to
                // IEntidadComunicado for its details. A record that fails either cast aborts the
                // whole file through the catch.
                foreach (ewMante loAddonsEnt in toSolicitudComunicado._Mantenimientos) {
                    datarow = dataTable.NewRow();

                    //********************************
                    //Datos DELEGACIÓN DE PROTECCIÓN DE DATOS (DPD) - responsable
                    datarow["deleg_nombre"] = loAddonEmpresa._Nombre;
                    datarow["deleg_telef"] = loAddonEmpresa._Telefono;
                    datarow["deleg_email"] = loAddonEmpresa._Email;
                    datarow["deleg_razon"] = loAddonEmpresa._Razon_Social;
                    datarow["deleg_cargo"] = loAddonEmpresa._Cargo;
                    datarow["deleg_cif"] = loAddonEmpresa._Cif;
                    datarow["deleg_direcc"] = loAddonEmpresa._Direccion;
                    datarow["deleg_codpos"] = loAddonEmpresa._Codpost;
                    datarow["deleg_poblac"] = loAddonEmpresa._Poblacion;
                    datarow["deleg_provin"] = loAddonEmpresa._Provincia;
                    datarow["deleg_pais"] = loAddonEmpresa._Pais;
                    datarow["deleg_movil"] = loAddonEmpresa._Movil;
                    datarow["deleg_web"] = loAddonEmpresa._Web;
                    datarow["deleg_observ"] = loAddonEmpresa._Observa;

                    //********************************
                    //Datos ENTIDAD
                    var loIAddonEnt = (IEntidadComunicado)loAddonsEnt;
                    // The entity code is kept because campos_valores for RGPD02 and RGPD03 is
                    // built from it.
                    var lcRespoCod = loIAddonEnt._GetCodigo();//Para utilizar en códigos de campos de tratamientos con la Entidad
                    datarow["entidad_codigo"] = lcRespoCod;
                    datarow["entidad_nombre"] = loIAddonEnt._GetNombre();
                    datarow["entidad_direcc"] = loIAddonEnt._GetDireccion();
                    datarow["entidad_codpos"] = loIAddonEnt._GetCodigoPostal();
                    datarow["entidad_poblac"] = loIAddonEnt._GetPoblacion();
                    datarow["entidad_provin"] = loIAddonEnt._GetProvincia();
                    datarow["entidad_pais"] = loIAddonEnt._GetPais();
                    datarow["entidad_telef"] = loIAddonEnt._GetTelefono();
                    datarow["entidad_movil"] = loIAddonEnt._GetMovil();
                    datarow["entidad_email"] = loIAddonEnt._GetEmail();
                    datarow["entidad_cif"] = loIAddonEnt._GetCif();

                    //Datos Locales
                    var loAddonsEnt2 = (ManteExtEntidades)loAddonsEnt._Addons["RGPD"];
                    // Each template fills only its own columns. An unset date is written as an
                    // empty string, and a set date is formatted with EW_GLOBAL._CustomFormatDate.
                    // A code matching no case leaves only the common columns filled.
                    switch (toSolicitudComunicado._CodigoPlantilla) {
                        case "RGPD01":
                            datarow["categorias_tratamientos"] = RgpdConfig._HtmlFromTrataInfo(loAddonsEnt2._CategoriasTratamiento, false);
                            if (loAddonsEnt2._FechaSolicitudConsentimiento == null)
                                datarow["fechasolic"] = "";
                            else
                                datarow["fechasolic"] = ((DateTime)loAddonsEnt2._FechaSolicitudConsentimiento).ToString(EW_GLOBAL._CustomFormatDate);
                            break;
                        // The access template carries both request and grant dates, together with
                        // the category HTML and the field/value HTML for this entity code.
                        case "RGPD02":
                            if (loAddonsEnt2._FechaSolicitudAcceso == null)
                                datarow["fechasolia"] = "";
                            else
                                datarow["fechasolia"] = ((DateTime)loAddonsEnt2._FechaSolicitudAcceso).ToString(EW_GLOBAL._CustomFormatDate);
                            if (loAddonsEnt2._FechaConcesionAcceso == null)
                                datarow["fechaemisa"] = "";
                            else
                                datarow["fechaemisa"] = ((DateTime)loAddonsEnt2._FechaConcesionAcceso).ToString(EW_GLOBAL._CustomFormatDate);
                            datarow["categorias_tratamientos"] = RgpdConfig._HtmlFromTrataInfo(loAddonsEnt2._CategoriasTratamiento, false);
                            datarow["campos_valores"] = RgpdConfig._HtmlFromCamposTrataInfo(loAddonsEnt2._CamposCategoriasTratamiento, lcRespoCod);
                            break;
                        // The portability template writes no category HTML, which matches the
                        // columns created for RGPD03.
                        case "RGPD03":
                            if (loAddonsEnt2._FechaSolicitudPortabilidad == null)
                                datarow["fechasolip"] = "";
                            else
                                datarow["fechasolip"] = ((DateTime)loAddonsEnt2._FechaSolicitudPortabilidad).ToString(EW_GLOBAL._CustomFormatDate);
                            if (loAddonsEnt2._FechaEmisionPortabilidad == null)
                                datarow["fechaemisp"] = "";
                            else
                                datarow["fechaemisp"] = ((DateTime)loAddonsEnt2._FechaEmisionPortabilidad).ToString(EW_GLOBAL._CustomFormatDate);
                            datarow["campos_valores"] = RgpdConfig._HtmlFromCamposTrataInfo(loAddonsEnt2._CamposCategoriasTratamiento, lcRespoCod);
                            break;
                        case "RGPD04":
                            if (loAddonsEnt2._FechaSolicitudSupresion == null)
                                datarow["fechasolis"] = "";
                            else
                                datarow["fechasolis"] = ((DateTime)loAddonsEnt2._FechaSolicitudSupresion).ToString(EW_GLOBAL._CustomFormatDate);
                            if (loAddonsEnt2._FechaAcuseReciboSolicitudSupresion == null)
                                datarow["fechaemiss"] = "";
                            else
                                datarow["fechaemiss"] = ((DateTime)loAddonsEnt2._FechaAcuseReciboSolicitudSupresion).ToString(EW_GLOBAL._CustomFormatDate);
                            if (loAddonsEnt2._FechaInicioBloqueo == null)
                                datarow["fechainblq"] = "";
                            else
                                datarow["fechainblq"] = ((DateTime)loAddonsEnt2._FechaInicioBloqueo).ToString(EW_GLOBAL._CustomFormatDate);
                            // This call passes true where RGPD01 and RGPD02 pass false, so this
                            // HTML is built differently for the suppression template.
                            datarow["categorias_tratamientos"] = RgpdConfig._HtmlFromTrataInfo(loAddonsEnt2._CategoriasTratamiento, true);
                            break;
                    }

                    dataTable.Rows.Add(datarow);
                }

                // IgnoreSchema writes data only, with each row as a "datos" element whose child
                // elements follow column order.
                dataTable.WriteXml(_cXmlDatos, XmlWriteMode.IgnoreSchema);
                if (!File.Exists(_cXmlDatos)) {
                    _MessageError = "No se ha podido generar el xml de datos para el enlace con comunicados, el fichero XML no se ha creado.";
                    return false;
                }
                return true;
            } catch (Exception e) {
                _MessageError = "No se ha podido generar el xml de datos para el enlace con comunicados," + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Builds and writes the one-row "enlace" table. There is no try/catch here, so IO errors
        /// from deleting or writing the file reach the caller, unlike in generarXmlDatos.
        /// </summary>
        protected override bool generarXmlEnlace(ISolicitudComunicado toSolicitudComunicado) {
            if (File.Exists(_cXmlEnlace)) {
                File.Delete(_cXmlEnlace);
            }

            // Cargo el XML
            var dataTable = new DataTable();
            dataTable.TableName = "enlace";
            dataTable.Columns.Add("origen", typeof(string));
            dataTable.Columns.Add("plantilla", typeof(string));
            dataTable.Columns.Add("rgpdcarp", typeof(string));
            dataTable.Columns.Add("rgpdfadj", typeof(string));
            dataTable.Columns.Add("xmldatos", typeof(string));
            dataTable.Columns.Add("xmlresp", typeof(string));
            dataTable.Columns.Add("nomclave", typeof(string));
            dataTable.Columns.Add("nomdirec", typeof(string));
            dataTable.Columns.Add("nomcp", typeof(string));
            dataTable.Columns.Add("nompob", typeof(string));
            dataTable.Columns.Add("nomprov", typeof(string));
            dataTable.Columns.Add("nomemail", typeof(string));
            dataTable.Columns.Add("conciliar", typeof(bool));
            dataTable.Columns.Add("tipo_envio", typeof(int));

            DataRow datarow = dataTable.NewRow();
            datarow["origen"] = toSolicitudComunicado._NombreOrigen;
            datarow["plantilla"] = toSolicitudComunicado._CodigoPlantilla;
            // -1 is kept for templates that are not multiformat, where no delivery type is chosen
            // here.
            datarow["tipo_envio"] = -1;

            // Si la plantilla es multiformato el UI va utilizar el tipo de envío que genere el método de enlace para evitar que el UI muestre un modal.
            if (new PlantillasComunicados(toSolicitudComunicado._CodigoPlantilla)._TipoEnvio == TipoEnvioPlantillas.Multiformato) {
                var loTipoEnvio = new frmSelectTipoEnvio();
                loTipoEnvio._ShowDialog();

                // Any dialog result other than OK, such as closing the window, stops generation
                // before any attachment check or file write.
                if (loTipoEnvio.DialogResult != System.Windows.Forms.DialogResult.OK) {
                    this._MessageError = "No se continuará con la generación del comunicado." + Environment.NewLine + Environment.NewLine + "El usuario ha cancelado la ejecución al seleccionar el tipo de envío.";
                    return false;
                }

                // The chosen delivery type enum is stored as its integer value.
                datarow["tipo_envio"] = Convert.ToInt32(loTipoEnvio._TipoEnvio);
            }
            datarow["rgpdcarp"] = "RGPD";
            // Attachment paths are joined with "|", and blank entries are skipped. For example,
            // ["a.pdf", "", "b.pdf"] gives "a.pdf|b.pdf". The first path that does not exist stops
            // the loop and fails the whole link, and no file is written.
            if (toSolicitudComunicado._RutasFicheros.Count() > 0) {
                var lbExistenFicheros = true;
                var lcFicheroNotExists = "";
                var lcFicheros = "";
                foreach (var lcRuta in toSolicitudComunicado._RutasFicheros) {
                    if (string.IsNullOrWhiteSpace(lcRuta))
                        continue;
                    if (!File.Exists(lcRuta)) {
                        lcFicheroNotExists = lcRuta;
                        lbExistenFicheros = false;
                        break;
                    }
                    // The separator is added only once something has already been collected, so
                    // the string never starts with "|".
                    lcFicheros = lcFicheros + (string.IsNullOrWhiteSpace(lcFicheros) ? "" : "|") + lcRuta;
                }
                if (!lbExistenFicheros) {
                    _MessageError = "El fichero que se pretende adjuntar al comunicado " + lcFicheroNotExists.Trim() + " no existe. No se generará el fichero de enlace a comunicado.";
                    return false;
                }
                datarow["rgpdfadj"] = lcFicheros;
            } else {
                datarow["rgpdfadj"] = "";
            }
            // The link file points to the data XML by path, so the data XML's path must already be
            // set when this is written.
            datarow["xmldatos"] = _cXmlDatos;
            datarow["xmlresp"] = _cXmlResp;
            // These are column names in the data XML, not values. They must match the names used
            // in crearEstructuraDataTableDatos and generarXmlDatos.
            datarow["nomclave"] = "entidad_codigo";
            datarow["nomdirec"] = "entidad_direcc";
            datarow["nomcp"] = "entidad_codpos";
            datarow["nompob"] = "entidad_poblac";
            datarow["nomprov"] = "entidad_provin";
            datarow["nomemail"] = "entidad_email";
            datarow["conciliar"] = false;
            dataTable.Rows.Add(datarow);

            // Generar el XML
            dataTable.WriteXml(_cXmlEnlace, XmlWriteMode.IgnoreSchema);

            if (!File.Exists(_cXmlEnlace)) {
                _MessageError = "No se ha podido generar el xml de enlace con comunicados.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Crear la estructura del DataTable que se envia (*.xml) al motor de comunicados
        /// Diferentes campos en función del tipo de comunicado
        /// </summary>
        /// <param name="tcCodigoPlantilla"></param>
        /// <returns></returns>
        private DataTable crearEstructuraDataTableDatos(string tcCodigoPlantilla) {
            // Columns are added in a fixed order: entity basics, some delegate fields, template
            // dates, entity address, the remaining delegate fields, then template HTML. This order
            // becomes the element order in the written XML.
            var dataTable = new DataTable();
            dataTable.TableName = "datos";
            //Datos ENTIDAD
            dataTable.Columns.Add("entidad_codigo", typeof(string));
            dataTable.Columns.Add("entidad_nombre", typeof(string));
            dataTable.Columns.Add("entidad_telef", typeof(string));
            dataTable.Columns.Add("entidad_email", typeof(string));
            dataTable.Columns.Add("entidad_cif", typeof(string));
            //Datos REPRESENTANTE
            dataTable.Columns.Add("deleg_nombre", typeof(string));
            dataTable.Columns.Add("deleg_telef", typeof(string));
            dataTable.Columns.Add("deleg_movil", typeof(string));
            //Variables reservadas en función del tipo de plantilla
            switch (tcCodigoPlantilla) {
                // These names must match the date columns written for the same code in
                // generarXmlDatos.
                case "RGPD01":
                    dataTable.Columns.Add("fechasolic", typeof(string));
                    break;
                case "RGPD02":
                    dataTable.Columns.Add("fechasolia", typeof(string));
                    dataTable.Columns.Add("fechaemisa", typeof(string));
                    break;
                case "RGPD03":
                    dataTable.Columns.Add("fechasolip", typeof(string));
                    dataTable.Columns.Add("fechaemisp", typeof(string));
                    break;
                case "RGPD04":
                    dataTable.Columns.Add("fechasolis", typeof(string));
                    dataTable.Columns.Add("fechaemiss", typeof(string));
                    dataTable.Columns.Add("fechainblq", typeof(string));
                    break;
            }
            dataTable.Columns.Add("entidad_direcc", typeof(string));
            dataTable.Columns.Add("entidad_codpos", typeof(string));
            dataTable.Columns.Add("entidad_poblac", typeof(string));
            dataTable.Columns.Add("entidad_provin", typeof(string));
            dataTable.Columns.Add("entidad_pais", typeof(string));
            dataTable.Columns.Add("entidad_movil", typeof(string));
            //Datos DELEGACIÓN DE PROTECCIÓN DE DATOS (DPD) - responsable
            dataTable.Columns.Add("deleg_razon", typeof(string));
            dataTable.Columns.Add("deleg_cargo", typeof(string));
            dataTable.Columns.Add("deleg_cif", typeof(string));
            dataTable.Columns.Add("deleg_direcc", typeof(string));
            dataTable.Columns.Add("deleg_codpos", typeof(string));
            dataTable.Columns.Add("deleg_poblac", typeof(string));
            dataTable.Columns.Add("deleg_provin", typeof(string));
            dataTable.Columns.Add("deleg_pais", typeof(string));
            dataTable.Columns.Add("deleg_web", typeof(string));
            dataTable.Columns.Add("deleg_email", typeof(string));
            dataTable.Columns.Add("deleg_observ", typeof(string));
            //Variables reservadas en función del tipo de plantilla
            switch (tcCodigoPlantilla) {
                // RGPD03 gets only campos_valores, and RGPD04 gets only categorias_tratamientos.
                // An unknown code adds neither.
                case "RGPD01":
                    dataTable.Columns.Add("categorias_tratamientos", typeof(string));
                    break;
                case "RGPD02":
                    dataTable.Columns.Add("categorias_tratamientos", typeof(string));
                    dataTable.Columns.Add("campos_valores", typeof(string));
                    break;
                case "RGPD03":
                    dataTable.Columns.Add("campos_valores", typeof(string));
                    break;
                case "RGPD04":
                    dataTable.Columns.Add("categorias_tratamientos", typeof(string));
                    break;
            }
            return dataTable;
        }
        #endregion

        /// <summary>
        /// Método público que implementa la interficie que proporcionará los servicios relacionados con el envío de comunicados en el addon RGPD.
        /// Los método genericos los proporcionará el "padre" (clase base de esta clase), mientras que los específicos de RGPD serán implementados por esta clase.
        /// </summary>
        /// <param name="toSolicitud">Solicitud de comunicado rellenada con la información concreta de esta llamada.</param>
        /// <returns>La respuesta al comunicado.</returns>
        public IRespuestaComunicado _RgpdEnviarComunicado(ISolicitudComunicado toSolicitud) {
            var lcError = "";

            // A failed validation returns a not-executed response with an empty file list, and the
            // base send is never reached.
            if (validarSolicitud(toSolicitud, ref lcError) == false) {
                return new RespuestaComunicado() {
                    _Ejecutado = false,
                    _MessageError = lcError,
                    _RutasFicheros = new List<string>()
                };
            }
            // Only validated requests reach the base send.
            var loRespComuniacdo = _EnviarComunicado(toSolicitud);
            return loRespComuniacdo;
        }
    }
}
