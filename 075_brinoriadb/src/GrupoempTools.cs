using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        #region METODOS PUBLICOS DE OBTENCION DE INFORMACION

        /// <summary>
        /// Devuelve una tabla con todos los codigos y nombres de los grupos registados en la empresa.
        /// </summary>
        /// <returns>Datatable con columnas "codigo" y "nombre".</returns>
        public static DataTable ObtenerTodosLosGrupos()
        {
            DataTable dtGrupos = new DataTable();
            DB.SQLExec("Select codigo, nombre From [ZALLAVIASYS].[dbo].[gruposemp]", ref dtGrupos);
            return dtGrupos;
        }

        /// <summary>
        /// Devuelve una tabla con todos los codigos y nombres de los grupos registados en la empresa que cuelgan de un mismo grupo principal.
        /// </summary>
        /// <returns>Datatable con columnas "codigo" y "nombre".</returns>
        public static DataTable ObtenerTodosLosGrupos(string grupoprincipal)
        {
            DataTable dtGrupos = new DataTable();
            DB.SQLExec("Select codigo, nombre From [ZALLAVIASYS].[dbo].[gruposemp] where codpripal = " + DB.SQLString(grupoprincipal), ref dtGrupos);
            return dtGrupos;
        }

        /// <summary>
        /// Localiza la base de datos de gestión asociada al ejercicio actual del grupo actual.
        /// </summary>
        /// <returns>Nombre de la base de datos de gestión asociada al ejercicio actual del grupo actual.</returns>
        public static string ObtenerGestionEjerciciActualGrupo(string databaseComunes)
        {
            string DbEjercicio = "";

            DataTable dtEjercicios = new DataTable();
            // If no fiscal year matches wc_any, an empty string is returned.
            DB.SQLExec("Select conexion From " + DB.SQLDatabaseReal(databaseComunes, "ejercici") + " Where [any] = " + DB.SQLString(DB._GetVariable("wc_any").ToString()), ref dtEjercicios);
            if (dtEjercicios.Rows.Count > 0)
                DbEjercicio = dtEjercicios.Rows[0]["conexion"].ToString().Trim();

            return DbEjercicio;
        }

        /// <summary>
        /// Localiza la base de datos de gestión asociada al grupo.
        /// </summary>
        /// <returns>Nombre de la base de datos de gestión asociada grupo actual.</returns>
        public static string ObtenerGestionGrupo(string databaseComunes)
        {
            DataTable dtEjercicios = new DataTable();
            string wcAny = DB._GetVariable("wc_any").ToString();
            // The UNION puts the row for the current fiscal year together with every row of
            // ejercici, ordered with the default first and then newest year. The first row is the
            // default fiscal year if one is flagged, or else the most recent. The current year is
            // therefore not guaranteed to be chosen first.
            DB.SQLExec($"SELECT CONEXION, PREDET,[any] FROM {DB.SQLDatabaseReal(databaseComunes, "ejercici")} WHERE [any] = {DB.SQLString(wcAny)} UNION " +
                         $" SELECT CONEXION, PREDET,[any] FROM {DB.SQLDatabaseReal(databaseComunes, "ejercici")} ORDER BY PREDET DESC ,[any] DESC", ref dtEjercicios);

            string dbGestion = dtEjercicios.Rows.Count <= 0 ? string.Empty : dtEjercicios.Rows[0]["CONEXION"].ToString().Trim();

            return dbGestion;
        }

        /// <summary>
        /// Borra gruposemp.xml en el server
        /// </summary>
        /// <returns></returns>
        public static bool _BorrarGruposEmpXml()
        {
            bool lbResultado = true;

            string c_path_euroserv = Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim();

            if (!string.IsNullOrWhiteSpace(c_path_euroserv))
            {
                string lc_path = Path.Combine(c_path_euroserv, "gruposemp.xml");

                if (File.Exists(lc_path))
                {
                    File.Delete(lc_path);
                    if (File.Exists(lc_path))
                        lbResultado = false;
                }
            }

            return lbResultado;
        }

        /// <summary>
        /// Obtener el el cod_pripal del grupo de gruposemp
        /// </summary>
        /// <param name="tcGrupo">Código del grupo de contabilidad o delegación</param>
        /// <returns></returns>
        public static string _Obtener_CodGrupoPripal(string tcGrupo)
        {
            // This reads codpripal for the group from zallaviasys.gruposemp.
            return Convert.ToString(DB.SQLValor("gruposemp", "codigo", tcGrupo, "codpripal", "zallaviasys"));
        }

        /// <summary>
        /// Obtener Nombre del grupo
        /// </summary>
        /// <param name="tcGrupo"></param>
        /// <returns></returns>
        public static string _Obtener_NombreGrupo(string tcGrupo)
        {
            return Convert.ToString(DB.SQLValor("gruposemp", "codigo", tcGrupo, "nombre", "zallaviasys")).Trim();
        }

        /// <summary>
        /// Obtiene un codigo de grupo no existente para poder crearlo (4 caracteres);
        /// </summary>
        /// <returns>String con el código del nuevo grupo que se utilizará para determinar los nombres de las nuevas bases de datos.</returns>
        public static string _Obtener_CodigoGrupo_Inexistente()
        {
            string c_codigo_grupo = "";
            string lc_dbnombre_nueva = "";
            DataTable dtGrupoEmp = new DataTable();

            _Error_Message = "";

            //Revisamos que exista una conexion activa al servidor SQL
            if (string.IsNullOrWhiteSpace(DB.Conexion) || string.IsNullOrWhiteSpace(DB.DbComunes))
            {
                _Error_Message = "No se ha podido obtener un código de nuevo grupo, no se ha detectado conexión al servidor SQL.";
                return ""; //No se ha establecido conexion con el servidor
            }

            // Obtenemos nombre bd nuevo grupo, esto comprueba si el grupo existe o no
            lc_dbnombre_nueva = DB._Obtener_NuevaDb_Comunes("COMU", 8);

            if (string.IsNullOrWhiteSpace(lc_dbnombre_nueva))
            {
                _Error_Message = "No se ha podido obtener un código de nuevo grupo, no se pudo obtener el nombre para una nueva base de datos de COMUNES.";
                return ""; //No se ha podido obtener un nombre bd para nueva db comunes
            }

            //En estos momentos nos encontramos con algo del estilo: "COMUXXXX", debemos tomar un trozo
            //de la cadena para coger los 4 últimos caracteres que constituman el código de grupo.
            if (!string.IsNullOrWhiteSpace(lc_dbnombre_nueva) && lc_dbnombre_nueva.Length == 8)
                c_codigo_grupo = lc_dbnombre_nueva.Substring(4, 4);

            //Comprobamos que el código de nuevo grupo esté correctamente informado, no debería de pasar en caso de que todo
            //el proceso haya salido correctamente. Se haría saber por log
            if (string.IsNullOrWhiteSpace(c_codigo_grupo))
            {
                _Error_Message = "No se ha podido obtener un código de nuevo grupo, formato incorrecto para el nombre de la nueva base de datos de COMUNES.";
                return ""; //Imposible obtener "c_codigo_grupo"
            }

            //En caso de existir este grupo en la tabla indicada la eliminamos y nos aseguramos de que el código quede reservado,
            //en caso último se estaría reseteando este código para que poderlo utilizar al crear los grupos o diferentes ejercicios.
            DB.SQLExec("select codigo from " + DB.SQLDatabase("zallaviasys", "gruposemp") + " where codigo=" + DB.SQLString(c_codigo_grupo),
                ref dtGrupoEmp);

            if (dtGrupoEmp.Rows.Count > 0)
            {
                //Grupo ya existe en la tabla de grupos.
                if (Convert.ToString(dtGrupoEmp.Rows[0]["codigo"]) == c_codigo_grupo)
                {
                    DB.SQLExec("delete from " + DB.SQLDatabase("zallaviasys", "gruposemp") + " where codigo=" + DB.SQLString(c_codigo_grupo));
                }
            }

            return c_codigo_grupo;
        }

        public static string _Obtener_RutaLog_Automatica(string tcCodigo, int tnTipo)
        {
            //tnTipo: 0 CreaEjercicio, 1 CreaGrupo, 2 BorraGrupo
            string lcRuta = CreateFolderLog();
            // If the log folder cannot be created, the log is written to the user's temp folder.
            if (string.IsNullOrWhiteSpace(lcRuta))
            {
                lcRuta = System.IO.Path.GetTempPath();
            }

            if (!lcRuta.EndsWith("\\"))
                lcRuta += "\\";

            string lcFecha = DateTime.Now.Date.ToString("yyyyMMdd");
            // The time is taken separately from the date and the colons are removed so the text is
            // valid in a file name. Its exact form depends on the culture's long time pattern.
            string lcHora = DateTime.Now.ToLongTimeString().Replace(":", "");

            lcRuta += (tnTipo == 2 ? "log_borragremp_" : tnTipo == 1 ? "log_creagremp_" : "log_creaejer_") + tcCodigo + "_" + lcFecha + "_" + lcHora + ".txt";

            return lcRuta;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static int _Obtener_Numero_Grupos(out string tcGrupoActual, out string tcGrupoPripal, out List<string> tlsGrupos)
        {
            return _Obtener_Numero_Grupos(out tcGrupoActual, out tcGrupoPripal, out tlsGrupos, false);
        }

        /// <summary>
        /// Obtiene el número de grupos existentes que se derivan del grupo origen.
        /// </summary>
        /// <param name="tcGrupoActual">Código del grupo actual derivado del grupo origen.</param>
        /// <param name="tcGrupoPripal">Código del grupo origen, del que se derivan todos los demás.</param>
        /// <param name="tlsGrupos">Lista de String que contendrá los códigos de grupo de todos los grupos existentes</param>
        /// <returns>Número de grupos.</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static int _Obtener_Numero_Grupos(out string tcGrupoActual, out string tcGrupoPripal, out List<string> tlsGrupos, bool quitarGrupoDemo)
        {
            int lnNumGrupos = 0;

            tlsGrupos = new List<string>();
            tcGrupoActual = "";
            tcGrupoPripal = "";
            _Error_Message = "";

            //Revisamos que exista una conexion activa al servidor SQL
            if (string.IsNullOrWhiteSpace(DB.Conexion) || string.IsNullOrWhiteSpace(DB.DbComunes))
            {
                _Error_Message = "No se ha podido obtener el número de grupos existentes, no se ha detectado conexión al servidor SQL.";
                return 0; //No se ha establecido conexion con el servidor
            }

            DataTable dtGrupos = new DataTable();

            //Obtenemos codigo de grupo actual
            tcGrupoActual = DB.DbComunes.Trim().Substring(4, 4);

            //Obtenemos Grupo Principal
            DB.SQLExec("select codpripal from " + DB.SQLDatabase("zallaviasys", "gruposemp") + " where codigo=" + DB.SQLString(tcGrupoActual),
                ref dtGrupos);

            if (dtGrupos.Rows.Count == 0)
            {
                _Error_Message = "No se ha podido obtener el número de grupos existentes, no se ha encontrado el grupo actual " + tcGrupoActual + " en la tabla de grupos.";
                return 0; //No se ha encontrado el grupo actual en la tabla de grupos gruposemp
            }

            tcGrupoPripal = Convert.ToString(dtGrupos.Rows[0]["codpripal"]);

            if (string.IsNullOrWhiteSpace(tcGrupoPripal))
            {
                _Error_Message = "No se ha podido obtener el número de grupos existentes, no se ha podido averiguar el código de grupo principal correspondiente al grupo actual " + tcGrupoActual + " en la tabla de grupos.";
                return 0; //Error al tratar de averiguar grupo actual en la tabla
            }

            //Obtenemos todos los grupos relacionados con el GRUPO PRINCIPAL (lo que si nos podemos permitir es el borrado)
            DB.SQLExec("select codigo from " + DB.SQLDatabase("zallaviasys", "gruposemp") + " where codpripal=" + DB.SQLString(tcGrupoPripal),
                ref dtGrupos);

            if (dtGrupos.Rows.Count == 0)
            {
                _Error_Message = "No se ha podido obtener el número de grupos existentes, se han detectado 0 grupos asociados al grupo origen " + tcGrupoPripal + " en la tabla de grupos.";
                return 0; //No se han encontrado grupos asociados al grupo principal.
            }

            //Recorremos y comparamos
            foreach (DataRow drGrupo in dtGrupos.Rows)
            {
                string lcGrupoComunes = Convert.ToString(drGrupo["codigo"]).Trim().ToUpper();

                // When requested, groups whose comunes database GrupoDemo reports as demo are
                // excluded from the count.
                if (quitarGrupoDemo)
                {
                    DataTable dtDemo = GrupoDemo("COMU" + lcGrupoComunes);

                    if (dtDemo != null && dtDemo.Rows.Count > 0)
                        continue;
                }

                // Only groups whose comunes database really exists on the server are counted.
                // Registry rows without a database are ignored.
                if (DB._SQLExisteBBDD("COMU" + lcGrupoComunes))
                {
                    tlsGrupos.Add(lcGrupoComunes);
                }
            }

            //Finalmente sumamos resultados
            lnNumGrupos = tlsGrupos.Count;

            //Revisamos que el número de grupos no es 1, y que el grupo principal y actual sean diferentes, esto indicaría
            //un error de coherencia entre grupos en la tabla (Solo debería de ser así en el caso de ser el único grupo que exista)
            if (lnNumGrupos == 1 && tcGrupoActual != tcGrupoPripal)
            {
                _Error_Message = "No se ha podido obtener el número de grupos existentes, se han detectado incoherencia en los datos de la tabla de grupos: Se ha detectado un solo grupo en la instalación actual pero con diferente codificación para el grupo actual " + tcGrupoActual + " y el grupo origen " + tcGrupoPripal;
                return 0; //No se han detectado grupos y si codigos de grupo en actual y principal diferentes.
            }

            return lnNumGrupos;
        }

        /// <summary>
        /// Obtiene la lista De Grupos principales
        /// </summary>
        /// <param name="lstGruposPrin"></param>
        /// <returns></returns>
        public static int _ObtenerGruposPrincipales(ref List<string> lstGruposPrin)
        {
            lstGruposPrin = new List<string>();

            DataTable dtGrupos = new DataTable();

            // Main groups are the rows flagged pripal. Only those that have an existing comunes
            // database are returned.
            DB.SQLExec("select codigo from " + DB.SQLDatabase("zallaviasys", "gruposemp") + " where pripal = " + DB.SQLTrue(), ref dtGrupos); //codpripal = codigo = pripal

            if (dtGrupos != null && dtGrupos.Rows.Count > 0)
            {
                foreach (DataRow drGrupo in dtGrupos.Rows)
                {
                    string lcGrupoComunes = Convert.ToString(drGrupo["codigo"]).Trim().ToUpper();

                    if (DB._SQLExisteBBDD("COMU" + lcGrupoComunes))
                    {
                        lstGruposPrin.Add(lcGrupoComunes);
                    }
                }
            }

            DBfunctions._DisposeDatatable(dtGrupos);

            return lstGruposPrin.Count;
        }

        #endregion METODOS PUBLICOS DE OBTENCION DE INFORMACION

        #region CREAR NUEVO EJERCICIO

        /// <summary>
        /// Crea un nuevo ejercicio en el grupo indicado copiando el indicado, el resto de parámetros son opcionales.
        /// </summary>
        /// <param name="tcGrupoOrigen">Grupo en el que se copiará el ejercicio origen.</param>
        /// <param name="tcEjerOrigen">Ejercicio que se copiará en la nueva base de datos para crear el nuevo ejercicio.</param>
        /// <param name="tcEjerNuevo">Ejercicio nuevo que se va a crear.</param>
        /// <param name="tdFIniEjerNuevo">Fecha de inicio del nuevo ejercicio.</param>
        /// <param name="tdFFinEjerNuevo">Fecha de fin del nuevo ejercicio.</param>
        /// <returns></returns>
        public static bool _Crear_Ejercicio(string tcGrupoOrigen, string tcEjerOrigen, string tcEjerNuevo, DateTime tdFIniEjerNuevo, DateTime tdFFinEjerNuevo, bool tlMarcarEjerPredet = false)
        {
            _cCadenaLog = new System.Text.StringBuilder();

            if (_Log && string.IsNullOrWhiteSpace(_RutaFicheroLog))
            {
                // Type 3 is not one of the documented types, so the file name gets the
                // "log_creaejer_" prefix through the fallback branch.
                _RutaFicheroLog = _Obtener_RutaLog_Automatica(tcEjerNuevo, 3);
            }

            //Comprobamos que los parámetros no estén vacíos y sean correctos.
            if (!CrearEjercicio_Comprobar_Parametros(new Dictionary<string, object>() { { "tcgrupoorigen", tcGrupoOrigen }, { "tcejerorigen", tcEjerOrigen }, { "tcejernuevo", tcEjerNuevo }, { "tdfiniejernuevo", tdFIniEjerNuevo }, { "tdffinejernuevo", tdFFinEjerNuevo } }))
            {
                if (_Log)
                {
                    Guardar_Mensaje("Paso incorrecto de parámetros al método _Crear_Ejercicio()");
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                }
                return false;
            }

            //Generales, Propiedades, Mensaje de error y log
            _ResetearPropiedades();            

            if (_Log)
                Guardar_Mensaje("CREACIÓN DE NUEVO EJERCICIO " + tcEjerNuevo + " EN GRUPO " + tcGrupoOrigen + " A PARTIR DE EJERCICIO " + tcEjerOrigen + Environment.NewLine);

            //Comprobaciones previas
            if (!CrearEjercicio_Comprobaciones_Previas(tcGrupoOrigen, tcEjerOrigen, tcEjerNuevo))
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            //Asignamos el resto de propiedades.
            _EjerOrigen = tcEjerOrigen;
            _EjerNuevo = tcEjerNuevo;
            _FechaIniEjerNuevo = tdFIniEjerNuevo;
            _FechaFinEjerNuevo = tdFFinEjerNuevo;
            _EjerNuevoMarcarPredet = tlMarcarEjerPredet;

            // The backup-and-restore branch copies the source fiscal year. The other branch builds
            // empty databases and creates their tables.
            if (_TipoOperativaCreacionGrupoEjer == TipoOperativaCreacion.PorCopiaRestauracionBd)
            {
                //Creamos los backup de las bases de datos
                if (!CrearEjercicio_BackupBd())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }

                //Realizamos el restore de las bases de datos y los creamos
                if (!CrearEjercicio_RestoreBd())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }
            }
            else
            {
                //Creamos las Nuevas Bd en el server.
                if (!CrearEjercicio_CrearBd())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }

                //Creamos las Tablas en las nuevas Bd
                if (!CrearEjercicio_CrearTablasBd())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }
            }

            //Ajustamos los datos de ejercicio y fechas.
            if (!CrearEjercicio_AjustarDatosBd())
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            if (_Log)
            {
                Guardar_Mensaje("PROCESO DE CREACIÓN DE EJERCICIO " + tcEjerNuevo + " FINALIZADO." + Environment.NewLine);
                Guardar_Mensaje("Se ha creado la siguiente bases de datos:");
                Guardar_Mensaje("GESTION: " + _DbEjerGrNuevo);
                CopiarStringLog_Fichero(_RutaFicheroLog);
            }

            return true;
        }

        #endregion CREAR NUEVO EJERCICIO

        #region CREAR NUEVO GRUPO

        public static bool _Crear_Grupo(string tcGrupo, string tcNombreGrupo, string tcEjercicio, string tcNombreEmpresa, string tcCifEmpresa, string tcGrOrigen = "", bool tlConservarClientes = false, bool tlConservarUsuarios = false, bool tlEjerPartido = false, DateTime? tdEjerPartiFIni = null, DateTime? tdEjerPartiFFin = null, bool tlLongitudesEstandar = false)
        {
            ActualizarBarraProgreso();

            _cCadenaLog = new System.Text.StringBuilder();

            if (_Log && string.IsNullOrWhiteSpace(_RutaFicheroLog))
            {
                _RutaFicheroLog = _Obtener_RutaLog_Automatica(tcGrupo, 1);
            }

            //Comprobamos que los parámetros no estén vacíos y sean correctos.
            Dictionary<string, object> dParam = new Dictionary<string, object>();
            dParam.Add("tcgrupo", tcGrupo);
            dParam.Add("tcnombregrupo", tcNombreGrupo);
            dParam.Add("tcejercicio", tcEjercicio);
            dParam.Add("tcnombreempresa", tcNombreEmpresa);
            dParam.Add("tccifempresa", tcCifEmpresa);
            dParam.Add("tcgrorigen", tcGrOrigen);
            dParam.Add("tlconservarclientes", tlConservarClientes);
            dParam.Add("tlconservarusuarios", tlConservarUsuarios);
            dParam.Add("tlejerpartido", tlEjerPartido);
            dParam.Add("tdejerpartifini", tdEjerPartiFIni);
            dParam.Add("tdejerpartiffin", tdEjerPartiFFin);
            dParam.Add("tlLongitudesEstandar", tlLongitudesEstandar);

            if (!CrearGrupo_Comprobar_Parametros(dParam))
            {
                if (_Log)
                {
                    Guardar_Mensaje("Paso incorrecto de parámetros al método _Crear_Grupo()");
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                }
                return false;
            }

            //Generales, Propiedades, Mensaje de error y log
            _ResetearPropiedades();

            if (_Log)
            {
                Guardar_Mensaje("CREACION DE NUEVO GRUPO: " + tcGrupo + Environment.NewLine);
            }

            //Parámetros necesarios para la creacion de grupo.
            CrearGrupo_AsignarPropiedades(dParam);

            //Realizamos todas las comprobaciones previas. (Se necesitan parámetros)
            if (!CrearGrupo_Comprobaciones_Previas(tcGrupo, tcGrOrigen))
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            ActualizarBarraProgreso();

            // Both branches must leave the new databases with their tables in place before
            // CrearGrupo_AjustarDatosBds adjusts their data.
            if (_TipoOperativaCreacionGrupoEjer == TipoOperativaCreacion.PorCopiaRestauracionBd)
            {
                //Creamos los backup de las bases de datos
                if (!CrearGrupo_BackupsBds())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }

                ActualizarBarraProgreso();

                //Hacemos restore de las bases de datos
                if (!CrearGrupo_RestoreBds())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }
            }
            else
            {
                //Creamos las Nuevas Bd en el server
                if (!CrearGrupo_CrearBds())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }

                ActualizarBarraProgreso();

                //Creamos las tablas necesarias en las Nuevas Bd
                if (!CrearGrupo_CrearTablasBds())
                {
                    if (_Log)
                        CopiarStringLog_Fichero(_RutaFicheroLog);
                    return false;
                }
            }

            ActualizarBarraProgreso();

            //Ajustamos los datos necesarios en las nuevas Bases de datos
            if (!CrearGrupo_AjustarDatosBds())
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            ActualizarBarraProgreso();

            //Actualizamos la tabla de grupos.
            if (_Log)
                Guardar_Mensaje("Actualización de tabla de grupos.");

            // The group is registered in gruposemp before the xml file is regenerated from that
            // table, so the file includes the new group.
            CrearGrupo_AnadirGrupo_Gruposemp(tcGrupo, tcNombreGrupo);

            //Actualizamos el fichero de grupos | Actualizamos la tabla CFGCLISRV
            if (_Log)
                Guardar_Mensaje("Actualización de euroserv\\gruposemp.xml.");

            //Actualizamos el fichero gruposemp.xml en la carpeta del euroserv
            DB._GrupoEmpresa_Table2Xml(Path.Combine(_Euroserv.Trim(), "gruposemp.xml"));

            if (_Log)
                Guardar_Mensaje("Actualización de CFGCLISRV.");

            // A failure here returns false even though the databases were already created and the
            // group is already registered in gruposemp and the xml file.
            if (!CrearGrupo_AnadirGrupo_CfgCliSrv())
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            ActualizarBarraProgreso();

            if (_Log)
            {
                Guardar_Mensaje("PROCESO DE CREACIÓN DE GRUPO " + tcGrupo + " FINALIZADO." + Environment.NewLine);
                Guardar_Mensaje("Se han creado las siguientes bases de datos:");
                Guardar_Mensaje("COMUNES: " + _DbComunesGrNuevo);
                Guardar_Mensaje("GESTION: " + _DbEjerGrNuevo);

                string lcNomAddOn = "";
                string lcNomConexAddOn = "";

                foreach (DataRow drAddon in _dtBdAddonsGrNuevo.Rows)
                {
                    lcNomAddOn = Convert.ToString(drAddon["nombre"]).Trim();
                    lcNomConexAddOn = Convert.ToString(drAddon["nom_conex"]).Trim();

                    Guardar_Mensaje("ADDON DE " + lcNomAddOn + ": " + lcNomConexAddOn);
                }

                CopiarStringLog_Fichero(_RutaFicheroLog);
            }

            ActualizarBarraProgreso();

            return true;
        }

        #endregion CREAR NUEVO GRUPO

        #region Resetear variables

        /// <summary>
        /// Inicializa todas las propiedades de la clase GrupoempTools, necesarias para las gestiones de borrado y creación de grupos y ejercicios
        /// </summary>
        public static void _ResetearPropiedades()
        {
            //Generico
            if (_Log)
                Guardar_Mensaje("Inicializando propiedades internas.");

            //Propiedades Generales
            _GrupoPrincipal = "";

            //Propiedades CREAR_GRUPO
            _GrupoOrigen = "";
            _DbComunesGrOrigen = "";
            _DbEjerGrOrigen = "";
            _dtBdAddonsGrOrigen = new DataTable();
            _EjerOrigen = "";
            _FechaIniEjerOrigen = null;
            _FechaFinEjerOrigen = null;
            _DbComunesGrNuevo = "";
            _DbEjerGrNuevo = "";
            _dtBdAddonsGrNuevo = new DataTable();
            _SufiBdEjerGrNuevo = "";
            _EjerNuevo = "";
            _FechaIniEjerNuevo = null;
            _FechaFinEjerNuevo = null;
            _EmpresaGrNuevo = "";
            _CfgEjerPartiGrNuevo = false;
            _EjerNuevoMarcarPredet = false;
            _NombreEmpresa = "";
            _CifEmpresa = "";

            _ConservarClientes = false;
            _ConservarUsuarios = false;
            _ConservarArticulos = false;
            _ConservarProveedores = false;

            _LongitudesEstandar = false;

            //Longitudes iniciales
            _LenCuenta = 8;
            _LenMarca = 2;
            _LenFamilia = 2;
            _LenVendedor = 2;
            _LenAlmacen = 2;

            //Nombres iniciales Cuentas
            _PrefijoCli3 = "430";
            _PrefijoDeudor3 = "440";
            _PrefijoPro3 = "400";
            _PrefijoAcr3 = "410";
            _PrefijoBan3 = "572";
            _PrefijoCaj3 = "570";
            _PrefijoCom3 = "600";
            _PrefijoVen3 = "700";

            // The value "UnitTest" is kept across resets, and any other value is replaced with
            // "Sage50".
            if (_UserPropBdGrNuevo != "UnitTest")
            {
                _UserPropBdGrNuevo = "Sage50";
            }

            _CarpetaBackupServidorSql = "";

            //Propiedades BORRAR_GRUPO
            _DbComunesGrBorrar = "";
            _dtBdEjerGrBorrar = new DataTable();
            _dtBdAddonsGrBorrar = new DataTable();

            //Mensaje de error
            _Error_Message = "";
        }

        #endregion Resetear variables

        #region BORRAR GRUPO

        public static bool _Borrar_Grupo(string tcGrupo)
        {
            bool lbResultado = true;
            bool lbDropResult = true;
            string lcErrorMens = "Hubo un problema con la eliminación de las bases de datos siguientes: ";

            ActualizarBarraProgreso();

            _cCadenaLog = new System.Text.StringBuilder();

            //Resetear propiedades
            _ResetearPropiedades();

            if (_Log && string.IsNullOrWhiteSpace(_RutaFicheroLog))
            {
                _RutaFicheroLog = _Obtener_RutaLog_Automatica(tcGrupo, 2);
            }

            //Comprobamos que la conexión al servidor SQL sea correcta.
            if (string.IsNullOrWhiteSpace(DB.Conexion) || string.IsNullOrWhiteSpace(DB.DbComunes))
            {
                //No se ha establecido conexion con el servidor.
                _Error_Message = "No se ha detectado conexión al servidor SQL, no se borrará el grupo.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                }
                return false;
            }

            //Primero comprobamos que tenemos euroserv
            if (string.IsNullOrWhiteSpace(_Euroserv))
            {
                _Error_Message = "No se ha dado valor a la propiedad _Euroserv de la clase GrupoempTools y es necesaria para la eliminacion del grupo, no se borrará el grupo.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                }
                return false; //No se ha dado valor a la ruta del euroserv
            }

            if (_Log)
            {
                Guardar_Mensaje("GRUPO A ELIMINAR: " + tcGrupo + Environment.NewLine);
                Guardar_Mensaje("INICIO DE COMPROBACIONES PREVIAS ANTES DE PROCEDER A BORRAR EL GRUPO." + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            //Validaciones iniciales como miramos que el número de grupos sea mayor a 1, o que no esté bloqueado para la ejecución.
            lbResultado &= BorrarGrupo_Comprobaciones_Previas(tcGrupo);

            ActualizarBarraProgreso();

            if (!lbResultado)
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            if (_Log)
            {
                Guardar_Mensaje("Comprobaciones previas al borrado de grupo satisfactorias: OK." + Environment.NewLine);
                Guardar_Mensaje("Fin comprobaciones previas antes de revisar bases de datos." + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            //Revisar bases de datos
            if (_Log)
            {
                Guardar_Mensaje("Inicio comprobación bases de datos del grupo " + tcGrupo + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            //Determinar si existen procesos abiertos en la base de datos
            lbResultado &= RevisarBaseDatosEnUso();

            ActualizarBarraProgreso();

            if (!lbResultado)
            {
                if (_Log)
                    CopiarStringLog_Fichero(_RutaFicheroLog);
                return false;
            }

            if (_Log)
            {
                Guardar_Mensaje("Comprobaciones bases de datos: OK." + Environment.NewLine);
                Guardar_Mensaje("FIN DE COMPROBACIONES PREVIAS ANTES DE PROCEDER A BORRAR EL GRUPO." + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            //Si llegamos a este punto con el resultado operativo positivo, estamos en una buena posición para realizar el borrado

            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO DE ELIMINACION DE BASES DE DATOS DEL GRUPO " + tcGrupo + Environment.NewLine);
                Guardar_Mensaje("BORRADO DE BASES DE DATOS DE ADDONS" + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            //Borramos las BBDD de los addons
            string lcDbConex = "";
            string lcAddonArea = "";

            // Databases are dropped in this order: add-ons, then fiscal years, then comunes last.
            // The comunes name ("COMU" + code) is also the key removed from the alias cache at the
            // end.
            foreach (DataRow drFilaAddon in _dtBdAddonsGrBorrar.Rows)
            {
                lcDbConex = Convert.ToString(drFilaAddon["nom_conex"]).Trim();
                lcAddonArea = Convert.ToString(drFilaAddon["nombre"]).Trim();

                // A failed drop does not stop the loop. The remaining databases are still
                // attempted, and the failure is added to lcErrorMens.
                lbDropResult = BorrarGrupo_Remove_Bd(lcDbConex, lcAddonArea);
                lbResultado &= lbDropResult;

                if (!lbDropResult)
                    lcErrorMens = lcErrorMens + lcAddonArea + " (" + lcDbConex + ") ";
            }

            ActualizarBarraProgreso();

            //Borramos cada una de las bases de datos correspondientes a los ejercicios.
            if (_Log)
            {
                Guardar_Mensaje(Environment.NewLine);
                Guardar_Mensaje("BORRADO DE BASES DE DATOS DE EJERCICIOS" + Environment.NewLine);
            }

            string lcEjercicio = "";

            foreach (DataRow drFilaGest in _dtBdEjerGrBorrar.Rows)
            {
                lcDbConex = Convert.ToString(drFilaGest["conexion"]).Trim();
                lcEjercicio = Convert.ToString(drFilaGest["any"]).Trim();

                lbDropResult = BorrarGrupo_Remove_Bd(lcDbConex, "EJERCICIO " + lcEjercicio);
                lbResultado &= lbDropResult;

                if (!lbDropResult)
                    lcErrorMens = lcErrorMens + "EJERCICIO " + lcEjercicio + " (" + lcDbConex + ") ";
            }

            ActualizarBarraProgreso();

            //Borramos la base de datos de comunes:
            if (_Log)
            {
                Guardar_Mensaje(Environment.NewLine);
                Guardar_Mensaje("BORRADO DE BASE DE DATOS DE COMUNES" + Environment.NewLine);
            }

            lbDropResult = BorrarGrupo_Remove_Bd(_DbComunesGrBorrar, "COMUNES");
            lbResultado &= lbDropResult;

            if (!lbDropResult)
                lcErrorMens = lcErrorMens + "COMUNES (" + _DbComunesGrBorrar + ") ";

            ActualizarBarraProgreso();

            //Todo ok si lbResulado == True en este punto, se mantiene la finalidad de lbResultado de forma correcta si actución o no correcta
            if (lbResultado)       //No existe lcErrorMens para registrar (Sin problemas tratando de borrar bases de datos)
            {
                if (_Log)
                {
                    Guardar_Mensaje(Environment.NewLine);
                    Guardar_Mensaje("PROCESO DE BORRADO DE GRUPO " + tcGrupo + " FINALIZADO CORRECTAMENTE.");
                }

                //Actualizamos la tabla de grupos;
                if (_Log)
                    Guardar_Mensaje("Borrado de grupo de la tabla de grupos.");
                DB.SQLExec("delete from " + DB.SQLDatabaseReal("zallaviasys", "gruposemp") + " where codigo=" + DB.SQLString(tcGrupo));

                //Actualizamos la tabla de ctrlgrupos
                if (_Log)
                    Guardar_Mensaje("Borrado de grupo de la tabla de control grupos.");
                DB.SQLExec("delete from " + DB.SQLDatabaseReal("zallaviasys", "ctrlgrupos") + " where comunes=" + DB.SQLString("COMU" + tcGrupo));

                //Actualizamos el fichero gruposemp.xml en la carpeta del euroserv
                if (_Log)
                    Guardar_Mensaje("Actualización de gruposemp.xml.");

                DB._GrupoEmpresa_Table2Xml(Path.Combine(_Euroserv.Trim(), "gruposemp.xml"));

                if (_Log)
                    Guardar_Mensaje("Actualización de CFGCLISRV.");
                //Actualizamos la tabla CFGCLISRV;
                _BorrarGrupo_QuitarGrupo_CfgCliSrv(tcGrupo);

                // The cached alias of the deleted comunes database is removed so that later
                // lookups do not resolve to a database that no longer exists.
                if (DB._oAliasDB.ContainsKey("COMU" + tcGrupo.Trim()))
                    DB._oAliasDB.Remove("COMU" + tcGrupo.Trim());

            }
            else
            {
                _Error_Message = lcErrorMens;
            }

            ActualizarBarraProgreso();

            if (_Log)
            {
                CopiarStringLog_Fichero(_RutaFicheroLog);
            }

            ActualizarBarraProgreso();

            return lbResultado;
        }

        #endregion BORRAR GRUPO

        public static void CambiarNombreGrupo(string tcGrupo, string tcNombre)
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " SET nombre = " + DB.SQLString(tcNombre) + " WHERE codigo = " + DB.SQLString(tcGrupo));
        }

        #region Metodos Generales Auxiliares

        private static void datosConexionActual(out string tcUsuario, out string tcPassword)
        {
            // This reads the user and password from the active connection string.
            System.Data.SqlClient.SqlConnectionStringBuilder SQLConn = new System.Data.SqlClient.SqlConnectionStringBuilder(DB.Conexion);
            tcUsuario = SQLConn.UserID;
            tcPassword = SQLConn.Password;
        }

        private static bool conectarUsuario(string tcUsuario, string tcPass)
        {
            System.Data.SqlClient.SqlConnectionStringBuilder SQLConn = new System.Data.SqlClient.SqlConnectionStringBuilder(DB.Conexion);
            string lcSqlServidor = SQLConn.DataSource;
            string lcBaseDatos = DB.DbComunes; //BD con la que conectar: habrá que comprobar si la BD real de comunes existe antes de proceder a realizar la conexion

            // This reconnects to the same server as the current connection string, with the given
            // credentials, opening the current comunes database.
            return DB.SQLConnect(lcSqlServidor, tcUsuario, tcPass, lcBaseDatos, "master", 0, "sqlserver", "", 1800, false);
        }

        private static bool restoreUsuario(string tcDbNombreViejo, string tcDbNombreNuevo, string tcUsuarioActual, out string tcMsgError, string tcMensalog = "")
        {
            bool lbResult = false;
            tcMsgError = "";

            if (_Log)
                Guardar_Mensaje("Conectando con usuario 'sa'");

            DB.Error_Message = "";

            // The restore runs under 'sa' with the configured password. This replaces the active
            // connection, and the connection is not switched back in this method.
            lbResult = conectarUsuario("sa", _CrearGrupoP);

            if (lbResult)
            {
                if (_Log)
                {
                    Guardar_Mensaje("Conexión con usuario 'sa': OK");
                    Guardar_Mensaje("Intentando restaurar la base Conexión con usuario 'sa'");
                }

                DB.Error_Message = "";

                //Si nos conectamos correctamente, realizamos restore de la BBDD
                lbResult = DB._DbRestore(tcDbNombreViejo, tcDbNombreNuevo, _CarpetaBackupServidorSql, tcUsuarioActual);

                if (lbResult)
                {
                    if (_Log)
                    {
                        Guardar_Mensaje("La creación de la nueva base de datos de " + tcMensalog + " " + tcDbNombreNuevo + " se ha realizado correctamente: OK");
                    }
                }
                else
                {
                    tcMsgError = "NO se ha podido restaurar la copia de seguridad de la base de datos de " + tcMensalog +
                        " " + tcDbNombreViejo + " como " + tcDbNombreNuevo +
                        " utilizando conexión con usuario 'sa', imposible crear grupo. Error: " + DB.Error_Message;
                }
            }
            else
            {
                tcMsgError = "No se ha podido conectar con el usuario 'sa' (" + DB.Error_Message + ").";
            }

            return lbResult;
        }

        private static bool borrarBaseDatos(string tcBd)
        {
            try
            {
                //Habrá que borrar la base de datos si existe
                if (DB._SQLExisteBBDD(tcBd))
                {
                    // The drop uses a new connection built from the current connection string.
                    DB._DBRemove(new System.Data.SqlClient.SqlConnection(DB.Conexion), tcBd); //Procedemos a quitar nueva db
                }
            }
            catch (Exception ex)
            {
                _Error_Message = "Se ha producido un error al eliminar la base de datos " + tcBd + " ( " + ex.Message + Environment.NewLine + DB.Error_Message + ").";
                if (_Log)
                    Guardar_Mensaje(_Error_Message);

                // This returns true even when the drop throws. The error text is kept in
                // _Error_Message and in the log, but callers see success.
                return true; //Procedemos a retornar True para limpiar mensaje de error, porque realmente no hay un error que tratar, la BBDD no existe, o existe pero no se puede borrar.
            }

            return true;
        }

        private static void ActualizarBarraProgreso()
        {
            // Progress is reported only when a worker is set and a positive step total is known;
            // the guard on the total also prevents a division by zero.
            if (_Worker != null && _TotalPasosProgreso > 0)
            {
                _PasoProgreso++;
                // The step counter can run past the planned total, so the percentage is capped at
                // 100. For example, step 13 of 12 gives 108, which is reported as 100.
                int lnPorcentaje = (_PasoProgreso * 100) / _TotalPasosProgreso;

                if (lnPorcentaje > 100)
                    lnPorcentaje = 100;

                _Worker.ReportProgress(lnPorcentaje);
                // The message pump is run after each report so the form keeps repainting while the
                // long operation runs on this thread.
                Application.DoEvents();
            }
        }

        #endregion Metodos Generales Auxiliares
    }
}
