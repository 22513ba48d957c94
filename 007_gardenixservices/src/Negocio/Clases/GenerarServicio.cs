/*
 * Creates a service document from a sales quote (obveVanPRESUP). _Generar first checks the quote.
 * It then fills default data from the quote header and its first line that has an article. When
 * the quote is linked to a form, it shows a dialog where the user can edit that data. It then
 * checks the required type and client, and saves a new Services document that points back to the
 * quote. Errors go through _Error_Message, whose setter shows a message box prefixed by
 * TituloMensajeError. For that reason each check sets the title before it assigns the message.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using gardenix.services;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Visual.Forms;
using brinoria.docsven;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie;

using static brinoria.functions.FUNCTIONS;

namespace gardenix.services.Negocio.Clases
{
    public class GenerarServicio
    {
        /// <summary>
        /// Assigning this property has a side effect: a non-blank value pops up a box when the
        /// quote is linked to a form. TituloMensajeError must therefore be set before the
        /// assignment, or a stale title is shown.
        /// </summary>
        public string _Error_Message
        {
            get
            {
                return Error_Message;
            }
            set
            {
                Error_Message = value;
                
                if (!String.IsNullOrWhiteSpace(Error_Message) &&
                    ObveVanPRESUP != null &&
                    ObveVanPRESUP._LinkForm)
                {
                    string tcMensaje = Error_Message;

                    // With a blank title only the message is shown; otherwise the title, an empty
                    // line, then the message.
                    if (!String.IsNullOrWhiteSpace(TituloMensajeError))
                    {
                        tcMensaje = TituloMensajeError + Environment.NewLine + Environment.NewLine + Error_Message;
                    }

                    _MessageBox(tcMensaje, "Generar servicio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private ExtensionPresupuestoVenta ExtensionPresupuestoVenta;
        private obveVanPRESUP ObveVanPRESUP;
        private string Error_Message = "";
        private string TituloMensajeError = "";
        private DatosGenerarServicio Datos;

        public GenerarServicio(obveVanPRESUP obvevanpresup)
        {
            ObveVanPRESUP = obvevanpresup;
        }


        /// <summary>
        /// The quote is taken from the extension's document, so the extension must wrap an
        /// obveVanPRESUP or the cast throws.
        /// </summary>
        public GenerarServicio(ExtensionPresupuestoVenta extensionpresupuestoventa)
        {
            ExtensionPresupuestoVenta = extensionpresupuestoventa;
            ObveVanPRESUP = (obveVanPRESUP)ExtensionPresupuestoVenta._Documento;
        }


        /// <summary>
        /// Loads the quote by company, number and letter from the "GESTION" database.
        /// </summary>
        public GenerarServicio(string empresa, string numero, string letra)
        {
            ObveVanPRESUP = new obveVanPRESUP();
            ObveVanPRESUP._Load(empresa, numero, letra, "GESTION");
        }


        public bool _Generar(DatosGenerarServicio datos = null)
        {
            Datos = datos;

            // The quote checks run before the defaults are built, because building them
            // dereferences the quote, its header and its lines.
            if(!ComprobacionesPresupuesto())
            {
                return false;
            }
            
            if(Datos == null)
            {
                Datos = new DatosGenerarServicio
                {
                    _Cliente = ObveVanPRESUP._Cabecera._Cliente,
                    _Obra = ObveVanPRESUP._Cabecera._Obra,
                    _Articulo = ObveVanPRESUP._Lineas.AsEnumerable().Where(lineas => lineas._Articulo != "").Select(lineas => lineas._Articulo).FirstOrDefault() ?? "",
                    _Env_cli = ObveVanPRESUP._Cabecera._Env_cli
                };
            }


            // A cancelled dialog returns false without setting any error message. Without a form,
            // the passed or default data is used unchanged.
            if (ObveVanPRESUP._LinkForm)
            {
                frmGenerarServicio frmgenerarservicio = new frmGenerarServicio(Datos);
                frmgenerarservicio._ShowDialog();
                if(DialogResult.Cancel == frmgenerarservicio.DialogResult)
                {
                    return false;
                }

                Datos = frmgenerarservicio._DatosGenerarServicio;
            }
            
            // The required-data check runs on the data as edited in the dialog, not on the
            // defaults.
            if (!ComprobacionesGenerar())
            {
                return false;
            }

            Documentos.Services oServices = new Documentos.Services();

            // The new document takes the quote's letter before the number is advanced.
            oServices._New("");
            oServices._Letra = ObveVanPRESUP._Letra;
            oServices._Suma_Numero();
            oServices._Cliente = Datos._Cliente;
            oServices._TipoServicio = Datos._TipoServicio;
            oServices._TecnicoEntrada = Datos._TecnicoAviso;
            oServices._Obra = Datos._Obra;
            oServices._Env_cli = Datos._Env_cli;
            oServices._Articulo = Datos._Articulo;
            oServices._Presuven = ObveVanPRESUP._Numero;
            oServices._PresuvenLetra = ObveVanPRESUP._Letra;
            // The quote's year is read from the global variable wc_any, not from the quote itself.
            oServices._PresuvenEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // The problem text starts with the origin reference, letter trimmed and joined to the
            // number; for example letter "A " and number "123" give "nº A123".
            oServices._Problema = "Servicio generado desde el presupuesto nº " + ObveVanPRESUP._Letra.Trim() + ObveVanPRESUP._Numero + Environment.NewLine;
           
            if (Datos._CapturarComentarios)
            {
                // Lines that have a definition but no VAT type are treated as comment lines. Each
                // one is appended to the problem text on its own line.
                foreach (string comentarios in ObveVanPRESUP._Lineas.AsEnumerable().Where(lineas => !String.IsNullOrWhiteSpace(lineas._Definicion) &&
                                                                                                        String.IsNullOrWhiteSpace(lineas._TipoIva)).Select(lineas => lineas._Definicion))
                {
                    oServices._Problema += comentarios + Environment.NewLine;
                }
            }
            
            bool lRes = oServices._Save();
            if (!lRes)
            {
                // On a save failure the title is set first, so the box shows it above the save
                // error.
                TituloMensajeError = "Se ha producido alguna incidencias durante la generación:";
                _Error_Message = oServices._Error_Save;
                return lRes;
            }

            if ((ObveVanPRESUP != null) && ObveVanPRESUP._LinkForm && Datos._VisualizarServicio)
            {
                // ExtensionPresupuestoVenta is only set by the extension constructor. With the
                // other constructors the service is saved but not shown.
                ExtensionPresupuestoVenta?._MostrarServicio(oServices);
            }

            return lRes;
        }
        

        /// <summary>
        /// The checks are chained so that each later one runs only if the earlier ones passed. This
        /// avoids dereferencing a null quote. The title is cleared, so these messages appear
        /// without a heading.
        /// </summary>
        private bool ComprobacionesPresupuesto()
        {
            bool lRes = true;
            string tcMensajeError = "";
            TituloMensajeError = "";

            if (ObveVanPRESUP == null)
            {
                tcMensajeError += "No se ha indicado el presupuesto origen." + Environment.NewLine;
            }

            if(String.IsNullOrWhiteSpace(tcMensajeError) && ObveVanPRESUP._Documento_Vacio())
            {
                tcMensajeError += "No puede generar un servicio de un presupuesto vacio." + Environment.NewLine;
            }

            if (String.IsNullOrWhiteSpace(tcMensajeError) && ObveVanPRESUP._Cabecera._Futuro)
            {
                tcMensajeError += "Para poder generar el servicio debe convertir el cliente potencial del presupuesto en cliente." + Environment.NewLine;
            }

            if (!String.IsNullOrWhiteSpace(tcMensajeError))
            {
                _Error_Message = tcMensajeError;
                lRes = false;
            }

            return lRes;
        }

        /// <summary>
        /// Type and client are both checked, and both messages are gathered into one error so the
        /// user sees every missing field at once.
        /// </summary>
        private bool ComprobacionesGenerar()
        {
            bool lRes = true;
            string tcMensajeError = "";
            TituloMensajeError = "Falta indicar algunos datos para la generación:";

            if (String.IsNullOrWhiteSpace(Datos._TipoServicio))
            {
                tcMensajeError += "No se ha indicado el tipo de servicio." + Environment.NewLine;
            }

            if (String.IsNullOrWhiteSpace(Datos._Cliente))
            {
                tcMensajeError += "No se ha indicado el cliente." + Environment.NewLine;
            }

            if (!String.IsNullOrWhiteSpace(tcMensajeError))
            {
                _Error_Message = tcMensajeError;
                lRes = false;
            }

            return lRes;
        }

        /// <summary>
        /// Input for _Generar. By default the quote's comment lines are copied into the problem
        /// text.
        /// </summary>
        public class DatosGenerarServicio
        {
            public string _TipoServicio { get; set; } = "";
            public string _TecnicoAviso { get; set; } = "";
            public string _Cliente { get; set; } = "";
            public string _Articulo { get; set; } = "";
            public string _Obra { get; set; } = "";
            public int _Env_cli { get; set; }
            public bool _CapturarComentarios { get; set; } = true;
            /// <summary>
            /// This default is read from the service configuration each time an instance is
            /// created.
            /// </summary>
            public bool _VisualizarServicio { get; set; } = SERVICES._ServicesConfig._VerDocumentoDefecto;
        }



    }
}
