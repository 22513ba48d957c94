/*
 * Prepares SEPA mandate communications as two XML files for the Comunicados component. The data
 * file has one row per customer and mandate. The link file names the template, the data and
 * response file paths, and the data columns that hold the key, address and email. validarSolicitud
 * runs the base checks and then requires the request's customer, mandate, email and quota-name
 * lists to line up by position. generarXmlDatos and generarXmlEnlace each delete any earlier file,
 * write a fresh one, and report failure through _MessageError and a false return.
 */
namespace brinoria.cliente
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.functions;
    using brinoria.interficies;

    using CallaBex.S50.Comunicados.Negocio.Clases;
    using CallaBex.S50.Comunicados.Visual.Forms;
    public class SepaComunicadosManager : ComunicadosManager
    {
        public SepaComunicadosManager() : base()
        {
        }



        /// <summary>
        /// The lists are matched by index, so their counts must agree: with 3 customers and 2
        /// mandates, the request is rejected with a message giving both counts. The email and
        /// quota-name lists are optional and are checked only when they are non-null and non-empty.
        /// </summary>
        protected override bool validarSolicitud(ISolicitudComunicado toSolicitudComunicado, ref string mensajeError)
        {
            if (!base.validarSolicitud(toSolicitudComunicado, ref mensajeError))
            {
                return false;
            }

            SepaSolicitudComunicado lSolicitudComunicado = (SepaSolicitudComunicado)toSolicitudComunicado;
            if (lSolicitudComunicado._Mantenimientos.Count() != lSolicitudComunicado._Mandatos.Count())
            {
                mensajeError = "El nº de elementos de la lista de clientes (" + lSolicitudComunicado._Mantenimientos.Count() + ") no coincide con el nº de elementos de la lista de mandatos (" + lSolicitudComunicado._Mandatos.Count() + ").";
                return false;
            }

            if (lSolicitudComunicado._Emails != null && lSolicitudComunicado._Emails.Count > 0 &&
                lSolicitudComunicado._Mantenimientos.Count() != lSolicitudComunicado._Emails.Count())
            {
                mensajeError = "El nº de elementos de la lista de clientes (" + lSolicitudComunicado._Mantenimientos.Count() + ") no coincide con el nº de elementos de la lista de emails (" + lSolicitudComunicado._Emails.Count() + ").";
                return false;
            }

            if (lSolicitudComunicado._NombresCuotas != null && lSolicitudComunicado._NombresCuotas.Count > 0 &&
                lSolicitudComunicado._Mantenimientos.Count() != lSolicitudComunicado._NombresCuotas.Count())
            {
                mensajeError = "El nº de elementos de la lista de clientes (" + lSolicitudComunicado._Mantenimientos.Count() + ") no coincide con el nº de elementos de la lista de nombres cuotas (" + lSolicitudComunicado._NombresCuotas.Count() + ").";
                return false;
            }

            // Any customer with a blank code, or any blank mandate, rejects the whole request, and
            // the message reports how many were found.
            int vacios = lSolicitudComunicado._Mantenimientos.Where(x => string.IsNullOrWhiteSpace(x._Codigo)).Count();
            if (vacios > 0)
            {
                mensajeError = "Se han detectado " + vacios.ToString().Trim() + " elementos vacíos en la lista de clientes.";
                return false;
            }

            int vaciosmandtos = lSolicitudComunicado._Mandatos.Where(x => string.IsNullOrWhiteSpace(x)).Count();
            if (vaciosmandtos > 0)
            {
                mensajeError = "Se han detectado " + vaciosmandtos.ToString().Trim() + " elementos vacíos en la lista de mandatos.";
                return false;
            }

            return true;
        } // validarSolicitud

        /// <summary>
        /// Genera el fichero XML de datos que usará Comunicados.
        /// </summary>
        /// <param name="toSolicitudComunicado"></param>
        /// <returns></returns>
        protected override bool generarXmlDatos(ISolicitudComunicado toSolicitudComunicado)
        {
            // Builds the data table row by row and writes it to _cXmlDatos. Any exception,
            // including an index past the end of _Mandatos, is caught and turned into
            // _MessageError with a false result.
            bool lbRetorno = false;
            string lcMandato = "";
            string lcEmail;
            string lcNombCuota;
            SepaSolicitudComunicado lSolicitudComunicado = (SepaSolicitudComunicado)toSolicitudComunicado;

            try
            {
                //Nos aseguraramos de que está eliminado el fichero XML de datos
                if (File.Exists(this._cXmlDatos))
                {
                    // Removing the old file first means the existence check after writing passes
                    // only if this run produced the file.
                    File.Delete(this._cXmlDatos);
                }
                DataRow ldrFila = null;
                DataTable lTablaDatos = crearEstructuraDataTableDatos();
                // liIndice is the position in the customer list and is also used for the mandate,
                // email and quota-name lists. It advances even for skipped customers, so the lists
                // stay aligned.
                int liIndice = 0;

                foreach (Cliente item in lSolicitudComunicado._Mantenimientos)
                {
                    lcMandato = lSolicitudComunicado._Mandatos[liIndice];

                    // A blank mandate, or one not found among the customer's related mandates,
                    // produces no row for that customer.
                    if (string.IsNullOrWhiteSpace(lcMandato))
                    {
                        liIndice = liIndice + 1;
                        continue;
                    }

                    // Takes the first related mandate whose code equals the requested one.
                    var mandatosParse = (from x in item._TRelMandatos._Items
                                         where x._Mandato == lcMandato
                                         select x).FirstOrDefault();

                    if (mandatosParse == null)
                    {
                        liIndice = liIndice + 1;
                        continue;
                    }

                    ldrFila = lTablaDatos.NewRow();
                    ldrFila["codigo"] = item._Codigo;
                    ldrFila["nombre"] = item._Nombre;
                    ldrFila["direccion"] = item._Direccion;
                    ldrFila["codpost"] = item._CodPost;
                    ldrFila["poblacion"] = item._Poblacion;
                    ldrFila["provincia"] = item._Provincia;
                    ldrFila["cif"] = item._NIF;

                    // Email precedence: the request's email at this position when present and
                    // non-blank, then the customer's billing email, then the general email.
                    if (lSolicitudComunicado._Emails != null && liIndice <= (lSolicitudComunicado._Emails.Count - 1) && !string.IsNullOrWhiteSpace(lSolicitudComunicado._Emails[liIndice]))
                    {
                        lcEmail = lSolicitudComunicado._Emails[liIndice];
                    }
                    else
                    {
                        lcEmail = item._EmailFacturacion;
                        if (string.IsNullOrWhiteSpace(lcEmail))
                        {
                            lcEmail = item._Email;
                        }
                    }
                    ldrFila["email"] = lcEmail;
                    // A customer without a country gets the fixed code "034"; the country name is
                    // then read through Paises for whichever code was chosen.
                    if (!string.IsNullOrWhiteSpace(item._Pais))
                    {
                        ldrFila["pais"] = item._Pais;
                    }
                    else
                    {
                        ldrFila["pais"] = "034";
                    }

                    Paises lePaises = new Paises(Convert.ToString(ldrFila["pais"]));
                    ldrFila["nompais"] = lePaises._Nombre;

                    // The quota name is optional for each position; a missing or blank list entry
                    // leaves an empty string.
                    if (lSolicitudComunicado._NombresCuotas != null && liIndice <= (lSolicitudComunicado._NombresCuotas.Count() - 1) && !string.IsNullOrWhiteSpace(lSolicitudComunicado._NombresCuotas[liIndice]))
                    {
                        lcNombCuota = lSolicitudComunicado._NombresCuotas[liIndice];
                    }
                    else
                    {
                        lcNombCuota = "";
                    }
                    ldrFila["nomcuota"] = lcNombCuota;


                    ldrFila["mandato"] = mandatosParse._Mandato;

                    // Dates are written as short date strings in the current culture, and a
                    // missing date becomes an empty string, since every column of the table is
                    // typed as string.
                    if (mandatosParse._FechaFin != null)
                    {
                        ldrFila["fecha_fin"] = Convert.ToDateTime(mandatosParse._FechaFin).ToShortDateString();
                    }
                    else
                    {
                        ldrFila["fecha_fin"] = "";
                    }

                    if (mandatosParse._FechaCarta != null)
                    {
                        ldrFila["fecha_cart"] = Convert.ToDateTime(mandatosParse._FechaCarta).ToShortDateString();
                    }
                    else
                    {
                        ldrFila["fecha_cart"] = "";
                    }

                    if (mandatosParse._FechaFirma != null)
                    {
                        ldrFila["fecha_fir"] = Convert.ToDateTime(mandatosParse._FechaFirma).ToShortDateString();
                    }
                    else
                    {
                        ldrFila["fecha_fir"] = "";
                    }

                    ldrFila["poblac_fir"] = mandatosParse._PoblacionFirma;
                    ldrFila["nomconcepm"] = mandatosParse._NombreConcepto;

                    ldrFila["iban"] = mandatosParse._CliIbanCtaBancaria;
                    ldrFila["bic"] = mandatosParse._CliBicCtaBancaria;

                    // Payment type 1 marks the recurring box and type 2 the one-off box with "X";
                    // any other value leaves both empty.
                    ldrFila["pago_recur"] = (mandatosParse._TipoPago == 1 ? "X" : "");
                    ldrFila["pago_unico"] = (mandatosParse._TipoPago == 2 ? "X" : "");

                    ldrFila["perspago"] = mandatosParse._PersPago;

                    ldrFila["emprcif"] = mandatosParse._EmpNif;
                    ldrFila["emprnom"] = mandatosParse._EmpNombre;
                    ldrFila["emprnom2"] = mandatosParse._EmpNombre2;
                    ldrFila["emprdirec"] = mandatosParse._EmpDireccion;
                    ldrFila["emprcodpos"] = mandatosParse._EmpCodPos;
                    ldrFila["emprpob"] = mandatosParse._EmpPoblacion;
                    ldrFila["emprprov"] = mandatosParse._EmpProvincia;
                    // The company country is written by name; without a company country code, the
                    // name "ESPAÑA" is used directly.
                    if (!string.IsNullOrWhiteSpace(mandatosParse._EmpPais))
                    {
                        Paises lePaise = new Paises(mandatosParse._EmpPais);
                        ldrFila["emprpais"] = lePaise._Nombre;
                    }
                    else
                    {
                        ldrFila["emprpais"] = "ESPAÑA";
                    }

                    lTablaDatos.Rows.Add(ldrFila);

                    liIndice = liIndice + 1;
                }

                // Written without a schema, so the file holds only the "datos" rows; if the file
                // still does not exist afterwards, the method fails with a message.
                lTablaDatos.WriteXml(this._cXmlDatos, XmlWriteMode.IgnoreSchema);
                if (!File.Exists(this._cXmlDatos))
                {
                    this._MessageError = "No se ha podido generar el xml de datos para el enlace con comunicados, el fichero XML no se ha creado.";
                    lbRetorno = false;
                }
                else
                {
                    lbRetorno = true;
                }
            }
            catch (Exception ex)
            {
                lbRetorno = false;
                this._MessageError = "No se ha podido generar el xml de datos para el enlace con comunicados," + ex.Message;
            }

            return lbRetorno;
        } //generarXmlDatos

        /// <summary>
        /// Genera el fichero XML de enlace que usará Comunicados.
        /// </summary>
        /// <param name="toSolicitudComunicado"></param>
        /// <returns></returns>
        protected override bool generarXmlEnlace(ISolicitudComunicado toSolicitudComunicado)
        {
            //Nos aseguraramos de que está eliminado el fichero XML de enlace
            if (File.Exists(this._cXmlEnlace))
            {
                File.Delete(this._cXmlEnlace);
            }

            // Builds a single-row "enlace" table describing the job: origin, template, file paths,
            // and the data columns that hold the key, address parts and email.
            DataTable ltTablaEnlaces = new DataTable();
            ltTablaEnlaces.TableName = "enlace";
            ltTablaEnlaces.Columns.Add("origen", typeof(string));
            ltTablaEnlaces.Columns.Add("plantilla", typeof(string));
            // No se usa en SEPA
            ltTablaEnlaces.Columns.Add("rgpdcarp", typeof(string));
            ltTablaEnlaces.Columns.Add("rgpdfadj", typeof(string));
            ltTablaEnlaces.Columns.Add("xmldatos", typeof(string));
            ltTablaEnlaces.Columns.Add("xmlresp", typeof(string));
            ltTablaEnlaces.Columns.Add("nomclave", typeof(string));
            ltTablaEnlaces.Columns.Add("nomdirec", typeof(string));
            ltTablaEnlaces.Columns.Add("nomcp", typeof(string));
            ltTablaEnlaces.Columns.Add("nompob", typeof(string));
            ltTablaEnlaces.Columns.Add("nomprov", typeof(string));
            ltTablaEnlaces.Columns.Add("nomemail", typeof(string));
            ltTablaEnlaces.Columns.Add("conciliar", typeof(bool));
            ltTablaEnlaces.Columns.Add("tipo_envio", typeof(int));

            DataRow ldrFila = ltTablaEnlaces.NewRow();
            ldrFila["origen"] = toSolicitudComunicado._NombreOrigen;
            ldrFila["plantilla"] = toSolicitudComunicado._CodigoPlantilla;

            // -1 is kept as the send type unless the template asks the user to choose one.
            ldrFila["tipo_envio"] = -1;

            PlantillasComunicados loPlantilla = new PlantillasComunicados(toSolicitudComunicado._CodigoPlantilla);

            // For a template whose send type is Seleccionar, a dialog asks for the type.
            // Cancelling stops here with a message and no link file is written, although the old
            // file has already been removed.
            if (loPlantilla._TipoEnvio == TipoEnvioPlantillas.Seleccionar)
            {
                frmSelectTipoEnvio frm = new frmSelectTipoEnvio();
                frm._ShowDialog();

                if (frm.DialogResult != DialogResult.OK)
                {
                    this._MessageError = "No se continuará con la generación del comunicado." + Environment.NewLine + Environment.NewLine +
                                            "El usuario ha cancelado la ejecución al seleccionar el tipo de envío.";
                    return false;
                }

                //Si se debe seleccionar el tipo de envío, se asigna el seleccionado por el usuario
                ldrFila["tipo_envio"] = Convert.ToInt32((frm._TipoEnvio));
            }

            ldrFila["xmldatos"] = this._cXmlDatos;
            ldrFila["xmlresp"] = this._cXmlResp;
            // These values are column names of the data table built by
            // crearEstructuraDataTableDatos, so renaming a column there requires the same change
            // here.
            ldrFila["nomclave"] = "codigo";
            ldrFila["nomdirec"] = "direccion";
            ldrFila["nomcp"] = "codpost";
            ldrFila["nompob"] = "poblacion";
            ldrFila["nomprov"] = "provincia";
            ldrFila["nomemail"] = "email";
            ldrFila["rgpdcarp"] = "";
            ldrFila["rgpdfadj"] = "";
            ldrFila["conciliar"] = false;

            ltTablaEnlaces.Rows.Add(ldrFila);

            // Unlike generarXmlDatos, this method has no try/catch, so write errors propagate to
            // the caller.
            ltTablaEnlaces.WriteXml(this._cXmlEnlace, XmlWriteMode.IgnoreSchema);
            if (!File.Exists(this._cXmlEnlace))
            {
                this._MessageError = "No se ha podido generar el xml de enlace con comunicados.";
                return false;
            }
            return true;
        } // generarXmlEnlace

        /// <summary>
        /// Defines the string columns of the "datos" table; the table name becomes the element name
        /// of each row in the data XML. generarXmlDatos fills columns by these exact names, so a
        /// missing column throws ArgumentException when the row is filled.
        /// </summary>
        private DataTable crearEstructuraDataTableDatos()
        {
            DataTable ltTablaDatos = new DataTable();
            ltTablaDatos.TableName = "datos";
            ltTablaDatos.Columns.Add("codigo", typeof(string));
            ltTablaDatos.Columns.Add("nombre", typeof(string));
            ltTablaDatos.Columns.Add("direccion", typeof(string));
            ltTablaDatos.Columns.Add("codpost", typeof(string));
            ltTablaDatos.Columns.Add("poblacion", typeof(string));
            ltTablaDatos.Columns.Add("provincia", typeof(string));
            ltTablaDatos.Columns.Add("cif", typeof(string));
            ltTablaDatos.Columns.Add("email", typeof(string));
            ltTablaDatos.Columns.Add("pais", typeof(string));
            // Clientes.xPais
            ltTablaDatos.Columns.Add("nompais", typeof(string));
            // custom
            ltTablaDatos.Columns.Add("nomcuota", typeof(string));
            ltTablaDatos.Columns.Add("mandato", typeof(string));
            ltTablaDatos.Columns.Add("fecha_fin", typeof(string));
            ltTablaDatos.Columns.Add("fecha_cart", typeof(string));
            ltTablaDatos.Columns.Add("fecha_fir", typeof(string));
            ltTablaDatos.Columns.Add("poblac_fir", typeof(string));
            ltTablaDatos.Columns.Add("nomconcepm", typeof(string));
            ltTablaDatos.Columns.Add("iban", typeof(string));
            ltTablaDatos.Columns.Add("bic", typeof(string));
            ltTablaDatos.Columns.Add("pago_recur", typeof(string));
            ltTablaDatos.Columns.Add("pago_unico", typeof(string));
            ltTablaDatos.Columns.Add("perspago", typeof(string));
            ltTablaDatos.Columns.Add("emprcif", typeof(string));
            ltTablaDatos.Columns.Add("emprnom", typeof(string));
            ltTablaDatos.Columns.Add("emprnom2", typeof(string));
            ltTablaDatos.Columns.Add("emprdirec", typeof(string));
            ltTablaDatos.Columns.Add("emprcodpos", typeof(string));
            ltTablaDatos.Columns.Add("emprpob", typeof(string));
            ltTablaDatos.Columns.Add("emprprov", typeof(string));
            // Empresa.xPais
            ltTablaDatos.Columns.Add("emprpais", typeof(string));

            return ltTablaDatos;

        } // crearEstructuraDataTableDatos

    } //SepaComunicadosManager
}
