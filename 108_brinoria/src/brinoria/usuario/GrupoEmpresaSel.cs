/*
 * Lists the company groups the current user may switch to, lists the companies and exercises
 * inside a chosen group, checks access, and performs the switch. Each group has its own common
 * database, named "COMU" plus the group code, and its ejercici table gives the connection name
 * used to reach that group's empresa and accesos tables. The results sit in the public tables
 * _dtGrupos, empresasDelGrupo and ejerciciosDelGrupo, and each is rebuilt by its matching
 * Obtener... call. _CambiarGrupo writes the new group and company to the startup config, reloads
 * globals and add-ons, and restores the old config if loading fails. _GrupoAct is set by
 * _ObtenerGruposEmp or by the _CodigoGrupoAct setter, and _CambiarGrupo compares the requested
 * group against it.
 */
namespace brinoria.usuario;

using CallaBex.S50.Addons;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.netvfp;
using sage._50;
using brinoria.usuario.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


public class GrupoEmpresaSel
{
    private string _CodGrupoPripal = "";
    private string _NewGrupo = "";
    private string _pathInicio = "";
    private string _EmpresaAct = "";
    private string _GrupoAct = "";
    /// <summary>
    /// The user code is read once, when the instance is built. Every SUPERVISOR check below
    /// compares against this copy.
    /// </summary>
    private string _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

    /// <summary>
    /// Unlike the user field, this reads wc_empresa afresh on each get, so it follows changes made
    /// by _CambiarGrupo.
    /// </summary>
    public string _CodigoEmpresaAct { get { return EW_GLOBAL._GetVariable("wc_empresa").ToString(); } }

    /// <summary>
    /// Looks up the current company's name in the GESTION empresa table on every get.
    /// </summary>
    public string _NombreEmpresaAct
    {
        get
        {
            return DB.SQLValor("empresa", "codigo", EW_GLOBAL._GetVariable("wc_empresa").ToString(), "nombre", "GESTION").ToString().Trim();
        }
    }

    public string _CodigoGrupoAct { get { return _GrupoAct; } set { _GrupoAct = value; } }
    public string _NombreGrupoAct = "";
    public string _Message = "";
    public DataTable _dtGrupos = new DataTable();

    private brinoria.objetos.ControladorDesktop _oControlador;

