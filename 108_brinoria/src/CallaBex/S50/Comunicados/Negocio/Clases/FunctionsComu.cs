using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;


namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public static class FunctionsComu
    {
        public static List<string> _PlantillasRGPD = new List<string>() { "RGPD01", "RGPD02", "RGPD03", "RGPD04" };
        public static List<string> _PlantillasSEPA = new List<string>() { "900008", "900009", "900010", "900011" };
        public static List<string> _Plantillas347 = new List<string>() { "900002", "900003", "900004", "900005", "900006", "900007","900012","900013", "900014", "900015" };


        public static DataTable HistorialComunicadosEntidad(string tcClave)
        {
            DataTable ldtRetorno = new DataTable();

            StringBuilder lQuery = new StringBuilder();
            lQuery.Append($@"
                    SELECT h.usuario, h.empresa, h.codigo, h.clave, h.envio, h.destino, h.linia, h.estado, h.fecha, 
                           c.nombre, c.asunto, c.tipo_envio as tipoenvioint, SPACE(20) as tipoenvio
                    FROM {DB.SQLDatabase("h_comuni")} h
                    INNER JOIN {DB.SQLDatabase("c_comuni")} c ON c.empresa = h.empresa AND c.codigo = h.codigo                                        
                    WHERE h.empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}
                        AND h.clave = {DB.SQLString(tcClave)}                    
                    ORDER BY h.codigo ASC, h.fecha DESC
                    ");
            if (lQuery.Length > 0)
                DB.SQLExec(lQuery.ToString(), ref ldtRetorno);

            // Ajuste en descripciones
            if (ldtRetorno != null && ldtRetorno.Rows.Count > 0)
            {
                ldtRetorno.AsEnumerable().ToList().ForEach(l =>
                {
                    // Fills the tipoenvio column, reserved with SPACE(20) in the query, with the
                    // enum description of the stored integer delivery type.
                    l["tipoenvio"] = ((TipoEnvioComunicados)l.Field<int>("tipoenvioint")).__GetDescription();
                });
            }

            return ldtRetorno;
        }



        public static List<_ComunicaHistoric> HistorialEnvioComunicados(string tcCodigo, int tnTipoDestinatario)
        {
            string lcJoinTablaAux = string.Empty;

            switch (tnTipoDestinatario)
            {
                case (int)TipoDestinatarios.Clientes:
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("clientes")} as aux on h.clave = aux.codigo";
                    break;

                case (int)TipoDestinatarios.Proveedores:
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("proveed")} as aux on h.clave = aux.codigo";
                    break;

                case (int)TipoDestinatarios.ClientesPotenciales:
                    // The prclient code is numeric, so it is cast to varchar before comparing with
                    // the text key.
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("prclient")} as aux on h.clave = cast(aux.codigo as varchar)";
                    break;

                case (int)TipoDestinatarios.Vendedores:
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("vendedor")} as aux on h.clave = aux.codigo";
                    break;

                case (int)TipoDestinatarios.CuentasContables:
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("cuentas")} as aux on h.clave = aux.codigo";
                    break;

                case (int)TipoDestinatarios.Usuarios:
                    lcJoinTablaAux = $@"left join {DB.SQLDatabase("comunes", "usuarios")} as aux on h.clave = aux.codigo";
                    break;

                case (int)TipoDestinatarios.FicheroExterno:
                default:
                    break;
            }

            // Custom and unknown recipient types have no table to join, so the name column is an
            // empty string.
            string lcCampoNombreOtroDest = string.IsNullOrWhiteSpace(lcJoinTablaAux) ? "''" : "aux.nombre";


            List<_ComunicaHistoric> listaDetalle = new List<_ComunicaHistoric>();
            DataTable ldtRetorno = new DataTable();

            StringBuilder lQuery = new StringBuilder();
            lQuery.Append($@"
                        select h.usuario, h.empresa, h.codigo, h.envio, c.tipo_envio as tipoenvio, h.clave, 
                        coalesce({lcCampoNombreOtroDest} , '') as 'nombre', h.destino,
                        h.linia, h.estado, h.fecha, h.created as Inicio, h.modified as final, h.incidencia, h.manual, c.asunto 
                        from {DB.SQLDatabase("h_comuni")} h
                        inner join {DB.SQLDatabase("c_comuni")} c on c.empresa = h.empresa and c.codigo = h.codigo
                        {lcJoinTablaAux} 
                        WHERE h.empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}
                              AND h.codigo = {DB.SQLString(tcCodigo)}                    
                    ");
            if (lQuery.Length > 0)
                DB.SQLExec(lQuery.ToString(), ref ldtRetorno);

            // Ajuste en descripciones
            if (ldtRetorno != null && ldtRetorno.Rows.Count > 0)
            {
                ldtRetorno.AsEnumerable().ToList().ForEach(l =>
                {
                    listaDetalle.Add(new _ComunicaHistoric(l));
                });
            }

            FUNCTIONS._DisposeDatatable(ldtRetorno);

            return listaDetalle;
        }



        public static int ObtenerLineaGrupoDestEntidad(string tcGrupo)
        {
            int lnNewLine = 1;

            DataTable ldtRetorno = new DataTable();

            StringBuilder lQuery = new StringBuilder();
            lQuery.Append($@"
                    SELECT MAX(g.linea) as linea
                    FROM {DB.SQLDatabase("d_grude")} g                    
                    WHERE g.codigo = {DB.SQLString(tcGrupo)}                                        
                    ");
            if (lQuery.Length > 0)
                DB.SQLExec(lQuery.ToString(), ref ldtRetorno);


            // MAX over no rows gives one row with NULL, so an empty or unknown group starts at
            // line 1.
            if (ldtRetorno != null && ldtRetorno.Rows.Count > 0 && ldtRetorno.Rows[0][0] != null && ldtRetorno.Rows[0][0] != DBNull.Value)
            {
                lnNewLine = Convert.ToInt32(ldtRetorno.Rows[0][0]) + 1;
            }

            FUNCTIONS._DisposeDatatable(ldtRetorno);

            return lnNewLine;
        }



        public static bool GrupoDestinatarioCorrecto(string tcGrupo, int tnTipoDest, out string tcErrorMessage)
        {
            tcErrorMessage = "";
            // SQLValor is expected to give 0 or empty for an unknown group; the Int16 conversion
            // throws if the stored type does not fit.
            int lnTipoGrupo = Convert.ToInt16(DB.SQLValor("C_GRUDE", "CODIGO", tcGrupo, "TIPO"));
            if (lnTipoGrupo == 0)
            {
                tcErrorMessage = "El grupo introducido no existe.";
            }
            else if (lnTipoGrupo != tnTipoDest)
            {
                tcErrorMessage = "El grupo introducido es de un tipo de destinatarios distinto.";
            }

            // True only when the group exists with the same type. A tnTipoDest of 0 with an
            // unknown group also returns true, while the error message is still set.
            return lnTipoGrupo == tnTipoDest;
        }
        public static bool GrupoDestinatarioCorrecto(string tcGrupo, int tnTipoDest)
        {
            string lcForzar = "";
            return GrupoDestinatarioCorrecto(tcGrupo, tnTipoDest, out lcForzar);
        }




        // Comprueba que el destinatario que se está añadiendo existe como registro en el grupo de destinatarios.
        public static bool GrupoDestinatarioExisteEnBD(string tcGrupo, string tcClave)
        {
            // The WHERE condition is built by putting the group filter into the field-name
            // argument, so the query checks CODIGO = group AND CLAVE = key.
            return !string.IsNullOrWhiteSpace(
               Convert.ToString(DB.SQLValor("D_GRUDE", ("CODIGO = " + DB.SQLString(tcGrupo) + " AND CLAVE"), tcClave, "CODIGO")));
        }



        #region [ Obtención de datos desde Ficheros Externos ]

        // Se intenta realizar todo en la Clases del Negocio de Comunicados para tener una base funcional independiente del Mantenimiento.
        // Si surge algún tipo de problema en el fichero de entrada, nunca se guardará ningún comunicado y se informará al cliente.
        public static bool _CrearComunicadoFicheroExterno(string tcRutaFicheroXml, out string tcCodigoComunicado, out string tcFicheroXmlRespuesta, out string tcMensajeError)
        {
            bool lbRetorno = true;
            tcCodigoComunicado = "";
            tcMensajeError = "";
            tcFicheroXmlRespuesta = "";

            Comunicados lo_Master = new Comunicados();
            lo_Master._Error_Message = "";
            DataTable ldt_FicheroXml_Enlace = new DataTable();
            DataTable ldt_FicheroXml_Datos = new DataTable();

            try
            {
                // Validation fills both tables. lo_Master._Error_Message was just set to empty and
                // is not changed before this check, so on failure the generic message is always
                // the one returned; the specific text set by validacionesFicheroXmlEnlace is
                // overwritten.
                if (!validacionesFicheroXmlEnlace(tcRutaFicheroXml, ref ldt_FicheroXml_Enlace, ref ldt_FicheroXml_Datos, out tcMensajeError))
                {
                    if (string.IsNullOrWhiteSpace(lo_Master._Error_Message))
                    {
                        tcMensajeError = "Ha habido un problema en el acceso al fichero XML de enlace con comunicados." +
                            Environment.NewLine + Environment.NewLine + "Imposible crear comunicado.";
                    }
                    else
                    {
                        tcMensajeError = lo_Master._Error_Message;
                    }
                    lo_Master = null;

                    FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Enlace);
                    FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Datos);
                    return false;
                }
            }
            catch (Exception lex_Exception)
            {
                lbRetorno = false;
                lo_Master = null;
                tcMensajeError = "Ha habido un problema al acceder al contenido del fichero de enlace con el comunicado " + tcRutaFicheroXml + " Error: " + lex_Exception.Message;
            }
            if (!lbRetorno)
            {
                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Enlace);
                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Datos);
                return false;
            }

            // The key column and a destination property for every data column must exist before
            // any code is reserved, so that no incomplete comunicado is saved.
            bool lbColumnasValidas = ldt_FicheroXml_Datos.Columns.Contains(Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomclave"]));
            for (int i = 1; lbColumnasValidas && i <= ldt_FicheroXml_Datos.Columns.Count; i++)
                lbColumnasValidas = typeof(DestinatariosFicheroExterno.DestinatarioFicheroExterno).GetProperty("_Campo" + i.ToString().Trim()) != null;
            if (!lbColumnasValidas)
            {
                tcMensajeError = "El fichero de datos no contiene la columna clave indicada en el fichero de enlace o tiene más columnas de las admitidas." +
                    Environment.NewLine + Environment.NewLine + "Imposible crear comunicado.";
                lo_Master = null;

                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Enlace);
                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Datos);
                return false;
            }




            #region [ Creamos o rellenamos el fichero Comunicados. Aprovechando la complejidad asociada a la parte comunicados, ya optimizada y casi creada por completo. ]

            // Código del comunicado
            string lcCodigoComunicado = "";
            int lnTimeOut = 0;
            do
            {
                // Asks for a new code and zero-pads it to 10 characters; the loop stops at the
                // first padded code that does not yet exist.
                lcCodigoComunicado = lo_Master._ObtenerCodigoNuevo("");
                lcCodigoComunicado = lcCodigoComunicado.Trim().PadLeft(10, '0');
                if (!string.IsNullOrWhiteSpace(lcCodigoComunicado))
                {
                    if (!lo_Master._ExisteCodigo(lcCodigoComunicado))
                    {
                        break;
                    }
                }
                lnTimeOut++;
            } while (lnTimeOut <= 300);

            // After a break the counter is at most 300; it equals 300 only if the code found on
            // the last attempt was free, in which case this still reports failure.
            if (lnTimeOut >= 300)
            {
                tcMensajeError = "Ha habido un problema al obtener nuevo número de comunicado.";
                lo_Master = null;

                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Enlace);
                FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Datos);
                return false;
            }
            tcCodigoComunicado = lcCodigoComunicado;


            // Empty code with EsperandoCodigo state, then _Load and _Save, reserves the new code
            // as a record before the fields are filled; the state is then set to EntrandoNuevo for
            // the final save.
            lo_Master._Codigo = "";
            lo_Master._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
            lo_Master._Load();
            lo_Master._Codigo = lcCodigoComunicado;
            lo_Master._Save();
            lo_Master._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;


            // Código de la plantilla a utilizar (dentro del fichero XML encabezado)
            string lcPlantilla = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["plantilla"]);
            PlantillasComunicados lo_Plantilla = new PlantillasComunicados(lcPlantilla);

            // Nombre del comunicado
            lo_Master._Nombre = lo_Plantilla._Asunto;
            if (string.IsNullOrWhiteSpace(lo_Master._Nombre))
                lo_Master._Nombre = "Comunicado nº " + lcCodigoComunicado;

            // Asunto
            lo_Master._Asunto = lo_Plantilla._Asunto;
            if (string.IsNullOrWhiteSpace(lo_Master._Asunto))
                lo_Master._Asunto = "Asunto comunicado nº " + lcCodigoComunicado;

            // Tipo de envío                
            if (lo_Plantilla._TipoEnvio == TipoEnvioPlantillas.EMail)
            {
                lo_Master._TipoEnvio = TipoEnvioComunicados.EMail;
            }
            else if (lo_Plantilla._TipoEnvio == TipoEnvioPlantillas.Impreso)
            {
                lo_Master._TipoEnvio = TipoEnvioComunicados.Impreso;
            }
            else // Both:
            {
                // For templates that allow both delivery types, the link file chooses; -1 means no
                // choice and falls back to e-mail. Any other value is cast to the enum without
                // checking.
                int lnTipoEnvio = Convert.ToInt32(ldt_FicheroXml_Enlace.Rows[0]["tipo_envio"]);
                if (lnTipoEnvio != -1)
                {
                    lo_Master._TipoEnvio = (TipoEnvioComunicados)lnTipoEnvio;
                }
                else  // Or:
                {
                    lo_Master._TipoEnvio = TipoEnvioComunicados.EMail;
                }
            }

            // Plantilla a Utilizar y Cuerpo del Email que contendra la Plantilla
            lo_Master._Plantilla = lcPlantilla;
            lo_Master._TipoPlantilla = lo_Plantilla._TipoPlantilla;
            lo_Master._Cuerpo = lo_Plantilla._Cuerpo;

            // Mapeo de los campos
            // Orden declarado: clave, email, direccion, poblacion, provincia, cpostal
            string lcCampoClave = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomclave"]);
            string lcCampoMail = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomemail"]);
            string lcCampoDireccion = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomdirec"]);
            string lcCampoCodigoPostal = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomcp"]);
            string lcCampoPoblacion = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nompob"]);
            string lcCampoProvincia = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomprov"]);

            Dictionary<string, string> ldic_Campos = new Dictionary<string, string>()
            {
                { "clave", lcCampoClave }, { "email", lcCampoMail}, { "direccion", lcCampoDireccion }, { "poblacion", lcCampoPoblacion }, { "provincia", lcCampoProvincia }, { "cpostal", lcCampoCodigoPostal }
            };
            string lcNombreColumnas = "";
            int lnClaveWhere = -1;
            int lnMailWhere = -1;
            int lnDireccionWhere = -1;
            int lnCodPoWhere = -1;
            int lnPoblaWhere = -1;
            int lnProviWhere = -1;
            int lnColum = 0;
            // Builds the comma-separated column title list in the data file's order and records
            // the 0-based position of each mapped field, matched ignoring case and surrounding
            // spaces; -1 means not found or not mapped.
            foreach (DataColumn item in ldt_FicheroXml_Datos.Columns)
            {
                lcNombreColumnas += item.ColumnName.Trim() + ",";

                // If two columns match the same mapped name, the later one wins.
                if (!String.IsNullOrWhiteSpace(lcCampoClave) && lcCampoClave.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnClaveWhere = lnColum;
                }
                if (!String.IsNullOrWhiteSpace(lcCampoMail) && lcCampoMail.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnMailWhere = lnColum;
                }
                if (!String.IsNullOrWhiteSpace(lcCampoDireccion) && lcCampoDireccion.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnDireccionWhere = lnColum;
                }
                if (!String.IsNullOrWhiteSpace(lcCampoCodigoPostal) && lcCampoCodigoPostal.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnCodPoWhere = lnColum;
                }
                if (!String.IsNullOrWhiteSpace(lcCampoPoblacion) && lcCampoPoblacion.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnPoblaWhere = lnColum;
                }
                if (!String.IsNullOrWhiteSpace(lcCampoProvincia) && lcCampoProvincia.Trim().ToLower() == item.ColumnName.Trim().ToLower())
                {
                    lnProviWhere = lnColum;
                }
                lnColum++;
            }

            // Drops the trailing comma. Example: columns clave and email give "clave,email".
            if (!String.IsNullOrWhiteSpace(lcNombreColumnas))
            {
                lcNombreColumnas = lcNombreColumnas.Substring(0, lcNombreColumnas.Length - 1);
            }

            lo_Master._Imp_TitulosColumnas = lcNombreColumnas;
            lo_Master._Imp_Fichero = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["xmldatos"]);
            lo_Master._Imp_TituloCampoClave = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["nomclave"]);

            string lcMailDireccion = "";
            if (lo_Master._TipoEnvio == TipoEnvioComunicados.EMail)
            {
                // JSON-like text with "name @@ position" per field, e.g. {"clave":"nif @@
                // 0","email":"correo @@ 3"}; the position is 0-based and -1 when the column was
                // not found. Names are not escaped, so a quote in a column name would break the
                // text.
                lcMailDireccion = "{\"clave\":\"" + lcCampoClave + " @@ " + lnClaveWhere.ToString().Trim() +
                         "\",\"email\":\"" + lcCampoMail + " @@ " + lnMailWhere.ToString().Trim() + "\"}";
            }
            else
            {
                lcMailDireccion = "{\"clave\":\"" + lcCampoClave + " @@ " + lnClaveWhere.ToString().Trim() +
                         "\",\"direccion\":\"" + lcCampoDireccion + " @@ " + lnDireccionWhere.ToString().Trim() +
                         "\",\"poblacion\":\"" + lcCampoPoblacion + " @@ " + lnPoblaWhere.ToString().Trim() +
                         "\",\"provincia\":\"" + lcCampoProvincia + " @@ " + lnProviWhere.ToString().Trim() +
                         "\",\"cpostal\":\"" + lcCampoCodigoPostal + " @@ " + lnCodPoWhere.ToString().Trim() +
                         "\"}";
            }
            lo_Master._Imp_CamposEmailDireccion = lcMailDireccion;

            // The recipient maintenance is pointed at the external-file recipients before the rows
            // are added.
            lo_Master._ManteTRelDestinatarios = lo_Master._DestinatariosFicheroExterno;
            lo_Master._TipoDestinatarios = TipoDestinatarios.FicheroExterno;




            // Destinatarios del comunicado
            string lcCodigoDest = "";            
            DestinatariosFicheroExterno.DestinatarioFicheroExterno lo_DetalleFicheroExterno = null;
            int lnCampos = ldt_FicheroXml_Datos.Columns.Count;

            Type lo_Type = typeof(DestinatariosFicheroExterno.DestinatarioFicheroExterno);

            Dictionary<string, List<object>> ldic_CamposMExtra = new Dictionary<string, List<object>>();
            // Por tanto añadimos los campos textuales necesarios para poder trabajar en el diseñador de comunicados rgpd
            if (lo_Master._TipoPlantilla == TipoPlantillaComunicados.RGPDLOPDGDD)
            {
                string lcCampoSearch = "categorias_tratamientos";
                int lnPosCampo = posicionCampo(lcCampoSearch, lo_Master._Imp_TitulosColumnas);
                if (lnPosCampo != -1)
                {
                    List<object> llt_Val = new List<object>() { lnPosCampo, "_CampoM2" };
                    ldic_CamposMExtra.Add(lcCampoSearch, llt_Val);
                }

                lcCampoSearch = "campos_valores";
                lnPosCampo = posicionCampo(lcCampoSearch, lo_Master._Imp_TitulosColumnas);
                if (lnPosCampo != -1)
                {
                    List<object> llt_Val = new List<object>() { lnPosCampo, "_CampoM3" };
                    ldic_CamposMExtra.Add(lcCampoSearch, llt_Val);
                }
            }

            foreach (DataRow liRow in ldt_FicheroXml_Datos.Rows)
            {
                // Clave código del fichero
                lo_DetalleFicheroExterno = lo_Master._DestinatariosFicheroExterno._NewItem();                
                // The key column is read by the name given in nomclave; its presence in the data
                // file was checked before the code was reserved.
                lo_DetalleFicheroExterno._Codigo = Convert.ToString(liRow[lcCampoClave]);
               
                // Guardamos cada uno de los campos de la fila actual en el campo de destino mapeado con Reflection, Ej. _Campo1, _Campo2
                for (int i = 1; i <= lnCampos; i++)
                {
                    // DestinatarioFicheroExterno declares a property _Campo1.._CampoN for every
                    // column of the data file; this was checked before the code was reserved.
                    PropertyInfo item = lo_Type.GetProperty("_Campo" + i.ToString().Trim());
                    // ItemArray is 0-based while i starts at 1, so column i is read at i - 1. The
                    // same 1-based i is passed on to transformarValor and esCampoDecimal.
                    string value = Convert.ToString(liRow.ItemArray[i - 1]).Trim();

                    // Lo dejamos en el formato de la configuración del país                    
                    object lm_ValAdapt = transformarValor(i, value, lo_Master._Imp_TitulosColumnas, lo_Master._TipoPlantilla);
                                
                    // Se guarda en el campo que corresponde del DestinatarioFicheroExterno: _Campo1, _Campo2....
                    item.SetValue(lo_DetalleFicheroExterno, lm_ValAdapt);




                    // Para rellenar los campos textuales si se detecta alguno de interés en este Fichero de entrada (RGPD)                    
                    foreach (var item2 in ldic_CamposMExtra)
                    {
                        if (i == Convert.ToInt32(item2.Value[0]) )
                        {
                            lo_Type.GetProperty(Convert.ToString(item2.Value[1])).SetValue(lo_DetalleFicheroExterno, value);
                        }
                    }
                }
               
                //  Por tanto se intenta buscar la columna que se necesita recoger en la fila para informar del destino del destinatario
                lcCodigoDest = lo_Master._ObtenerColumnaDestinoDataRowFicheroExterno(liRow, ldic_Campos);
                lo_DetalleFicheroExterno._Destino = lcCodigoDest;
            }


            // A failed save only sets the message and returns false; the code already reserved
            // stays in tcCodigoComunicado.
            if (!lo_Master._Save())
            {
                tcMensajeError = "Error al intentar guardar los datos del comunicado generado.";
                lbRetorno = false;
            }

            #endregion [ Creamos o rellenamos el fichero Comunicados. Aprovechando la complejidad asociada a la parte comunicados, ya optimizada y casi creada por completo. ]
                  
            lo_Master = null;




            #region [ Obtenemos la ruta del fichero de Respuesta ]      
            tcFicheroXmlRespuesta = Convert.ToString(ldt_FicheroXml_Enlace.Rows[0]["xmlresp"]);            
            #endregion [ Obtenemos la ruta del fichero de Respuesta ]

            FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Enlace);
            FUNCTIONS._DisposeDatatable(ldt_FicheroXml_Datos);
            return lbRetorno;
        }


        // Dependiendo del designio del campo, el valor se ajustará a un nuevo valor si es campo decimal u otro si no.
        private static object transformarValor(int tnPosicionCampo, string tcValor, string tcTitulosColumnas, TipoPlantillaComunicados toTipoPlantilla)
        {
            // Si es decimal le aplicaremos el número de decimales y tratamiento que corresponda
            // Que no sea decimal cambiamos true o false por el texto que corresponda para la plantilla de rgpd
            object lm_RetVal = null;


            string lcNombreCampo = "";
            if (esCampoDecimal(tnPosicionCampo, tcTitulosColumnas, toTipoPlantilla, out lcNombreCampo))
            {
                decimal lnValorNum = 0;

                try
                {
                    // Commas are removed as thousand separators before the dot is turned into the
                    // decimal comma. Example: "1,234.56" becomes "1234.56", then "1234,56", and
                    // Convert.ToDecimal parses that only under a culture that uses the comma as
                    // decimal separator.
                    tcValor = tcValor.Replace(",", "");

                    // Hay casos en los que no puede haber decimales, por tanto no lo convertimos a decimal para respetar el importe recibido en el valor:
                    // Caso T_Efect_Met del fichero 347: El importe en metálico informado no se va a ver afectado por la mascara de importes del país.
                    if (lcNombreCampo == "metalico" || lcNombreCampo == "met_recc")
                    {
                        lm_RetVal = tcValor;
                        return lm_RetVal;
                    }                    
                    tcValor = tcValor.Replace(".", ",");
                    lnValorNum = Convert.ToDecimal(tcValor);
                    ewMascara lo_Mascara = new ewMascara();
                    // Rounds to the number of decimals in the current currency's amount mask; for
                    // a two-decimal mask 1234,567 becomes 1234,57.
                    lnValorNum = FUNCTIONS._Round(lnValorNum, Divisa._Decimals_Mascara(EW_GLOBAL._Moneda._MascaraImporte._Mascara_VFP));
                    tcValor = Convert.ToString(lnValorNum);
        		    // The value is returned with a dot as decimal separator, whatever the culture
        		    // produced.
        		    lm_RetVal = tcValor.Replace(",", ".");
                }
                catch (Exception)
                {
                    lm_RetVal = tcValor;
                }

                return lm_RetVal;
            }
            else
            {
                // Only the exact lowercase texts "true" and "false" are turned into SI and NO;
                // "True" or "1" pass through unchanged.
                switch (tcValor)
                {
                    // Esto es el trabajo de VFP, de la Base de Datos sencillamente lo recoge con este valor establecido que procesaba VFP en lógico
                    // Es muy específico de la plantilla RGPD y la categoría del tratamiento: Modelo Mixto / Combinado / Heterogeneo - En Formatos Analógicos Y Digitales	
                    case "true":
                        lm_RetVal = "SI";
                        break;

                    case "false":
                        lm_RetVal = "NO";
                        break;

                    default:
                        lm_RetVal = tcValor;
                        break;
                }

                return lm_RetVal;
            }


        }



        // Comprueban si el campo que se está calculando es decimal para poderle aplicar la Máscara y decimales según configuración
        private static bool esCampoDecimal(int tnPosicionCampo, string tcTitulosColumnas, TipoPlantillaComunicados toTipoPlantilla, out string tcNombreCampo)
        {
            bool lbRetorno = false;
            tcNombreCampo = "";

            List<string> llt_Columnas = tcTitulosColumnas.Split(',').ToList();
            // Positions beyond the number of titles are not decimal fields; this avoids reading
            // past the end of the list.
            if (tnPosicionCampo > llt_Columnas.Count)
            {
                return false;
            }
            // Position is 1-based, so column 9 is element 8 of the split list. A position of 0
            // would throw here; callers only pass 1 or more.
            tcNombreCampo = llt_Columnas.ElementAt(tnPosicionCampo-1); // Si está en la 9 es el 8ª en la secuencia de columnas, pues la primera sería la 0


            if (toTipoPlantilla == TipoPlantillaComunicados.CircularModelo347)
            {
                List<string> llt_CamposDecimales347 = new List<string>() {"importec"
                                                                         ,"t1","t2","t3","t4"
                                                                         ,"t11","t12","t13","t14"
                                                                         ,"t21","t22","t23","t24"
                                                                         ,"metalico","met_recc" // Estos será el tratamiento normal y no pasará por donde se están llamando pero tb devuelve que son decimales
                                                                         ,"imp_recc"
                                                                         ,"imp_isp"
                                                                         ,"t1_isp","t2_isp","t3_isp","t4_isp"
                                                                         ,"retencion"};
                if (llt_CamposDecimales347.Contains(tcNombreCampo))
                {
                    lbRetorno = true;
                }
            }

            // Los casos del rgpd todo son Texto del Diseñador por tanto no se ajustan números, los decimales de los porcentajes no aplicarán la máscara de Divisa del país ya que aplicarían los decimales del campo de Diario.            

            return lbRetorno;
        }



        // Devuelve la posición del campo justo en el campo indicado o si no lo encuentra devuelve menos uno - Orden declarado de campos - linear order
        private static int posicionCampo(string tcNombreCampo, string tcNombreColumnas)
        {
            int lnRetorno = -1;

            List<string> lst_Columnas = tcNombreColumnas.Split(',').ToList();
            if (lst_Columnas.Contains(tcNombreCampo))
            {
                // Localizamos la posición actual, su posición está contando desde cero
                lnRetorno = lst_Columnas.FindIndex(x => x == tcNombreCampo);

                // Le decimos 1 valor a la posición +1 para que encaje en la secuencia hasta la primera, ya que desde cero empieza a contar 
                // Pese a que DataRow.ItemArray si empieza a contar desde cero
                // Posición desde 0 + 1 --> 1 para el primer campo y así se recibe directamente la posición actual de campos con la que se ha obtenido este DataRow
                if (lnRetorno != -1)
                    lnRetorno++;
            }

            return lnRetorno;
        }


        private static bool validacionesFicheroXmlEnlace(string tcRutaFicheroXml, ref DataTable tdtFicheroXmlEnlace, ref DataTable tdtFicheroXmlDatos, out string tcMensajeError)
        {
            tcMensajeError = "";

            if (!System.IO.File.Exists(tcRutaFicheroXml))
            {
                tcMensajeError = "No se ha encontrado el fichero de enlace al comunicado " + tcRutaFicheroXml;
                return false;
            }
            FUNCTIONS._Xml2Datatable(tcRutaFicheroXml, ref tdtFicheroXmlEnlace);
            if (tdtFicheroXmlEnlace.Rows.Count == 0)
            {
                tcMensajeError = "No se ha detectado información en el fichero de enlace " + tcRutaFicheroXml;
                return false;
            }



            // Código de la plantilla a utilizar (dentro del fichero XML encabezado)
            string lcPlantilla = Convert.ToString(tdtFicheroXmlEnlace.Rows[0]["plantilla"]);
            if (string.IsNullOrWhiteSpace(lcPlantilla))
            {
                tcMensajeError = "No se ha detectado el código de la plantilla a utilizar en el contenido del fichero de enlace " + tcRutaFicheroXml;
                return false;
            }
            else
            {
                PlantillasComunicados lo_Plantilla = new PlantillasComunicados();
                lo_Plantilla._Codigo = lcPlantilla;
                if (lo_Plantilla._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    tcMensajeError = "El código de plantilla a utilizar (" + lcPlantilla + ") detectado en el contenido del fichero de enlace " + tcRutaFicheroXml + " no existe.";
                    return false;
                }
            }




            // Código ruta fichero XML con datos de los destinatarios al comunicado (dentro del fichero XML encabezado)
            string lcFicheroXmlDatos = Convert.ToString(tdtFicheroXmlEnlace.Rows[0]["xmldatos"]);
            if (string.IsNullOrWhiteSpace(lcFicheroXmlDatos))
            {
                tcMensajeError = "No se ha detectado en el contenido del fichero de enlace " + tcRutaFicheroXml + " la ruta al fichero XML que contiene los datos de filas del comunicado.";
                return false;
            }
            else
            {
                if (!System.IO.File.Exists(lcFicheroXmlDatos))
                {
                    tcMensajeError = "No se ha encontrado el fichero de datos del filas del comunicado " + lcFicheroXmlDatos;
                    return false;
                }
                FUNCTIONS._Xml2Datatable(lcFicheroXmlDatos, ref tdtFicheroXmlDatos);
                if (tdtFicheroXmlDatos.Rows.Count == 0)
                {
                    tcMensajeError = "No se ha detectado información en el fichero de datos " + lcFicheroXmlDatos;
                    return false;
                }
            }

            return true;
        }














        public static void _SaveLog(string tcFile, string tcMsg, bool tlError = false, bool tlTime = true)
        {
            // With no file given, a new timestamped file in the temp folder is used, so each such
            // call writes to its own file.
            if (string.IsNullOrEmpty(tcFile))
                tcFile = _GetFileLog();

            tcMsg = (tlError ? "(ERROR)" : "") + tcMsg;

            System.IO.StreamWriter file = null;
            // The stream is opened for append, creating the file if needed, and is closed by the
            // StreamWriter's using block. ISO-8859-1 keeps Spanish accented letters as one byte
            // each.
            var output = System.IO.File.Open(tcFile, System.IO.FileMode.Append);
            Encoding csEncod = Encoding.GetEncoding("iso-8859-1");

            using (file = new System.IO.StreamWriter(output, csEncod))
            {
                if (tlTime)
                    file.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), tcMsg);
                else
                    file.WriteLine("{0}", tcMsg);
            }
        }


        public static string _GetFileLog(string tcFolder = "", string tcSufijo = "")
        {
            string lcFile = "";
            if (!string.IsNullOrEmpty(tcFolder) && System.IO.Directory.Exists(tcFolder))
                lcFile = tcFolder;
            else
                lcFile = System.IO.Path.GetTempPath();

            // Ensures a trailing separator before the file name is appended.
            if (!lcFile.EndsWith("\\"))
                lcFile += "\\";
            if (!System.IO.Directory.Exists(lcFile))
                System.IO.Directory.CreateDirectory(lcFile);

            string lcDate, lcTime;
            lcDate = DateTime.Now.Date.ToString("yyyyMMdd");
            // The long time format depends on the current culture; colons are removed because they
            // are not allowed in file names.
            lcTime = DateTime.Now.ToLongTimeString().Replace(":", "");

            lcFile += "CalleVanomunicados" + tcSufijo + "_" + lcDate + "_" + lcTime + ".txt";

            return lcFile;
        }

        #endregion






        #region [ Validaciones comunes entre Mantenimiento y Plugins de Comunicados ]

        /// <summary>
        /// Measures the total length of the &lt;img&gt; tags themselves, including inline data in
        /// src; images linked by URL count only as the length of their tag. An empty body or one
        /// with no images always passes.
        /// </summary>
        public static bool _ControlImagenes(string tcCuerpo, int tnMaxSize = 1473500)
        {
            int totalSize = 0;

            string imgPattern = "<img\\s+[^>]*?src\\s*=\\s*['\"]([^'\"]*?)['\"][^>]*?>";
            MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(tcCuerpo, imgPattern);
            foreach (Match match in matches)
            {
                totalSize += match.Value.Length;
            }

            return totalSize < tnMaxSize;
        }



        #endregion
    }
}
