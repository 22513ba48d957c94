using System.Collections.Generic;
using System;
using System.IO;
using System.Windows.Forms;

using static brinoria.@global.EW_GLOBAL;
using static brinoria.db.DB;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using System.Data;
using System.Data.SqlClient;
using brinoria.functions;

/// <summary>
/// Clase para gestionar la configuración de la aplicación desde un archivo INI.
/// </summary>
/// <description>
/// Clase encargada de refrescar, escribir y recuperar valores del archivo INI de configuración.
/// </description>
public class ConfigINI : IConfigINI
{
    /// <summary>
    /// Maps each tag, brackets included (e.g. "[EMPRESA]"), to its value. It stays null until _Load
    /// runs, so it must be loaded before reading.
    /// </summary>
    private Dictionary<string, string> _Etiquetas;
    private string error_Message = "";
    public ConfigINI() { }

    /// <summary>
    /// Mensaje de error de operaciones con el config.ini
    /// </summary>
    public string _Error_Message
    {
        get { return error_Message; }
    }


    /// <summary>
    /// Retorna la configuración en una determinada etiqueta.
    /// </summary>
    /// <param name="key">Etiqueta</param>
    /// <returns></returns>
    public string _Propiedad(string key)
    {
        if (_Etiquetas.ContainsKey(key))
            return _Etiquetas[key];
        else
            return "";
    }