    /// <summary>
    /// Constructor de la clase GrupoEmpresaSel
    /// </summary>
    public GrupoEmpresaSel()
    {
        // Takes the four characters after the first four of the live common database name. For
        // example, COMU0001 gives 0001, which matches the "COMU" + code naming used throughout.
        // The name must be at least eight characters long, or Substring throws.
        _CodGrupoPripal = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
        _pathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
        _oControlador = (brinoria.objetos.ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
    }


    public void _MostrarFormulario()
    {
        frmAccesoGruposEmpresa oForm = new frmAccesoGruposEmpresa(this);
        oForm._ShowDialog();
    }

    public bool _CambiarGrupo(string tcNewGrupo, string empresaSeleccionada)
    {
        return _CambiarGrupo(tcNewGrupo, empresaSeleccionada, true);
    }

    /// <summary>
    /// Fills _dtGrupos with the groups under the same principal group and drops the groups the user
    /// cannot enter. It returns false with _Message set when the catalogue table is missing or no
    /// group remains.
    /// </summary>
    public bool _ObtenerGruposEmp()
    {
        if (!DB.SQLExisteTabla("gruposemp", "zallaviasys"))
        {
            _Message = "No se ha detectado la tabla 'zallaviasys.gruposemp'.";
            return false;
        }

        // Records the live group as the current one. _CambiarGrupo compares against this value to
        // skip a switch to the same group.
        _GrupoAct = DB.DbComunes.Substring(4, 4);
        _NombreGrupoAct = Convert.ToString(
                                DB.SQLValor("gruposemp", "codigo = " + DB.SQLString(_GrupoAct) + " And codpripal", _CodGrupoPripal, "nombre", "zallaviasys")
                            ).Trim();
        if (string.IsNullOrEmpty(_NombreGrupoAct))
        {
            _NombreGrupoAct = "GRUPO PRINCIPAL";
        }

        _dtGrupos = new DataTable();
        DB.SQLExec(
            "SELECT codigo,nombre,codpripal " +
            "FROM [ZALLAVIASYS].[dbo].[gruposemp] where CODPRIPAL=" + DB.SQLString(_CodGrupoPripal),
            ref _dtGrupos
        );

        // Only users other than SUPERVISOR are filtered. SUPERVISOR sees every group of the
        // principal group.
        if (_Usuario != "SUPERVISOR")
        {
            // The loop runs backwards so that RemoveAt does not shift the rows still to be
            // visited.
            for (int i = (_dtGrupos.Rows.Count - 1); i > -1; i--)
            {
                string tcGestion = GrupoempTools.ObtenerGestionGrupo("COMU" + _dtGrupos.Rows[i]["codigo"].ToString().Trim());
                // A group with no management database resolved is dropped without querying its
                // accesos table.
                if (string.IsNullOrWhiteSpace(tcGestion))
                {
                    _dtGrupos.Rows.RemoveAt(i);
                    continue;
                }

                string sqlselect = "Select empresa From " + DB.SQLDatabaseReal(tcGestion, "accesos")
                                   + " Where usuario = " + DB.SQLString(_Usuario) + " And Nivel > 0";
                DataTable dtempresas = new DataTable();
                // The group is kept only if the user has at least one accesos row with Nivel above
                // zero. A failed query drops the group as well.
                if (!DB.SQLExec(sqlselect, ref dtempresas) || dtempresas.Rows.Count == 0)
                {
                    _dtGrupos.Rows.RemoveAt(i);
                }
            }
        }

        // Runs before the null and empty checks, so the ejercicio column is added even when no
        // rows remain.
        RellenarEjercicioPredetGrupos();
        if (_dtGrupos == null)
        {
            _Message = "No se han podido obtener los grupos de empresa de la tabla 'zallaviasys.gruposemp'.";
            return false;
        }

        // An empty table after filtering counts as failure, and the caller gets the "only the main
        // group" message.
        if (_dtGrupos.Rows.Count == 0)
        {
            _Message = "Solamente existe el grupo principal.";
            return false;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds empresasDelGrupo with the companies of group tcGrupo that the user may select. It
    /// returns false when the group's ejercici table yields no rows or the company query fails.
    /// </summary>
    public bool ObtenerEmpresasDelGrupo(string tcGrupo)
    {
        bool llAceptar = true;
        DataTable ldtDatos = new DataTable();
        string lsConexion = "";
        string sql = "";
        string sqlselect = "";
        empresasDelGrupo = new DataTable();

        sql = "COMU" + tcGrupo;
        // The ordering puts the default exercise (PREDET descending) first, then the newest year.
        // Row 0 then supplies the connection whose empresa table is read.
        sqlselect = string.Format("SELECT CONEXION, PREDET,[any] FROM {0} "
                    + "WHERE [any] = {1} "
                    + "UNION "
                    + " SELECT CONEXION, PREDET,[any] FROM {0} "
                    + "ORDER BY PREDET DESC ,[any] DESC",
                    DB.SQLDatabaseReal(sql, "ejercici"), DB.SQLString(DB._GetVariable("wc_any").ToString()));

        if (DB.SQLExec(sqlselect, ref ldtDatos) && ldtDatos.Rows.Count > 0)
        {
            // Obtiene la conexión
            lsConexion = ldtDatos.Rows[0]["conexion"].ToString().Trim();

            // Obtiene los datos
            if (_Usuario == "SUPERVISOR")
            {
                // A company with a non-empty pasword is treated as hidden. It is left out unless
                // _ObtenerEmpresasOcultas is set.
                string lsWhere = _ObtenerEmpresasOcultas ? "" : "Where pasword = '' ";
                sqlselect = "Select codigo, nombre, cif, nombre2, telefono, email From [" + lsConexion + "].dbo.empresa " + lsWhere + "Order by codigo";
            }
            else
            {
                // Users other than SUPERVISOR only see companies where they have a SEL_EMP access
                // with nivel above zero. The hidden-company rule applies to them as well.
                string lsWhere = _ObtenerEmpresasOcultas ? "Where " : "Where pasword = '' and ";
                sqlselect = "Select codigo, nombre, cif, nombre2, telefono, email From [" + lsConexion + "].dbo.empresa " + lsWhere
                            + "(codigo) in (Select empresa From [" + lsConexion + "].dbo.accesos Where usuario = "
                            + DB.SQLString(_Usuario) + " and modulo = 'SEL_EMP' and nivel > 0) Order by codigo";
            }

            if (!DB.SQLExec(sqlselect, ref empresasDelGrupo))
            {
                llAceptar = false;
            }
        }
        else
        {
            llAceptar = false;
        }

        return llAceptar;
    }

    /// <summary>
    /// Rebuilds ejerciciosDelGrupo with one row per exercise of the group in which company
    /// tcEmpresa exists. Each row carries open/closed state and the IVA and retention period types,
    /// and the rows are sorted newest first.
    /// </summary>
    public bool ObtenerEjerciciosDelGrupo(string tcGrupo, string tcEmpresa)
    {
        bool llAceptar = true;
        DataTable ldtDatos = new DataTable(), dtDatosIVA = new DataTable(), dtDatosRet = new DataTable();
        string lsConexion = "", sql = "", sqlselect = "";

        ejerciciosDelGrupo = new DataTable();
        sql = "COMU" + tcGrupo;
        // The estado, periodosIVA, periodosRet and valido columns start as placeholders. The loop
        // below fills them in row by row.
        sqlselect = "Select [any] as ejercicio, periodoini, periodofin, '' AS estado, '' AS periodosIVA, '' AS periodosRet, cast(1 as bit) as valido From ["
                    + sql + "].dbo.ejercici Order by [any] desc";

        // If the query fails, the method returns false at once with the empty table.
        if (!DB.SQLExec(sqlselect, ref ejerciciosDelGrupo))
        {
            llAceptar = false;
            return llAceptar;
        }

        foreach (DataRow row in ejerciciosDelGrupo.Rows)
        {
            // Looks the company up in that exercise's own database. If the lookup is blank, the
            // row is flagged and skipped, so its other columns stay empty.
            if (string.IsNullOrWhiteSpace(
                Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", tcEmpresa, "CODIGO", Convert.ToString(row["ejercicio"]).TrimEnd()))))
            {
                row["valido"] = false;
                continue;   // No está disponible la empresa en todos los ejercicios
            }

            // An ASIENTOS row of TIPO 3 for the company marks the exercise as Cerrado. Without one
            // it is Abierto.
            if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ASIENTOS", "EMPRESA = " + DB.SQLString(tcEmpresa) + " And TIPO", "3", "EMPRESA", row["ejercicio"].ToString()))))
            {
                row["estado"] = "Abierto";
            }
            else
            {
                row["estado"] = "Cerrado";
            }

            // With wl_parti set, the count comes from the shared COMUNES table filtered by
            // exercise. Otherwise it comes from the exercise's own DATA_IVA table.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")))
            {
                sqlselect = " SELECT COUNT(*) AS TOTAL "
                            + " FROM " + DB.SQLDatabase("COMUNES", "DATA_IV2")
                            + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa)
                            + " AND EJERCICIO = " + DB.SQLString(row["ejercicio"].ToString());
            }
            else
            {
                sqlselect = " SELECT COUNT(*) AS TOTAL "
                            + " FROM " + DB.SQLDatabase(row["ejercicio"].ToString(), "DATA_IVA")
                            + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa);
            }

            DB.SQLExec(sqlselect, ref dtDatosIVA);
            if (dtDatosIVA != null && dtDatosIVA.Rows.Count > 0)
            {
                // More than four rows means monthly periods. For example, 12 rows gives Mensual,
                // while 4 or fewer gives Trimestral. If the query returns no row, the column stays
                // empty.
                if (Convert.ToInt32(dtDatosIVA.Rows[0]["TOTAL"]) > 4)
                {
                    row["periodosIVA"] = "Mensual";
                }
                else
                {
                    row["periodosIVA"] = "Trimestral";
                }
            }

            // Same split as for IVA, using DATA_RE2 or DATA_RET.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")))
            {
                sqlselect = " SELECT COUNT(*) AS TOTAL "
                            + " FROM " + DB.SQLDatabase("COMUNES", "DATA_RE2")
                            + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa)
                            + " AND EJERCICIO = " + DB.SQLString(row["ejercicio"].ToString());
            }
            else
            {
                sqlselect = " SELECT COUNT(*) AS TOTAL "
                            + " FROM " + DB.SQLDatabase(row["ejercicio"].ToString(), "DATA_RET")
                            + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa);
            }

            DB.SQLExec(sqlselect, ref dtDatosRet);
            if (dtDatosRet != null && dtDatosRet.Rows.Count > 0)
            {
                if (Convert.ToInt32(dtDatosRet.Rows[0]["TOTAL"]) > 4)
                {
                    row["periodosRet"] = "Mensual";
                }
                else
                {
                    row["periodosRet"] = "Trimestral";
                }
            }


        }

        // Flagged rows are deleted from the end backwards. The helper column is then removed, so
        // callers see only the display columns.
        for (int i = ejerciciosDelGrupo.Rows.Count - 1; i >= 0; i--)
        {
            if (Convert.ToBoolean(ejerciciosDelGrupo.Rows[i]["valido"]) == false)
            {
                ejerciciosDelGrupo.Rows[i].Delete();
            }
        }
        ejerciciosDelGrupo.Columns.Remove("Valido");

        return llAceptar;
    }

    /// <summary>
    /// Indica si la empresa que nos han pasado está o no oculta en el grupo.
    /// </summary>
    /// <param name="tcGrupo">Nombre del grupo que estamos seleccionando</param>
    /// <param name="tcEmpresa">Nombre de la empresa que estamos seleccionando</param>
    public bool EmpresaOcultaEnGrupo(string tcGrupo, string tcEmpresa)
    {
        // Stays false unless the company row is found and its pasword is non-empty.
        bool LlRes = false;

        if (string.IsNullOrWhiteSpace(tcGrupo) || string.IsNullOrWhiteSpace(tcEmpresa))
        {
            return false;
        }

        DataTable ldtDatos = new DataTable();
        string lsConexion = "";
        string sql = "";
        string sqlselect = "";
        DataTable ldEmpresas = new DataTable();

        sql = "COMU" + tcGrupo;
        // Uses the same exercise ordering as ObtenerEmpresasDelGrupo to choose the connection
        // whose empresa table is read.
        sqlselect = string.Format("SELECT CONEXION, PREDET,[any] FROM {0} "
                    + "WHERE [any] = {1} "
                    + "UNION "
                    + " SELECT CONEXION, PREDET,[any] FROM {0} "
                    + "ORDER BY PREDET DESC ,[any] DESC",
                    DB.SQLDatabaseReal(sql, "ejercici"), DB.SQLString(DB._GetVariable("wc_any").ToString()));

        if (DB.SQLExec(sqlselect, ref ldtDatos) && ldtDatos.Rows.Count > 0)
        {
            // Obtiene la conexión
            lsConexion = ldtDatos.Rows[0]["conexion"].ToString().Trim();

            // Obtiene los datos
            sqlselect = "Select codigo, nombre, pasword From [" + lsConexion + "].dbo.empresa" +
                        " Where codigo=" + DB.SQLString(tcEmpresa);
            if (DB.SQLExec(sqlselect, ref ldEmpresas) && ldEmpresas.Rows.Count > 0)
            {
                LlRes = !string.IsNullOrWhiteSpace(Convert.ToString(ldEmpresas.Rows[0]["pasword"]));
            }
        }

        return LlRes;
    }

    /// <summary>
    /// True only when the current user has a row in the usuarios table of group tcGrupo's common
    /// database.
    /// </summary>
    public bool ExisteUsuario(string tcGrupo)
    {
        DataTable ldDatos = new DataTable();
        string sql = "";
        string sqlselect = "";

        sql = "COMU" + tcGrupo;
        sqlselect = "Select * From [" + sql + "].dbo.usuarios Where [codigo] = " + DB.SQLString(_Usuario);

        if (DB.SQLExec(sqlselect, ref ldDatos) && ldDatos.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Joins the user's row in the group's USUARIOS table with the row in the COMUNES USUARIOS
    /// table. It is true only when both exist and their trimmed CLAVE values match, and a missing
    /// row gives false.
    /// </summary>
    public bool _ComprobarPassword(string tcGrupo)
    {
        DataTable ldDatos = new DataTable();
        DB.SQLExec(string.Format("SELECT u.CLAVE as 'CLAVEORIG', ug.CLAVE as 'CLAVEDEST' "
                   + "FROM [COMU{0}].dbo.USUARIOS ug INNER JOIN {1} u ON u.CODIGO = ug.CODIGO "
                   + "WHERE u.CODIGO = {2} ", tcGrupo, DB.SQLDatabase("COMUNES", "USUARIOS"), DB.SQLString(_Usuario)), ref ldDatos);

        return ldDatos.Rows.Count > 0 && Convert.ToString(ldDatos.Rows[0]["CLAVEORIG"]).Trim() == Convert.ToString(ldDatos.Rows[0]["CLAVEDEST"]).Trim();
    }

    /// <summary>
    /// SUPERVISOR always passes. Other users need a SEL_EMP access with NIVEL above zero for
    /// tcEmpresa in the database of the chosen exercise.
    /// </summary>
    public bool AccesoUsuarioEmpresa(string tcGrupo, string tcEmpresa)
    {
        bool llRes = false;

        DataTable ldDatos = new DataTable(), ldEjercicio = new DataTable();
        if (_Usuario == "SUPERVISOR")
        {
            return true;
        }

        string xcConexion, lcFltEjerc, lcEjercicio, sql = "";
        sql = "COMU" + tcGrupo;
        lcEjercicio = EW_GLOBAL._GetVariable("wc_any", "").ToString().TrimEnd();
        // Uses the current exercise only if the group has it. Otherwise it falls back to the
        // group's default exercise (predet = 1).
        if (string.IsNullOrWhiteSpace(lcEjercicio) || !ExisteEjercicioGrupo(sql, lcEjercicio))
        {
            lcFltEjerc = "Where [predet] = 1";
        }
        else
        {
            lcFltEjerc = "WHERE [ANY] = " + DB.SQLString(lcEjercicio);
        }

        // If no exercise row matches, llRes stays false.
        if (DB.SQLExec("Select conexion From [" + sql + "].dbo.ejercici " + lcFltEjerc, ref ldEjercicio) && ldEjercicio.Rows.Count > 0)
        {
            xcConexion = ldEjercicio.Rows[0]["conexion"].ToString().Trim();
            llRes = DB.SQLExec("Select * From [" + xcConexion + "].dbo.accesos  " +
                                        "Where EMPRESA = " + DB.SQLString(tcEmpresa) + " " +
                                        "AND USUARIO = " + DB.SQLString(_Usuario) + " " +
                                        "AND MODULO = 'SEL_EMP' " +
                                        "AND NIVEL > '0' ", ref ldDatos) && ldDatos.Rows.Count > 0;
        }

        return llRes;
    }

    /// <summary>
    /// True when the group's ejercici table has a row for exercise tcEjercicio. A failed query
    /// counts as not found.
    /// </summary>
    private bool ExisteEjercicioGrupo(string tcComunes, string tcEjercicio)
    {
        DataTable ldEjercicio = new DataTable();
        bool llRes = false;

        if (DB.SQLExec("Select conexion From [" + tcComunes + "].dbo.ejercici " + "WHERE [ANY] = " + DB.SQLString(tcEjercicio), ref ldEjercicio) &&
            ldEjercicio.Rows.Count > 0)
        {
            llRes = true;
        }

        return llRes;
    }

    /// <summary>
    /// Picks the company to open in group tcGrupo. The old company is kept if the user may still
    /// select it; otherwise the first company in code order is used. tcEmpresa is cleared at the
    /// start, so each false return leaves it empty.
    /// </summary>
    public bool VerificarEmpresaAcceso(string tcGrupo, string tcEmpresaOld, ref string tcEmpresa)
    {
        tcEmpresa = "";
        if (!ObtenerEmpresasDelGrupo(tcGrupo))
        {
            return false;
        }

        if (empresasDelGrupo == null || empresasDelGrupo.Rows.Count == 0)
        {
            return false;
        }

        if (!string.IsNullOrWhiteSpace(tcEmpresaOld) &&
            empresasDelGrupo.Select("codigo = " + DB.SQLString(tcEmpresaOld)).Count() > 0)
        {
            tcEmpresa = tcEmpresaOld;
        }

        if (string.IsNullOrWhiteSpace(tcEmpresa))
        {
            tcEmpresa = Convert.ToString(empresasDelGrupo.Rows[0]["codigo"]);
        }

        return !string.IsNullOrWhiteSpace(tcEmpresa);
    }

    /// <summary>
    /// The wizard flag stays on the instance. Later calls through the shorter overloads reuse it.
    /// </summary>
    public bool _CambiarGrupo(string tcNewGrupo, string empresaSeleccionada, bool tlRefresh, bool tlEstoyEnAsistente)
    {
        _EstoyEnAsistente = tlEstoyEnAsistente;
        return _CambiarGrupo(tcNewGrupo, empresaSeleccionada, tlRefresh);
    }

    /// <summary>
    /// Switches to group tcNewGrupo with company empresaSeleccionada. The order of steps matters:
    /// config is written first, then the client/server config is validated, globals are reloaded,
    /// and add-ons and the company are rebuilt last. It returns false when the group is unchanged
    /// or loading fails.
    /// </summary>
    public bool _CambiarGrupo(string tcNewGrupo, string empresaSeleccionada, bool tlRefresh)
    {
        _Message = "";
        _NewGrupo = tcNewGrupo;
        _EmpresaAct = empresaSeleccionada;
        string lsAnyoActual = DB.Ejercicio_EW.ToString().Trim();
        string ActualVigDB = DB.DbComunes.Substring(4, 4);

        // Si es el mismo grupo no se lanza
        if (_NewGrupo == _GrupoAct)
        {
            return false;
        }

        // A change of the live database gets the longer progress timeout of 30000; otherwise it is
        // 10000.
        bool lLMostrarSplash = tcNewGrupo != ActualVigDB;
        brinoria.objetos.ControladorDesktop poControlador = (brinoria.objetos.ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

        bool lLProgresBarIniciades = false;
        if (poControlador != null)
        {
            lLProgresBarIniciades = poControlador._ProgressDesktop(lLMostrarSplash ? 30000 : 10000);
        }
        EW_GLOBAL._EvaluarCambioTipoSolucion(_NewGrupo);

        bool lEmpresaInicializada = false;
        bool lSeHizoPredeterminarGestionDE = false;

        GuardarConfig(_NewGrupo, empresaSeleccionada);

        // Antes de retornar, vuelvo a inicializar las variables globales a nulo si hemos cambiado de ejercicio en la conexión (Cuando son diferentes las bases de datos, se cambia el ejercicio en la conexión)
        // para que así tuerza a cargar los valores de las nuevas conexiones
        bool success = main_s50._Validar_CfgCliSrv();
        if (success)
        {
            // Set when the group is the live one but validation moved the exercise. The old year
            // is then made the default again, both before and after the globals reload.
            lSeHizoPredeterminarGestionDE = tcNewGrupo == ActualVigDB && lsAnyoActual != DB.Ejercicio_EW.ToString().Trim();

            if (lSeHizoPredeterminarGestionDE)
            {
                DB.SQLPredeterminarGestion(lsAnyoActual);
            }
            lEmpresaInicializada = InicializarEmpresa(); //Devuelve true si se ha inicializado empresa, indicando así que la empresa no existía
            // Clearing wc_any and the company object forces _Cargar_Globales to read them from the
            // new connections.
            EW_GLOBAL._DeleteVariable("wc_any");
            EW_GLOBAL._Empresa = null;
            success = main_s50._Cargar_Globales();
            if (lSeHizoPredeterminarGestionDE)
            {
                DB.SQLPredeterminarGestion(lsAnyoActual);
            }

            // 29/03/2016: tengo que cargar los addons después de cargar el grupo porque necesito tener las variables
            //             generales generadas. Entre ellas el _oCfgCliSrv
            AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();

            Usuario._This._ActualizarGrupoConnect();
            // The company object is rebuilt from wc_empresa after the reload, so it reflects the
            // company saved by GuardarConfig or InicializarEmpresa.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
        }

        if (success)
        {
            main_s50._RegisterNotifications();
            if (tlRefresh)
            {
                // During the refresh, wc_any temporarily holds the restored year. The reloaded
                // value is put back afterwards.
                string lcEjerAnt = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                if (lSeHizoPredeterminarGestionDE && lsAnyoActual != lcEjerAnt)
                {
                    EW_GLOBAL._SetVariable("wc_any", lsAnyoActual);
                }
                InicializarGrupo();
                if (lSeHizoPredeterminarGestionDE && lsAnyoActual != lcEjerAnt)
                {
                    EW_GLOBAL._SetVariable("wc_any", lcEjerAnt);
                }
            }


            if (!_EstoyEnAsistente)
            {
                // Unless inside the wizard, the VFP side is told about the switch. When the old
                // year has an exercise alias, it is passed through wc_anynet and then cleared.
                if (lSeHizoPredeterminarGestionDE && DB._oAliasDBEjer.ContainsKey(lsAnyoActual))
                {
                    NETVFP._Ejecutar_Funcion_VFP("SETVALOR_NET", new object[] { "wc_anynet", lsAnyoActual });
                    NETVFP._Ejecutar_Funcion_VFP("CambiarGrupoEmpresa");
                    NETVFP._Ejecutar_Funcion_VFP("SETVALOR_NET", new object[] { "wc_anynet", "" });
                }
                else
                {
                    NETVFP._Ejecutar_Funcion_VFP("CambiarGrupoEmpresa");
                }
            }
        }
        else
        {
            // Restaurar la configuración
            GuardarConfig(_GrupoAct);
            // Put the original company back only if InicializarEmpresa replaced it.
            if (lEmpresaInicializada)
            {
                GuardarConfig("", _EmpresaAct);
            }
        }

        // The progress bar is reset only if this call started it.
        if (lLProgresBarIniciades && poControlador != null)
        {
            poControlador._ProgressDesktop(0);
        }

        return success;
    }

    private void InicializarGrupo()
    {
        if (_oControlador != null)
        {
            _oControlador._ChangeMultiemprea();
        }
    }

    /// <summary>
    /// Returns true only when the GESTION empresa table has rows and the current company is not
    /// among them. In that case the first returned code is saved as the company. If the table is
    /// empty, nothing is changed.
    /// </summary>
    private bool InicializarEmpresa()
    {
        DataTable ldatos = new DataTable();
        DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "empresa"), ref ldatos);

        if (ldatos == null || ldatos.Rows.Count == 0)
        {
            return false;
        }

        // Si la empresa que tenemos ya existe en la base de datos, terminamos.
        if (ldatos.Select("codigo = '" + _EmpresaAct + "'").Count() == 1)
        {
            return false;
        }

        // Si la empresa que teníamos ya no existe, inicializamos con el primer registro que devuelve la BD
        var lsEmpresa = Convert.ToString(ldatos.Rows[0]["codigo"]);
        GuardarConfig("", lsEmpresa);
        return true;
    }

    /// <summary>
    /// Blank arguments are skipped, so GuardarConfig(group) alone leaves the company as it is. A
    /// group change writes both the [COMUNES] database name and [GRUPO_ACTUAL]. Each written value
    /// goes to the ini file at _pathInicio and is also saved through the ConfigINI global when that
    /// object is present.
    /// </summary>
    private void GuardarConfig(string tcGrupo = "", string tcEmpresa = "")
    {
        bool lAlgunValorModificado = false;
        bool lGrupoModificado = false;
        bool lEmpresaModificada = false;

        if (!string.IsNullOrEmpty(tcGrupo.Trim()))
        {
            FUNCTIONS._GuardarConfigIni("[COMUNES]", "COMU" + tcGrupo, this._pathInicio);
            FUNCTIONS._GuardarConfigIni("[GRUPO_ACTUAL]", tcGrupo, this._pathInicio);
            lAlgunValorModificado = true;
            lGrupoModificado = true;
        }

        if (!string.IsNullOrEmpty(tcEmpresa.Trim()))
        {
            FUNCTIONS._GuardarConfigIni("[EMPRESA]", tcEmpresa, this._pathInicio);
            lAlgunValorModificado = true;
            lEmpresaModificada = true;
        }


        if (lAlgunValorModificado)
        {
            ConfigINI oCfgIni = (ConfigINI)EW_GLOBAL._GetVariable("ConfigINI");
            if (oCfgIni != null)
            {
                if (lGrupoModificado)
                {
                    oCfgIni._Save("[COMUNES]", "COMU" + tcGrupo, this._pathInicio);
                    oCfgIni._Save("[GRUPO_ACTUAL]", tcGrupo, this._pathInicio);
                }
                if (lEmpresaModificada)
                {
                    oCfgIni._Save("[EMPRESA]", tcEmpresa, this._pathInicio);
                }
            }
            oCfgIni = null;
        }
    }

    /// <summary>
    /// Adds an ejercicio column to _dtGrupos and fills it with each group's default year, or ""
    /// when none is marked. Groups whose COMU database does not exist keep a null value.
    /// </summary>
    private void RellenarEjercicioPredetGrupos()
    {
        // Comprueba si tiene el campo ejercicio
        if (!_dtGrupos.Columns.Contains("ejercicio"))
        {
            _dtGrupos.Columns.Add("ejercicio");
        }

        DataTable ldDatos = new DataTable();
        string lcGrupo, lcGrupoAlias, lcEjercicioActivo;

        foreach (DataRow row in _dtGrupos.Rows)
        {
            lcGrupo = Convert.ToString(row["codigo"]).Trim();
            lcGrupoAlias = "COMU" + lcGrupo;
            lcEjercicioActivo = "";

            if (DB._SQLExisteBBDD(lcGrupoAlias))
            {
                if (DB.SQLExec("select [any] as ano, conexion" +
                               " from [" + lcGrupoAlias + "].dbo.ejercici where predet=1", ref ldDatos) &&
                    ldDatos.Rows.Count > 0)
                {
                    lcEjercicioActivo = Convert.ToString(ldDatos.Rows[0]["ano"]).Trim();
                }
                else
                {
                    lcEjercicioActivo = "";
                }
                row["ejercicio"] = lcEjercicioActivo;
            }
        }
    }

    /// <summary>
    /// Filled by ObtenerEmpresasDelGrupo and reset at the start of each call.
    /// </summary>
    public DataTable empresasDelGrupo;

    /// <summary>
    /// Filled by ObtenerEjerciciosDelGrupo, with invalid exercises already removed.
    /// </summary>
    public DataTable ejerciciosDelGrupo;

    /// <summary>
    /// When true, companies with a non-empty pasword are included in empresasDelGrupo.
    /// </summary>
    public bool _ObtenerEmpresasOcultas = false;
    public bool _EstoyEnAsistente = false;
}