    /// <summary>
    /// Rellena una determinada etiqueta con un determinado valor.
    /// </summary>
    /// <param name="key">Etiqueta</param>
    /// <param name="value">Valor</param>
    /// <returns></returns>
    public bool _Propiedad(string key, object value)
    {
        // Returns false when nothing is loaded yet. A null value throws in ToString and is caught,
        // so it also returns false.
        try
        {
            if (_Etiquetas == null)  //-> Si la lista de etiquetas está vacía
                return false;

            if (!_Etiquetas.ContainsKey(key))  //-> Nueva etiqueta en la lista
                _Etiquetas.Add(key, value.ToString());
            else  //-> Si ya existe, actualizamos su valor
                _Etiquetas[key] = value.ToString();
        }
        catch
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Refresca la configuración de las etiquetas del archivo config.ini.
    /// </summary>
    public void _Refresh()
    {
        _Load();
    }


    /// <summary>
    /// Lee todas las etiquetas del archivo 'config.ini' y las guarda en una diccionario.
    /// </summary>
    public void _Load()
    {
        _Etiquetas = LeerEtiquetasConfigIni();
    }


    /// <summary>
    /// Carga el archivo 'config.ini' de forma predeterminada o el personalizado usando 'tcRutaIni' y 'tcFicheroIni'.
    /// </summary>
    /// <param name="tcRutaIni">Ruta del fichero ini</param>
    /// <param name="tcFicheroIni">Nombre del fichero ini</param>
    public void _Load(string tcRutaIni, string tcFicheroIni)
    {
        _Etiquetas = LeerEtiquetasConfigIni(tcRutaIni, tcFicheroIni);
    }

    /// <summary>
    /// Escribe el archivo config.ini con lo almacenado en Config[].
    /// </summary>
    /// <returns></returns>
    public bool _Save()
    {
        // Uses &=, so every tag is written even after a failure. The overload below does the
        // same.
        bool lbRetorno = true;
        //-> Recorremos la estructura de etiquetas y su valor para ir grabando cada una de ellas
        foreach (KeyValuePair<string, string> element in _Etiquetas)
            lbRetorno &= _GuardarConfigIni(element.Key, element.Value, "");
        return lbRetorno;
    }


    /// <summary>
    /// Escribe el archivo 'config.ini' personalizado con lo almacenado en Config[], ubicado en 'tcRutaIni' y 'tcFicheroIni'.
    /// </summary>
    /// <param name="tcRutaIni">Ruta del fichero ini</param>
    /// <param name="tcFicheroIni">Nombre del fichero ini</param>
    /// <returns></returns>
    public bool _Save(string tcRutaIni, string tcFicheroIni = "")
    {
        bool lbRetorno = true;
        //-> Recorremos la estructura de etiquetas y su valor para ir grabando cada una de ellas
        foreach (KeyValuePair<string, string> element in _Etiquetas)
            lbRetorno &= _GuardarConfigIni(element.Key, element.Value, tcRutaIni, tcFicheroIni);
        return lbRetorno;
    }


    /// <summary>
    /// Guarda en config.ini de forma predeterminada repitiendo o cambiando una etiqueta.
    /// </summary>
    /// <param name="tcEtiqueta"></param>
    /// <param name="tcValor"></param>
    /// <param name="tcRutaIni">Ruta del fichero ini</param>
    /// <param name="tcFicheroIni">Nombre del fichero ini</param>
    /// <returns></returns>
    public bool _Save(string tcEtiqueta, string tcValor, string tcRutaIni, string tcFicheroIni = "")
    {
        // The value is updated in memory even when the write to disk fails.
        _Propiedad(tcEtiqueta, tcValor);
        return _GuardarConfigIni(tcEtiqueta, tcValor, tcRutaIni, tcFicheroIni);
    }

    /// <summary>
    /// Lee el archivo de configuración para obtener la configuración de la Base de datos y otros datos en variables globales.
    /// </summary>
    /// <param name="tcRutaIni">Ruta del archivo de configuración ini, por defecto busca en el mismo directorio del .exe</param>
    /// <param name="tcFicheroIni">Nombre del archivo de configuración ini, por defecto es config.ini</param>
    /// <returns></returns>
    private Dictionary<string, string> LeerEtiquetasConfigIni(string tcRutaIni = "", string tcFicheroIni = "")
    {
        StreamReader loFicheroIni = null;
        string strRuta = string.Empty;
        string lcTexto = string.Empty;
        bool lbRetorno = false;
        Dictionary<string, string> loEtiquetas = new Dictionary<string, string>();

        object lwl_ProgramFiles = null;
        //Preguntamos si la variable global wl_ProgramFiles es V y está actualizada la v de la Cia.
        _GetDbVariable("wl_ProgramFiles", ref lwl_ProgramFiles, DbComunes);
        // When this flag is set, settings come from per-user database records instead of the file,
        // and the path arguments are ignored.
        if (lwl_ProgramFiles != null && Convert.ToBoolean(lwl_ProgramFiles))
        {
            ValorEnClave_VarGlob("wl_ProgramFiles", true); //Variable global ProgramFiles = true; 
            lbRetorno = LoadRegistrosUsrConfigIni(loEtiquetas);
        }
        else // Si no es asi procedemos a leer el config.ini.
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tcRutaIni))
                    strRuta = brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio").ToString();
                else
                    strRuta = tcRutaIni;

                strRuta = Path.Combine(strRuta, string.IsNullOrWhiteSpace(tcFicheroIni) ? "config.ini" : tcFicheroIni);

                if (File.Exists(strRuta))
                {
                    loFicheroIni = File.OpenText(strRuta);

                    //-> Recorre todo el archivo
                    while ((lcTexto = loFicheroIni.ReadLine()) != null)
                    {
                        lcTexto = lcTexto.Trim();

                        // File format: a line starting with "[" is a tag and the next line is its
                        // value. With duplicate tags, the last one wins.
                        if (lcTexto.Trim().Length > 1 && lcTexto.Trim().Substring(0, 1) == "[")
                        {
                            //El string presenta el formato de una línea de configuración
                            int lnEncontrado = lcTexto.IndexOf(']');

                            if (lnEncontrado > -1)
                            {
                                // The key runs up to and including the first ']'. For example,
                                // "[EMPRESA] x" gives "[EMPRESA]".
                                string key = lcTexto.Trim().Substring(0, lnEncontrado + 1);
                                string value = "";
                                // A tag on the last line makes ReadLine return null, which throws
                                // here. The catch below then returns the tags already read.
                                lcTexto = loFicheroIni.ReadLine().Trim();
                                value = lcTexto;

                                if (loEtiquetas.ContainsKey(key))
                                {
                                    loEtiquetas[key] = value;
                                }
                                else
                                {
                                    loEtiquetas.Add(key, value);
                                }


                                lbRetorno = true;
                            }
                        }
                    }

                    loFicheroIni.Close();
                }
                else
                {
                    DB.Escribir_En_Log_Error(Modo_Registro.local, null, "Error al leer el config.ini. No se encontró el fichero -> " + strRuta, 0);
                }

                // lbRetorno is not returned; the dictionary is returned whether or not anything
                // was found.
                if (!lbRetorno)
                    lcTexto = "";
            }
            catch (Exception ex)
            {
                DB.Escribir_En_Log_Error(Modo_Registro.local, ex, "Error genérico al leer el config.ini.");
                lcTexto = "";
                error_Message = ex.Message;
                if (loFicheroIni != null)
                    loFicheroIni.Close();
            }
        }

        return loEtiquetas;
    }



    /// <summary>
    /// Database rows override tags of the same name. With no rows, a default set is added with Add,
    /// which needs a dictionary without those keys.
    /// </summary>
    private bool LoadRegistrosUsrConfigIni(Dictionary<string, string> etiquetas)
    {
        bool lbRetorno;
        // Identificacion del usuario que tiene en la variable global wc_usuario
        string lcUsuario = !string.IsNullOrWhiteSpace(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario").ToString()) ? brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario").ToString() : "SUPERVISOR";
        // The group id is GRUPOSEMP.IDSAGE50 for the current group code.
        string lcGrupoId = SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString().TrimEnd();

        DataTable configuracionUsuario = ObtenerConfiguracionUsuarioParametrizada(lcUsuario, lcGrupoId);
        if (configuracionUsuario != null && configuracionUsuario.Rows.Count > 0)
        {
            foreach (DataRow row in configuracionUsuario.Rows)
            {
                string etiqueta = Convert.ToString(row["etiqueta"]).Trim();
                String valor = Convert.ToString(row["valor"]).Trim();

                if (!etiquetas.ContainsKey(etiqueta))
                    etiquetas.Add(etiqueta, valor);
                else
                    etiquetas[etiqueta] = valor;
            }

            lbRetorno = true;
        }
        else
        {

            etiquetas.Add("[SERVIDOR]", @"C:\Program Files\Sage50\Servidor");
            etiquetas.Add("[COMUNES]", "COMU0001");
            etiquetas.Add("[SERVER]", "SQLSERVER");
            // In a remote session the client name is used; otherwise the machine name.
            etiquetas.Add("[TERMINAL]", !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("CLIENTNAME")) ? Environment.GetEnvironmentVariable("CLIENTNAME") : Environment.MachineName);
            etiquetas.Add("[EMPRESA]", "01");
            etiquetas.Add("[MODULO]", "");
            etiquetas.Add("[ALMACEN]", "");
            etiquetas.Add("[LETRA]", "");
            etiquetas.Add("[USUARIO]", "SUPERVISOR");
            etiquetas.Add("[CAJATPV]", "");
            etiquetas.Add("[GRUPO_ACTUAL]", "0001");
            etiquetas.Add("[MODULO_S50]", "");
            etiquetas.Add("[SUCURSAL]", "");
            etiquetas.Add("[SPLASH]", "SI");
            etiquetas.Add("[SPLASH_INFO]", "NO");
            etiquetas.Add("[S50STARTED]", "0");
            etiquetas.Add("[MULTITHREAD]", "NO");
            etiquetas.Add("[S50NET]", "NO");
            etiquetas.Add("[PRUEVAS]", "NO");
            etiquetas.Add("[SQL_LOG]", "NO");
            etiquetas.Add("[ENLACE_NET]", "30");
            etiquetas.Add("[EDITAR_S50]", "NO");
            etiquetas.Add("[GESTIONGRUPOS]", "NO");
            etiquetas.Add("[DIAS_EXCESO_COBRO]", "0");
            etiquetas.Add("[SAGEREPORTS]", "");
            etiquetas.Add("[REVISIONPERFILES]", "");
            etiquetas.Add("[DEBUG_SAGETPV]", "NO");
            etiquetas.Add("[ENCUESTAS]", "NO");
            etiquetas.Add("[SUSCRIPCION]", "");
            etiquetas.Add("[WL_ONBOARDING]", "");
            etiquetas.Add("[SQL_MEM]", "NO");
            etiquetas.Add("[RELEASE]", "");
            etiquetas.Add("[NUEVOEJERCICIOLOG]", "");
            etiquetas.Add("[SUSCRIPCION_SERVIDOR]", "");
            etiquetas.Add("[SAGELIC]", "");
            etiquetas.Add("[FORM_LICENCIA]", "");
            etiquetas.Add("[SERVICES]", "");

            lbRetorno = true;
        }

        return lbRetorno;
    }

    /// <summary>
    /// Inserts or updates the record for user, group and tag. It logs and returns false when the
    /// user or tag is unknown or no row is affected.
    /// </summary>
    private bool SaveRegistrosUsrConfigIni(string tcEtiqueta, string tcValor)
    {
        bool lbRetorno = true;
        string lcUsuario = !string.IsNullOrWhiteSpace(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario").ToString()) ? brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario").ToString() : "SUPERVISOR";
        string lcGrupoId = SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString().TrimEnd();

        try
        {

            string lcIdUsuario = ObtenerIdUsuarioConfigINI(lcUsuario);
            if (string.IsNullOrWhiteSpace(lcIdUsuario))
            {
                DB.Escribir_En_Log_Error(Modo_Registro.local, null, $"No se encontró el usuario '{lcUsuario}' al intentar guardar configuración.");
                return false;
            }


            // Tags are stored without brackets in configini, so the brackets are stripped for the
            // lookup.
            int? lnIdEtiqueta = ObtenerIdEtiquetaConfigINI(tcEtiqueta);
            if (lnIdEtiqueta == null)
            {
                DB.Escribir_En_Log_Error(Modo_Registro.local, null, $"No se encontró la etiqueta '{tcEtiqueta}' en la tabla configini.");
                return false;
            }

            string lcQuery;
            List<DB.QueryParams> loParametros;

            if (ExisteRegistroConfiguracion(lcIdUsuario, lcGrupoId, lnIdEtiqueta.Value))
            {
                lcQuery = $@"
                    UPDATE {SQLDatabase("ZALLAVIASYS", "USRCONFIGINI")}
                    SET VALOR = @valor
                    WHERE IDUSUARIO = @idusuario 
                      AND IDSAGE50 = @idsage50 
                      AND IDCONFIGINI = @idconfigini";

                loParametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@valor", tcValor, SqlDbType.NVarChar),
                    new DB.QueryParams("@idusuario", lcIdUsuario, SqlDbType.NVarChar),
                    new DB.QueryParams("@idsage50", lcGrupoId, SqlDbType.NVarChar),
                    new DB.QueryParams("@idconfigini", lnIdEtiqueta.Value.ToString(), SqlDbType.Int)
                };
            }
            else
            {
                lcQuery = $@"
                    INSERT INTO {SQLDatabase("ZALLAVIASYS", "USRCONFIGINI")}
                    (IDUSUARIO, IDSAGE50, IDCONFIGINI, VALOR)
                    VALUES (@idusuario, @idsage50, @idconfigini, @valor)";

                loParametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@idusuario", lcIdUsuario, SqlDbType.NVarChar),
                    new DB.QueryParams("@idsage50", lcGrupoId, SqlDbType.NVarChar),
                    new DB.QueryParams("@idconfigini", lnIdEtiqueta.Value.ToString(), SqlDbType.Int),
                    new DB.QueryParams("@valor", tcValor, SqlDbType.NVarChar)
                };
            }


            lbRetorno = DB.SQLExecParams(lcQuery, out int affected, loParametros);
            if (!lbRetorno || affected == 0)
            {
                DB.Escribir_En_Log_Error(Modo_Registro.local, null, $"Error al guardar la configuración para la etiqueta '{tcEtiqueta}'.");
                return false;
            }

        }
        catch (Exception ex)
        {
            DB.Escribir_En_Log_Error(Modo_Registro.local, ex, $"Excepción al guardar configuración para etiqueta '{tcEtiqueta}': {ex.Message}");
            lbRetorno = false;
        }

        return lbRetorno;
    }



    private string ObtenerIdUsuarioConfigINI(string tcUsuario)
    {
        string lcQuery = $@"
            SELECT IDUSUARIO 
            FROM {DB.SQLDatabase("COMUNES", "USUARIOS")}
            WHERE codigo = @usuario";

        List<DB.QueryParams> loParametros = new List<DB.QueryParams>
        {
            new DB.QueryParams("@usuario", tcUsuario, SqlDbType.NVarChar)
        };

        DataTable dt = new DataTable();
        DB.SQLExecParams(lcQuery, ref dt, loParametros);

        if (dt == null || dt.Rows.Count == 0)
            return string.Empty;

        return Convert.ToString(dt.Rows[0]["IDUSUARIO"]).Trim();
    }

    private int? ObtenerIdEtiquetaConfigINI(string tcEtiqueta)
    {
        string lcQuery = $@"
            SELECT ID 
            FROM {DB.SQLDatabase("COMUNES", "configini")}
            WHERE etiqueta = @etiqueta";

        List<DB.QueryParams> loParametros = new List<DB.QueryParams>
        {
            new DB.QueryParams("@etiqueta", tcEtiqueta.Replace("[", "").Replace("]", ""), SqlDbType.NVarChar)
        };

        DataTable dt = new DataTable();
        DB.SQLExecParams(lcQuery, ref dt, loParametros);

        if (dt == null || dt.Rows.Count == 0)
            return null;

        return Convert.ToInt32(dt.Rows[0]["ID"]);
    }


    private bool ExisteRegistroConfiguracion(string tcIdUsuario, string tcIdSage50, int tnIdConfigIni)
    {
        string lcQuery = $@"
            SELECT *
            FROM {DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI")}
            WHERE IDUSUARIO = @idusuario 
              AND IDSAGE50 = @idsage50 
              AND IDCONFIGINI = @idconfigini";

        List<DB.QueryParams> loParametros = new List<DB.QueryParams>
        {
            new DB.QueryParams("@idusuario", tcIdUsuario, SqlDbType.NVarChar),
            new DB.QueryParams("@idsage50", tcIdSage50, SqlDbType.NVarChar),
            new DB.QueryParams("@idconfigini", tnIdConfigIni.ToString(), SqlDbType.Int)
        };

        DataTable dt = new DataTable();
        DB.SQLExecParams(lcQuery, ref dt, loParametros);

        if (dt == null || dt.Rows.Count == 0)
            return false;

        return true;
    }




    /// <summary>
    /// In database mode the empty-value checks are skipped. In file mode an empty tag or value
    /// returns false, and a missing file returns true without writing anything.
    /// </summary>
    private bool _GuardarConfigIni(string tcEtiqueta, string tcValor, string tcRutaIni, string tcFicheroIni = "")
    {
        bool lbRetorno = true;
        StreamReader loFicheroIni;
        string lcRead;
        string lcAnterior = "";
        string lcCambiar = "";
        string lcRutaIni;
        string lcConfigIni;
        string lcOriginal;

        object lwl_ProgramFiles = null;
        //Preguntamos si la variable global wl_ProgramFiles es V y está actualizada la v de la Cia.
        _GetDbVariable("wl_ProgramFiles", ref lwl_ProgramFiles, DbComunes);
        if (lwl_ProgramFiles != null && Convert.ToBoolean(lwl_ProgramFiles))
        {
            lbRetorno = SaveRegistrosUsrConfigIni(tcEtiqueta, tcValor);
        }
        else // Si no es asi procedemos a leer el config.ini.
        {
            if (string.IsNullOrWhiteSpace(tcEtiqueta) || string.IsNullOrWhiteSpace(tcValor) == true) return false;  //-> Si no hay etiqueta => error

            if (string.IsNullOrWhiteSpace(tcRutaIni))
                tcRutaIni = brinoria.@global.EW_GLOBAL._GetVariable("wc_pathinicio").ToString();

            lcRutaIni = Path.Combine(tcRutaIni, string.IsNullOrWhiteSpace(tcFicheroIni) ? "config.ini" : tcFicheroIni);
            if (File.Exists(lcRutaIni))
            {
                loFicheroIni = File.OpenText(lcRutaIni);

                //-> Recorre todo el archivo buscando la etiqueta solicitada
                while ((lcRead = loFicheroIni.ReadLine()) != null)
                {
                    lcRead = lcRead.Trim();
                    // The match is exact after trimming, so the tag must include its brackets.
                    if (lcRead == tcEtiqueta)
                    {
                        lcCambiar = lcRead + Environment.NewLine + tcValor;
                        // The line after the tag holds the value. A tag on the last line throws
                        // here.
                        lcAnterior = lcRead + Environment.NewLine + loFicheroIni.ReadLine().Trim();
                        break;
                    }
                }

                loFicheroIni.Close();

                // Leedmos archivo y aplicamos cambios a su contenido.
                lcOriginal = File.ReadAllText(lcRutaIni);
                lcConfigIni = lcOriginal;

                if (!string.IsNullOrWhiteSpace(lcCambiar))  //-> Si es una etiqueta ya existente en el config.ini...
                {
                    // Replace changes every occurrence of the tag plus old value, not only the
                    // first.
                    lcConfigIni = lcConfigIni.Replace(lcAnterior, lcCambiar);
                }
                else  //-> Si es una nueva etiqueta...
                {
                    //-> Comprueba que la última línea está en blanco para añadir la nueva etiqueta y valor
                    //-> ... o en caso contrario añade un retorno de carro, la nueva etiqueta y valor
                    if (string.Compare(lcConfigIni.Length < 2 ? Environment.NewLine : lcConfigIni.Substring(lcConfigIni.Length - 2), Environment.NewLine) != 0)
                        lcCambiar = Environment.NewLine + tcEtiqueta + Environment.NewLine + tcValor;
                    else
                        lcCambiar = tcEtiqueta + Environment.NewLine + tcValor;

                    lcConfigIni = lcConfigIni + lcCambiar;
                }

                // The file is written only when its content changed.
                if (lcConfigIni != lcOriginal)
                {
                    File.WriteAllText(lcRutaIni, lcConfigIni);
                }
            }
        }
        return lbRetorno;
    }




    private DataTable ObtenerConfiguracionUsuarioParametrizada(string tcUsuario, string tcIdSage50)
    {
        DataTable toDatos = new DataTable();

        // Brackets are added so that database keys match the keys read from the file.
        string lcQuery = $@"
            SELECT cfg.id, '[' + TRIM(cfg.etiqueta) + ']' AS etiqueta, uci.valor
            FROM {SQLDatabase("ZALLAVIASYS", "USRCONFIGINI")} AS uci
            INNER JOIN {SQLDatabase("ZALLAVIASYS", "UNIUSERS")} AS uni 
                ON uci.IDUSUARIO = uni.IDUSUARIO AND uci.IDSAGE50 = uni.IDSAGE50
            INNER JOIN {SQLDatabase("COMUNES", "USUARIOS")} AS usu 
                ON usu.IDUSUARIO = uci.IDUSUARIO
            INNER JOIN {SQLDatabase("COMUNES", "configini")} AS cfg
                ON cfg.ID = uci.IDCONFIGINI
            WHERE usu.codigo = @usuario AND uni.idsage50 = @idsage50";

        List<DB.QueryParams> loParametros = new List<DB.QueryParams>
        {
            new DB.QueryParams("@usuario", tcUsuario, SqlDbType.NVarChar),
            new DB.QueryParams("@idsage50", tcIdSage50, SqlDbType.NVarChar)
        };

        DB.SQLExecParams(lcQuery, ref toDatos, loParametros);

        return toDatos;
    }
}
