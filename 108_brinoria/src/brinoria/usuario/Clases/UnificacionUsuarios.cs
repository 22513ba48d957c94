/*
 * Unifies one user's records across the company groups that share the current IDSAGE50 value, and
 * links that user to a cloud identity account. Each group keeps its users in a database named
 * "COMU" plus the group code. MismoPasswordUsuario builds a DatosUsuarioUnificacion with one row
 * per group (grupo, activo, pripal, usarpass), the same shape Ejecutar's steps later read from
 * _DatosUsuario. Ejecutar then writes UNIUSERS, each group's USUARIOS and ACCESOGRUP in a fixed
 * order, and logs every step to a file and a progress event. The idSage50 and _Guid_id fields tie
 * together the rows written to the different databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using enums = brinoria.enumerations;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Instances are stateful. The fields _DatosUsuario, _ConfiguracionUsuario, _Guid_id and
    /// idSage50 are read by most methods, so they must be filled before Ejecutar or the Update/Add
    /// methods run.
    /// </summary>
    public class UnificacionUsuarios
    {
        /// <summary>
        /// Resolved once in the constructor and used only to fetch the principal group code that
        /// scopes GrupoempTools.ObtenerTodosLosGrupos.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;

        /// <summary>
        /// Selects the wizard mode. It defaults to AsistenteUnificacion, which makes
        /// ComprobacionesPrevias demand the SUPERVISOR user. The two AltaCuentaSage modes switch
        /// FicheroDeLog_ObtenerRuta to a different file prefix.
        /// </summary>
        internal enums.eTipoAsistenteUnificacion _TipoAsistente = enums.eTipoAsistenteUnificacion.AsistenteUnificacion;
        /// <summary>
        /// A fresh upper-case GUID per instance that becomes the IDUSUARIO written to UNIUSERS and
        /// every group's USUARIOS. AddRecord_UniUsers may replace it with an existing idusuario, so
        /// it must run before the other write steps.
        /// </summary>
        public string _Guid_id { get; set; } = Guid.NewGuid().ToString().ToUpper();
        /// <summary>
        /// Read once at construction from the GRUPOSEMP row whose CODIGO is the current group. This
        /// value scopes every UNIUSERS, ACCESOGRUP and GRUPOSEMP query and insert, so all groups
        /// unified together must share it.
        /// </summary>
        public string idSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", DB._DATABASE_ZALLAVIASYS).ToString();
        /// <summary>
        /// Holds the user-facing reason when ComprobacionesPrevias, VincularCuenta or UsoApi return
        /// false. VincularCuenta sets it to an empty string when the login was cancelled or denied.
        /// </summary>
        public string _Error_Message = string.Empty;
        public string _Usuario = string.Empty;
        public string _Grupo = string.Empty;
        /// <summary>
        /// Full path of the log file. If it is empty when logging starts, it is filled lazily from
        /// FicheroDeLog_ObtenerRuta, so a caller can preset it to redirect the log.
        /// </summary>
        public string LogFile { get; set; }

        public DatosUsuarioUnificacion _DatosUsuario;
        public ConfiguracionUsuario _ConfiguracionUsuario;
        public bool _lbLoginCloudId;
        public bool _VinculadaCuentaSage;

        /// <summary>
        /// The child objects are created empty so that the Update methods can dereference them.
        /// Callers still have to fill them before use.
        /// </summary>
        public UnificacionUsuarios()
        {
            _DatosUsuario = new DatosUsuarioUnificacion();
            _ConfiguracionUsuario = new ConfiguracionUsuario();
            _diccionariosLoaderDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
        }

        /// <summary>
        /// The internet check runs first, so a connection problem is reported even to a
        /// non-supervisor. The SUPERVISOR restriction applies only in AsistenteUnificacion mode,
        /// and the other modes return true once the connection is up.
        /// </summary>
        public bool ComprobacionesPrevias()
        {
            if (!FUNCTIONS.InternetOk())
            {
                _Error_Message = "No se puede unificar el usuario en estos momentos. Revise su conexión a internet y vuelva a intentarlo más tarde.";
                return false;
            }

            if (_TipoAsistente == enums.eTipoAsistenteUnificacion.AsistenteUnificacion)
            {
                // The comparison is exact and case-sensitive, so a user code stored as
                // "supervisor" is rejected.
                string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
                if (lcUsuario != "SUPERVISOR")
                {
                    _Error_Message = "El usuario " + lcUsuario + " no puede unificar usuarios, contacte con el usuario SUPERVISOR ya que es el único usuario que puede ejecutar dicho proceso.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the same cross-group UNION query as MismoPasswordUsuario, only to see whether it
        /// fails. When the result table comes back null, every group whose USUARIOS lacks CLOUDID,
        /// SINCUENTA or IDUSUARIO is handled. If it is the principal group or the currently open
        /// group, the application is closed. Otherwise its GRUPOSEMP registration is deleted so
        /// later queries skip it. No data is returned.
        /// </summary>
        internal void ComprobarGruposNoActualizados(string tcUsuario, bool tbRetornarDatos)
        {
            string lcGrupoPrincipal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            string lcSelectSinVarios = string.Empty;
            string lcUnionInt = string.Empty;
            // Only groups whose COMU database exists contribute a SELECT branch. lcUnionInt is
            // empty for the first branch and " UNION ALL " afterwards, so the pieces join into one
            // valid statement.
            DataTable lotGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcGrupoPrincipal);
            DataTable loTable = new DataTable();
            foreach (DataRow row in lotGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row.Field<string>("codigo").TrimEnd()))
                {
                    // Each branch tags rows with its group code. The LEFT JOIN leaves uni.email
                    // NULL when no UNIUSERS row exists, and NULL = '' is not true. So the second
                    // OR branch matches only users that have a UNIUSERS row with an empty email;
                    // users with no idusuario match the first branch.
                    lcSelectSinVarios += lcUnionInt +
                                 " SELECT cast(0 as bit) AS SEL, " + DB.SQLString(row["codigo"].ToString().TrimEnd()) + " AS GRUPO, " +
                                "u.CODIGO COLLATE Modern_Spanish_CS_AI AS CODIGO, u.NOMBRE COLLATE Modern_Spanish_CS_AI AS NOMBRE, '' AS CONTRASENA, u.CLAVE COLLATE Modern_Spanish_CI_AI AS PASSWORD " +
                                " FROM " + DB.SQLDatabase("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS") + " AS u " +
                                " LEFT JOIN " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " AS uni " +
                                "ON u.idusuario = uni.idusuario " +
                                " WHERE u.VISIBLE = 1 AND ((u.idusuario = '') OR (u.idusuario <> '' AND u.cloudid = 1 AND u.sincuenta = 0 AND uni.email = ''))" +
                                (!string.IsNullOrWhiteSpace(tcUsuario) ? " AND u.CODIGO = " + DB.SQLString(tcUsuario) : "")
                                + (tbRetornarDatos ? " AND CONVERT(VARCHAR(100), CLAVE) <> '' " : "");

                    lcUnionInt = " UNION ALL ";
                }
            }

            // Unlike MismoPasswordUsuario, the result rows are never read. Only a null table
            // matters here, and it is taken as the signal that some group's USUARIOS schema is
            // behind.
            DB.SQLExec(lcSelectSinVarios, ref loTable);
            if (loTable == null)
            {
                foreach (DataRow row in lotGrupos.Rows)
                {
                    // Any one of the three missing columns is enough for the group to be treated
                    // as not updated.
                    if (!DB.SQLExisteCampo("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS", "CLOUDID") ||
                        !DB.SQLExisteCampo("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS", "SINCUENTA") ||
                        !DB.SQLExisteCampo("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS", "IDUSUARIO"))
                    {
                        // A group counts as principal when GrupoempTools reports the group as its
                        // own principal. A broken principal group cannot be dropped, so the
                        // process stops.
                        string lcGrupoPrincipalVariosGrupos = GrupoempTools._Obtener_CodGrupoPripal(row.Field<string>("codigo").TrimEnd());

                        if (lcGrupoPrincipalVariosGrupos.Trim() == row.Field<string>("codigo").TrimEnd())
                        {
                            FUNCTIONS._MessageBox("Imposible continuar con el proceso. " +
                                                  "Se ha detectado un error en la base de datos del Grupo principal, consulte con el " +
                                                  "servicio técnico para resolver el problema. " + lcGrupoPrincipalVariosGrupos + " GRUPO PRINCIPAL",
                                                        "Error datos", System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Error);
                            FUNCTIONS._CerrarAplicacion();
                        }
                        else if (DB.DbComunes.Trim().Substring(4, 4) == row.Field<string>("codigo").TrimEnd())
                        {
                            // This branch is reached when the broken group is the one whose COMU
                            // database is currently open: DB.DbComunes, trimmed, holds its group
                            // code in the four characters after the first four. That group cannot
                            // be dropped from under the running session.
                            FUNCTIONS._MessageBox("Imposible continuar con el proceso." +
                                                    " Se ha detectado un error en la base de datos del grupo activo, pruebe a entrar en otro grupo de Sage 50 para poder ejecutar el proceso."
                                                         , "Error datos", System.Windows.Forms.MessageBoxButtons.OK,
                                                          System.Windows.Forms.MessageBoxIcon.Error);
                            FUNCTIONS._CerrarAplicacion();
                        }
                        else
                        {
                            // Only the GRUPOSEMP registration is deleted; the group's databases
                            // are left in place. This removes the group from every later
                            // GrupoempTools and GRUPOSEMP query. The deletion is recorded through
                            // Registrar_Error so it leaves a trace.
                            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") + " WHERE CODIGO = " + DB.SQLString(row.Field<string>("codigo").TrimEnd()));
                            DB.Registrar_Error(new Exception("Se ha eliminado el grupo " + row.Field<string>("codigo").TrimEnd() + " de la tabla SAGESYS!GRUPOSEMP debido a " +
                                                             "que no está correctamente actualizado y le faltan campos en comunes!usuarios. " +
                                                             "No se han borrado las bases de datos"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when every non-empty password found for tcUsuario across the groups is the
        /// same. toUnificacion is filled when the passwords agree or when tbRetornarDatos is set,
        /// and stays null otherwise or when the current-user check fails. tcGrupo, when given,
        /// chooses which group's password is kept and enables the per-group existence check.
        /// </summary>
        internal bool MismoPasswordUsuario(string tcUsuario, bool tbDiferenteUsuarioCheck, out DatosUsuarioUnificacion toUnificacion, bool tbRetornarDatos = false, string tcGrupo = "")
        {
            // Runs before the current-user check, so schema repair or application shutdown can
            // happen even when the method then returns false.
            ComprobarGruposNoActualizados(tcUsuario, tbRetornarDatos);

            toUnificacion = null;

            // With tbDiferenteUsuarioCheck set, the caller only gets data for the logged-in user's
            // own code. Any other code returns false with toUnificacion null.
            if (tbDiferenteUsuarioCheck && Usuario._This._Codigo != tcUsuario)
            {
                return false;
            }

            string lcGrupoPrincipal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            string lcSelectSinVarios = string.Empty;
            string lcUnionInt = string.Empty;
            DataTable lotGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcGrupoPrincipal);
            DataTable loTable = new DataTable();
            foreach (DataRow row in lotGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row.Field<string>("codigo").TrimEnd()))
                {
                    lcSelectSinVarios += lcUnionInt +
                                 " SELECT cast(0 as bit) AS SEL, " + DB.SQLString(row["codigo"].ToString().TrimEnd()) + " AS GRUPO, " +
                                "u.CODIGO COLLATE Modern_Spanish_CS_AI AS CODIGO, u.NOMBRE COLLATE Modern_Spanish_CS_AI AS NOMBRE, '' AS CONTRASENA, u.CLAVE COLLATE Modern_Spanish_CI_AI AS PASSWORD " +
                                " FROM " + DB.SQLDatabase("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS") + " AS u " +
                                " LEFT JOIN " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " AS uni " +
                                "ON u.idusuario = uni.idusuario " +
                                " WHERE u.VISIBLE = 1 AND ((u.idusuario = '') OR (u.idusuario <> '' AND u.cloudid = 1 AND u.sincuenta = 0 AND uni.email = ''))" +
                                (!string.IsNullOrWhiteSpace(tcUsuario) ? " AND u.CODIGO = " + DB.SQLString(tcUsuario) : "")
                                + (tbRetornarDatos ? " AND CONVERT(VARCHAR(100), CLAVE) <> '' " : "");

                    lcUnionInt = " UNION ALL ";
                }
            }

            // With tbRetornarDatos, rows with an empty CLAVE are already excluded by the query.
            // Without it, empty passwords reach the loop and are skipped there.
            DB.SQLExec(lcSelectSinVarios, ref loTable);
            // Sorting by group ascending makes "first non-empty password" and the usarpass choice
            // below deterministic for a given set of groups.
            loTable.DefaultView.Sort = " GRUPO ASC, CODIGO DESC ";
            loTable = loTable.DefaultView.ToTable();

            string lcPassword = "";
            bool lbPasswordDifiere = false;
            // lcPassword takes the first non-empty password. Empty passwords never count as a
            // difference. Example: passwords "", "abc", "abc" give lcPassword "abc" and no
            // difference. "abc" followed by "xyz" sets the flag and stops the loop.
            foreach (DataRow row in loTable.Rows)
            {
                if (string.IsNullOrWhiteSpace(lcPassword))
                {
                    lcPassword = Convert.ToString(row["PASSWORD"]).Trim();
                }
                else if (!IsPasswordVacio(Convert.ToString(row["PASSWORD"]).Trim()) &&
                         !IsPasswordVacio(lcPassword) &&
                         lcPassword != Convert.ToString(row["PASSWORD"]).Trim())
                {
                    lbPasswordDifiere = true;
                    break;
                }
            }

            // With tbRetornarDatos the table is built even when the passwords differ. The return
            // value still reports the difference.
            if (!lbPasswordDifiere || tbRetornarDatos)
            {
                // _Unico is always true here. In Ejecutar this means UpdateRecord_Pass is skipped
                // unless a caller clears it.
                toUnificacion = new DatosUsuarioUnificacion { _Usuario = tcUsuario, _Pass = lcPassword, _Unico = true, _Grupos = new DataTable() };
                toUnificacion._Grupos.Columns.Add("grupo", typeof(string));
                toUnificacion._Grupos.Columns.Add("activo", typeof(bool));
                toUnificacion._Grupos.Columns.Add("pripal", typeof(bool));
                toUnificacion._Grupos.Columns.Add("usarpass", typeof(bool));

                // i is 1-based so that i == Rows.Count identifies the last row.
                int i = 1;
                bool lbUsarpass = false;

                foreach (DataRow rowGrupo in loTable.Rows)
                {
                    DataRow newRow = toUnificacion._Grupos.NewRow();
                    newRow["grupo"] = Convert.ToString(rowGrupo["GRUPO"]);
                    // Without tcGrupo every group is marked active. With tcGrupo each group is
                    // marked active only if tcUsuario exists in its USUARIOS.
                    newRow["activo"] = !string.IsNullOrWhiteSpace(tcGrupo)
                                           ? ExisteUsuarioGrupo(tcUsuario, Convert.ToString(rowGrupo["GRUPO"]).Trim())
                                           : true;
                    // The group is marked principal when GrupoempTools reports it as its own
                    // principal. The comparison uses the untrimmed strings on both sides.
                    newRow["pripal"] = GrupoempTools._Obtener_CodGrupoPripal(Convert.ToString(rowGrupo["GRUPO"])) ==
                                       Convert.ToString(rowGrupo["GRUPO"]);

                    // Before any tcGrupo override, exactly one row gets usarpass. It is the first
                    // row with a non-empty password, or the last row when every password is empty.
                    // Example: passwords "", "abc", "abc" flag only the second row. Passwords "",
                    // "" flag the second, because it is the last row.
                    if ((!lbUsarpass && !IsPasswordVacio(Convert.ToString(rowGrupo["PASSWORD"]).Trim())) ||
                        (!lbUsarpass && i == loTable.Rows.Count)
                        )
                    {
                        newRow["usarpass"] = true;
                        lbUsarpass = true;
                    }
                    else
                    {
                        newRow["usarpass"] = false;
                    }

                    // A given tcGrupo overrides the choice above. usarpass becomes true only for
                    // rows whose trimmed group equals tcGrupo, and if none match, no row is
                    // flagged.
                    if (!string.IsNullOrWhiteSpace(tcGrupo))
                    {
                        if (Convert.ToString(rowGrupo["GRUPO"]).Trim() == tcGrupo)
                        {
                            newRow["usarpass"] = true;
                        }
                        else
                        {
                            newRow["usarpass"] = false;
                        }
                    }

                    toUnificacion._Grupos.Rows.Add(newRow);

                    i++;
                }

                if (!string.IsNullOrWhiteSpace(tcGrupo))
                {
                    // The password of the first row for tcGrupo replaces the first-non-empty
                    // password chosen earlier. It is taken untrimmed, unlike lcPassword.
                    DataRow[] rows = loTable.Select("GRUPO = '" + tcGrupo + "'");
                    if (rows.Length > 0)
                    {
                        toUnificacion._Pass = Convert.ToString(rows[0]["PASSWORD"]);
                    }
                }
            }

            // The return value depends only on the password comparison and is independent of
            // whether toUnificacion was built.
            return !lbPasswordDifiere;
        }

        /// <summary>
        /// Returns false when the group's COMU database does not exist, when the query yields no
        /// row, or when the table comes back null.
        /// </summary>
        private bool ExisteUsuarioGrupo(string tcUsuario, string tcGrupo)
        {
            DataTable lotUsuarios = new DataTable();
            if (DB._SQLExisteBBDD("COMU" + tcGrupo))
            {
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMU" + tcGrupo, "USUARIOS") +
                                 " WHERE codigo = " + DB.SQLString(tcUsuario), ref lotUsuarios);
                if (lotUsuarios != null && lotUsuarios.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the group where the not-yet-unified user (empty idusuario, non-empty CLAVE,
        /// visible) has the latest ult_fecha. Returns an empty string when no group matches.
        /// </summary>
        internal string ObtenerGrupoHabitual(string tcUsuario)
        {
            string lcGrupoPrincipal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            string lcSelectSinVarios = string.Empty;
            string lcUnionInt = string.Empty;
            DataTable lotGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcGrupoPrincipal);
            DataTable loTable = new DataTable();
            foreach (DataRow row in lotGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row.Field<string>("codigo").TrimEnd()))
                {
                    // Same UNION ALL assembly as the other cross-group queries. Each branch adds a
                    // filter on tcUsuario, so only that user's rows are compared.
                    lcSelectSinVarios += lcUnionInt +
                                 " SELECT ult_fecha AS ULT_FECHA, " + DB.SQLString(row["codigo"].ToString().TrimEnd()) + " AS GRUPO, " +
                                 "CODIGO COLLATE Modern_Spanish_CS_AI AS CODIGO " +
                                " FROM " + DB.SQLDatabase("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS") +
                                " WHERE VISIBLE = 1" +
                                " AND idusuario = ''" +
                                " AND CODIGO = " + DB.SQLString(tcUsuario) +
                            " AND CONVERT(VARCHAR(100), CLAVE) <> '' ";
                    lcUnionInt = " UNION ALL ";
                }
            }
            // An ORDER BY at the end of a UNION applies to the whole combined result, so row 0 is
            // the most recent login across all groups.
            lcSelectSinVarios += " ORDER BY ULT_FECHA DESC";
            DB.SQLExec(lcSelectSinVarios, ref loTable);

            if (loTable != null && loTable.Rows.Count > 0)
            {
                return Convert.ToString(loTable.Rows[0]["GRUPO"]).Trim();
            }

            return "";
        }

        /// <summary>
        /// Without a group, the setting comes from the global WL_STRONGPWD variable, with false
        /// when it is unset. With a group, it comes from that group's option tables.
        /// </summary>
        internal bool UtilizarStrongPassword(string tcGrupo = "")
        {
            if (string.IsNullOrWhiteSpace(tcGrupo))
            {
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STRONGPWD", false));
            }

            DataTable lotOpc = new DataTable();
            // The LEFT JOIN with coalesce makes a missing opcemp row count as disabled. Only the
            // first returned row's estado is examined.
            DB.SQLExec(@"select o.codigo,o.nombre,o.variable,coalesce(p.estado,cast(0 as bit)) as estado, o.condicion, o.checksum, o.[default] as defecto 
                            from " + DB.SQLDatabaseReal("COMU" + tcGrupo, "opcflag") +
                        @" o 
                            left join " + DB.SQLDatabase("COMU" + tcGrupo, "opcemp") +
                        @" p on o.codigo=p.tipo_opc 
                            where o.variable = 'WL_STRONGPWD'", ref lotOpc);
            if (lotOpc != null && lotOpc.Rows.Count > 0 && Convert.ToBoolean(lotOpc.Rows[0]["estado"]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The test uses IsNullOrWhiteSpace, so a password of only spaces counts as empty as well.
        /// </summary>
        private bool IsPasswordVacio(string tcPassword)
        {
            return string.IsNullOrWhiteSpace(tcPassword);
        }

        /// <summary>
        /// The three pre-checks run in order and each one stops with its own message: email
        /// present, email well formed, email not already linked under this IDSAGE50. Only then is
        /// the interactive login attempted. On success the configuration receives the token,
        /// refresh token and the email returned by the login. Names the user left blank are taken
        /// from the account.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public async Task<bool> VincularCuenta()
        {
            if (string.IsNullOrEmpty(_ConfiguracionUsuario._Email))
            {
                _Error_Message = "Para poder vincular Cuenta Sage debe informar casilla Email con un email válido.";
                return false;
            }

            if (!FUNCTIONS._Validar_Email(_ConfiguracionUsuario._Email, true))
            {
                _Error_Message = "El valor introducido en casilla Email no tiene un formato que se corresponde con una cuenta de email xxxxxxxxxxx@xxxxxxxxxxxx.xxx.";
                return false;
            }

            // The check is limited to UNIUSERS rows with the current idSage50, so the same email
            // may be linked under a different IDSAGE50 value.
            if (ExisteCuentaSageVinculada(_ConfiguracionUsuario._Email))
            {
                _Error_Message = "La Cuenta Sage del Email " + _ConfiguracionUsuario._Email + " ya está vinculada a un usuario de " +
                                 Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ", " + Environment.NewLine +
                                 "no puede asignar una misma Cuenta Sage a varios usuarios.";
                return false;
            }

            // Trim is called on _Nombre and _Apellidos, so both must be non-null before this call.
            if (await CloudIDSage50.Instance.LoginCloudId(_ConfiguracionUsuario._Email.Trim(), _ConfiguracionUsuario._Nombre.Trim(), _ConfiguracionUsuario._Apellidos.Trim()))
            {
                _lbLoginCloudId = true;
                _ConfiguracionUsuario._IdCloudId = CloudIDSage50.Instance.GetIdentityToken();
                // The email is overwritten with the one the login returns, which may differ from
                // what was typed.
                _ConfiguracionUsuario._Email = CloudIDSage50.Instance.GetEmail();
                _ConfiguracionUsuario._RefreshToken = CloudIDSage50.Instance.GetRefreshToken();

                _ConfiguracionUsuario._Nombre = string.IsNullOrEmpty(_ConfiguracionUsuario._Nombre.Trim())
                                                    ? CloudIDSage50.Instance.GetGivenName()
                                                    : _ConfiguracionUsuario._Nombre.Trim();
                _ConfiguracionUsuario._Apellidos = string.IsNullOrEmpty(_ConfiguracionUsuario._Apellidos.Trim())
                                                    ? CloudIDSage50.Instance.GetFamilyName()
                                                    : _ConfiguracionUsuario._Apellidos.Trim();
            }
            else
            {
                // An error containing "Cancel", "denied" or "cancelled" is cleared to an empty
                // string, so callers can treat an empty _Error_Message with a false result as a
                // user cancellation rather than a failure.
                _Error_Message = CloudIDSage50.Instance.GetLastError();

                if (!string.IsNullOrEmpty(_Error_Message))
                {
                    if (_Error_Message.Contains("Cancel") || _Error_Message.Contains("denied") || _Error_Message.Contains("cancelled"))
                    {
                        _Error_Message = "";
                    }
                    else if (_Error_Message == "Imposible conectar con los servidores de CloudId. Compruebe su conexión a Internet.")
                    {
                        // Only this exact connection message is replaced with the local wording.
                        // Any other error text is passed through unchanged.
                        _Error_Message = "No se puede vincular Cuenta Sage en estos momentos. Revise su conexión a internet y vuelva a intentarlo más tarde.";
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// The match ignores case because both the stored EMAIL and the argument are lowered. It is
        /// limited to the current idSage50. Any count above zero returns true; a null or empty
        /// result returns false.
        /// </summary>
        public bool ExisteCuentaSageVinculada(string lcEmail)
        {
            DataTable lotTable = new DataTable();
            DB.SQLExec(" SELECT COUNT(*) AS TOTAL " +
                " FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") +
                " WHERE LOWER(EMAIL) = " + DB.SQLString(lcEmail.ToLower()) +
                " AND IDSAGE50 = " + DB.SQLString(idSage50), ref lotTable);
            if (lotTable != null && lotTable.Rows.Count > 0 && Convert.ToInt32(lotTable.Rows[0]["TOTAL"]) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reuses an existing identity when the user in the active COMU database already has an
        /// idusuario whose UNIUSERS row has an empty email. In that case _Guid_id takes that
        /// idusuario and the row is updated. In every other case, including an empty configured
        /// email, a new UNIUSERS row is inserted under the current _Guid_id.
        /// </summary>
        public void AddRecord_UniUsers()
        {
            DataTable lotTable = new DataTable();
            DB.SQLExec("SELECT u.CODIGO COLLATE Modern_Spanish_CS_AI AS CODIGO, u.idusuario AS idusuario " +
                        " FROM " + DB.SQLDatabase(DB._DATABASE_COMUNES, "USUARIOS") + " AS u " +
                        " LEFT JOIN " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " AS uni " +
                        " ON u.idusuario = uni.idusuario " +
                        " WHERE u.VISIBLE = 1 AND u.idusuario <> '' AND u.cloudid = 1 AND u.sincuenta = 0 AND uni.email = ''" +
                        " AND u.CODIGO = " + DB.SQLString(_DatosUsuario._Usuario), ref lotTable);

            // Both conditions are needed. Without an email, the existing-row path is skipped even
            // if such a row exists, and a new row is inserted instead.
            if (!string.IsNullOrWhiteSpace(_ConfiguracionUsuario._Email) && lotTable != null && lotTable.Rows.Count > 0)
            {
                // Replacing _Guid_id here is what makes the later USUARIOS updates point at the
                // existing UNIUSERS row rather than at the GUID generated for this instance.
                _Guid_id = Convert.ToString(lotTable.Rows[0]["idusuario"]).Trim();
                DB.SQLExec("UPDATE " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " SET EMAIL = " +
                            DB.SQLString(_ConfiguracionUsuario._Email) + ", IDCLOUDID = " +
                            DB.SQLString(_ConfiguracionUsuario._IdCloudId) +
                            ", ROL = " + DB.SQLString(_ConfiguracionUsuario._TipoUsuario) +
                                            " WHERE IDSAGE50 = " + DB.SQLString(idSage50) +
                                            " AND IDUSUARIO = " + DB.SQLString(_Guid_id));
            }
            else
            {
                DB.SQLExec(" INSERT INTO " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " (IDSAGE50, IDUSUARIO, IDCLOUDID, EMAIL, ROL) " +
                        " VALUES(" + DB.SQLString(idSage50) + ", " + DB.SQLString(_Guid_id) + "," + DB.SQLString(_ConfiguracionUsuario._IdCloudId) + "," + DB.SQLString(_ConfiguracionUsuario._Email) + ", " + DB.SQLString(_ConfiguracionUsuario._TipoUsuario) + ")");
            }
        }

        /// <summary>
        /// Sets IDUSUARIO, CLOUDID and SINCUENTA in every group listed in _DatosUsuario._Grupos.
        /// CLOUDID is always the negation of SINCUENTA. Example: _SinCuenta false gives CLOUDID
        /// true and SINCUENTA false.
        /// </summary>
        public void UpdateRecord_Usuarios()
        {
            foreach (DataRow row in _DatosUsuario._Grupos.Rows)
            {
                string lcGrupo = row["grupo"].ToString();
                string lcAnd = " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario);
                // The IF EXISTS guard turns the UPDATE into a no-op for groups where the user code
                // has no row, rather than relying on the UPDATE matching zero rows.
                DB.SQLExec(" IF EXISTS " +
                            "( SELECT * FROM " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") + " " + lcAnd + " )" +
                                "BEGIN " +
                                    "UPDATE " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") +
                                    " SET IDUSUARIO = " + DB.SQLString(_Guid_id) +
                                    ",  CLOUDID = " + DB.SQLString(!_ConfiguracionUsuario._SinCuenta) +
                                    ", SINCUENTA = " + DB.SQLString(_ConfiguracionUsuario._SinCuenta) +
                                    " " + lcAnd +
                            " END");
            }
        }

        /// <summary>
        /// Inserts one SEL_GRUPO row per listed group without checking for an existing row.
        /// Repeated runs therefore add further rows.
        /// </summary>
        public void UpdateRecord_AccesoGrup()
        {
            foreach (DataRow row in _DatosUsuario._Grupos.Rows)
            {
                string lcGrupo = row["grupo"].ToString();
                // Active groups get level 2. Inactive groups get 0, except for SUPERVISOR, who
                // always gets 2. Example: activo false for user "U1" gives 0; activo false for
                // SUPERVISOR gives 2.
                int lnNivel = Convert.ToBoolean(row["activo"]) ? 2 : _DatosUsuario._Usuario == "SUPERVISOR" ? 2 : 0;
                string lcModulo = "SEL_GRUPO";

                DB.SQLExec(" INSERT INTO " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "ACCESOGRUP") +
                            " (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " +
                            " VALUES(" + DB.SQLString(idSage50) +
                            "," + DB.SQLString(lcGrupo) +
                            ", " + DB.SQLString(lcModulo) +
                            "," + DB.SQLString(_DatosUsuario._Usuario) +
                            "," + DB.SQLString(lnNivel) + ")");
            }
        }

        /// <summary>
        /// Writes the personal fields from _ConfiguracionUsuario into each listed group's USUARIOS
        /// row. It then makes sure the postal code exists in that group's default-exercise codpos
        /// table.
        /// </summary>
        public void UpdateRecord_DatosPersonales()
        {
            foreach (DataRow row in _DatosUsuario._Grupos.Rows)
            {
                string lcGrupo = row["grupo"].ToString();
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") +
                    " SET NOMBREPER  = " + DB.SQLString(_ConfiguracionUsuario._Nombre) +
                    ",  APELLIDOS = " + DB.SQLString(_ConfiguracionUsuario._Apellidos) +
                    ", TELEFONO  = " + DB.SQLString(_ConfiguracionUsuario._Telefono) +
                    ",  FOTO = " + DB.SQLString(_ConfiguracionUsuario._Foto) +
                    ",  DIRECCION = " + DB.SQLString(_ConfiguracionUsuario._Direccion) +
                    ",  CODPOST = " + DB.SQLString(_ConfiguracionUsuario._CodPostal) +
                    ",  POBLACION = " + DB.SQLString(_ConfiguracionUsuario._Poblacion) +
                    ",  PROVINCIA = " + DB.SQLString(_ConfiguracionUsuario._Provincia) +
                    ",  PAIS = " + DB.SQLString(_ConfiguracionUsuario._Pais) +
                    " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario));

                ComprobarInsertarCodigoPostal(_ConfiguracionUsuario, lcGrupo.TrimEnd());
            }
        }

        /// <summary>
        /// Brings every group in GrupoempTools' list in line with one source row. The source is the
        /// user's row in the principal group, or else in the first group that has the user, so the
        /// user must exist in at least one group. Groups without the user get a new USUARIOS row
        /// and a SEL_GRUPO access row. Groups with the user get their row overwritten.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void UpdateRecord_UsersUnif()
        {
            DataTable loUsuario = new DataTable();
            DataTable loGrupoPripal = new DataTable();
            List<string> lstGruposConUsuario = new List<string>();

            // Only the principal group code and the list of groups are used; the first out value
            // is discarded.
            GrupoempTools._Obtener_Numero_Grupos(out string _, out string lcGrupoPrincipal, out List<string> lstGrupos);

            // lstGruposConUsuario stores trimmed group codes, and later loops test membership
            // against the entries of lstGrupos.
            foreach (string lcGrupo in lstGrupos)
            {
                if (DB._SQLExisteBBDD("COMU" + lcGrupo.TrimEnd()))
                {
                    string lcAnd = " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario);
                    DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") + lcAnd, ref loUsuario);
                    if (loUsuario.Rows.Count > 0)
                    {
                        lstGruposConUsuario.Add(lcGrupo.TrimEnd());
                    }
                }
            }

            // The principal group's row is preferred as the source of NOMBRE, CLAVE, PREGUNTA,
            // RESPUESTA and CONFNOT. Otherwise the first group found with the user is used.
            if (lstGruposConUsuario.Contains(lcGrupoPrincipal))
            {
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMU" + lcGrupoPrincipal.TrimEnd(), "USUARIOS") +
                            " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario), ref loGrupoPripal);
            }
            else
            {
                string lcYapasado = lstGruposConUsuario[0];
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMU" + lcYapasado, "USUARIOS") +
                            " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario), ref loGrupoPripal);
            }

            // First pass: groups where the user is missing. Each gets the copied credentials, the
            // personal data from _ConfiguracionUsuario, the unified _Guid_id and CLOUDID set to 1.
            foreach (string lcGrupo in lstGrupos)
            {
                if (!lstGruposConUsuario.Contains(lcGrupo) && DB._SQLExisteBBDD("COMU" + lcGrupo.TrimEnd()))
                {
                    string lcNombre = loGrupoPripal.Rows[0]["nombre"].ToString();
                    string lcClave = loGrupoPripal.Rows[0]["clave"].ToString();
                    string lcPregunta = loGrupoPripal.Rows[0]["pregunta"].ToString();
                    string lcRespuesta = loGrupoPripal.Rows[0]["respuesta"].ToString();
                    string lcConfnot = loGrupoPripal.Rows[0]["confnot"].ToString();

                    //insertamos nuevo registro usuario y acceso a grupo
                    string lcLicencia = FUNCTIONS._Codigo_Licencia().Trim();
                    // The timestamp string is formatted with the current culture. The same string
                    // feeds both the VALIDCHECK hash and the CREATED column, so the two agree.
                    string lcFechaStamp = Convert.ToString(DateTime.Now);
                    // The hash input is the license code, the target database name, the user code
                    // and the timestamp. Each inserted row therefore gets a value tied to its own
                    // database.
                    string lcValor = FUNCTIONS._SHA1(lcLicencia + "COMU" + lcGrupo.TrimEnd() + _DatosUsuario._Usuario + lcFechaStamp);

                    DB.SQLExec(" INSERT INTO " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") +
                               " (CODIGO, NOMBRE, CLAVE, PREGUNTA, RESPUESTA, CONFNOT, NOMBREPER, APELLIDOS, TELEFONO, FOTO, DIRECCION, CODPOST, POBLACION, PROVINCIA, PAIS, IDUSUARIO, CLOUDID, SINCUENTA, VALIDCHECK, CREATED) " +
                               " VALUES(" + DB.SQLString(_DatosUsuario._Usuario) +
                               "," + DB.SQLString(lcNombre) +
                               "," + DB.SQLString(lcClave) +
                               ", " + DB.SQLString(lcPregunta) +
                               "," + DB.SQLString(lcRespuesta) +
                               "," + DB.SQLString(lcConfnot) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._Nombre) +
                               "," + DB.SQLString(_ConfiguracionUsuario._Apellidos) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._Telefono) +
                               "," + DB.SQLString(_ConfiguracionUsuario._Foto) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._Direccion) +
                               "," + DB.SQLString(_ConfiguracionUsuario._CodPostal) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._Poblacion) +
                               "," + DB.SQLString(_ConfiguracionUsuario._Provincia) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._Pais) +
                               ", " + DB.SQLString(_Guid_id) + 
                               ", " + DB.SQLString(1) +
                               ", " + DB.SQLString(_ConfiguracionUsuario._SinCuenta) +
                               ", " + DB.SQLString(lcValor) +
                               ", " + DB.SQLString(lcFechaStamp) +
                               " )");

                    // New access rows get level 2 only for SUPERVISOR and 0 for everyone else,
                    // regardless of the activo flags used by UpdateRecord_AccesoGrup.
                    int lnNivel = _DatosUsuario._Usuario == "SUPERVISOR" ? 2 : 0;
                    string lcModulo = "SEL_GRUPO";

                    DB.SQLExec(" INSERT INTO " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "ACCESOGRUP") +
                                " (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL) " +
                                " VALUES(" + DB.SQLString(idSage50) +
                                "," + DB.SQLString(lcGrupo.TrimEnd()) +
                                ", " + DB.SQLString(lcModulo) +
                                "," + DB.SQLString(_DatosUsuario._Usuario) +
                                "," + DB.SQLString(lnNivel) + ")");
                    ComprobarInsertarCodigoPostal(_ConfiguracionUsuario, lcGrupo.TrimEnd());
                }
            }

            // Second pass: groups that already had the user are overwritten with the same source
            // credentials and personal data, so every group ends with identical values.
            foreach (string lcGrupo in lstGrupos)
            {
                if (lstGruposConUsuario.Contains(lcGrupo) && DB._SQLExisteBBDD("COMU" + lcGrupo.TrimEnd()))
                {
                    string lcNombre = loGrupoPripal.Rows[0]["nombre"].ToString();
                    string lcClave = loGrupoPripal.Rows[0]["clave"].ToString();
                    string lcPregunta = loGrupoPripal.Rows[0]["pregunta"].ToString();
                    string lcRespuesta = loGrupoPripal.Rows[0]["respuesta"].ToString();
                    string lcConfnot = loGrupoPripal.Rows[0]["confnot"].ToString();

                    // string.Format fills the placeholders with values already quoted by
                    // DB.SQLString. The {n} positions must stay aligned with the argument list
                    // below.
                    DB.SQLExec(string.Format(
                            " UPDATE " + DB.SQLDatabase("COMU" + lcGrupo.TrimEnd(), "USUARIOS") +
                            " SET NOMBRE = {0}, CLAVE = {1}, PREGUNTA = {2}, RESPUESTA = {3}, " +
                            "CONFNOT = {4}, NOMBREPER = {5}, APELLIDOS = {6}, TELEFONO = {7}, " +
                            "FOTO = {8}, DIRECCION = {9}, CODPOST = {10}, POBLACION = {11}, PROVINCIA = {12}, PAIS = {13}, " +
                            "IDUSUARIO = {14}, CLOUDID = {15}, SINCUENTA = {16}" +
                            " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario),
                            DB.SQLString(lcNombre),
                            DB.SQLString(lcClave),
                            DB.SQLString(lcPregunta),
                            DB.SQLString(lcRespuesta),
                            DB.SQLString(lcConfnot),
                            DB.SQLString(_ConfiguracionUsuario._Nombre),
                            DB.SQLString(_ConfiguracionUsuario._Apellidos),
                            DB.SQLString(_ConfiguracionUsuario._Telefono),
                            DB.SQLString(_ConfiguracionUsuario._Foto),
                            DB.SQLString(_ConfiguracionUsuario._Direccion),
                            DB.SQLString(_ConfiguracionUsuario._CodPostal),
                            DB.SQLString(_ConfiguracionUsuario._Poblacion),
                            DB.SQLString(_ConfiguracionUsuario._Provincia),
                            DB.SQLString(_ConfiguracionUsuario._Pais),
                            DB.SQLString(_Guid_id),
                            DB.SQLString(1),
                            DB.SQLString(_ConfiguracionUsuario._SinCuenta)));
                }
            }
        }

        /// <summary>
        /// Writes one password, plus its question, answer and SINCUENTA, into every group
        /// registered in GRUPOSEMP under idSage50. The strong-password fields are added when the
        /// global setting is on. Question, answer and history come from the usarpass group's row
        /// unless a new password is being defined.
        /// </summary>
        public void UpdateRecord_Pass()
        {
            DataTable loGrupos = new DataTable();
            DataTable loUsuarioPrincipal = new DataTable();
            DB.SQLExec("SELECT codigo, pripal FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") +
                        " WHERE IDSAGE50 = " + DB.SQLString(idSage50) + " ORDER BY codigo", ref loGrupos);

            // The first grupo flagged usarpass becomes the master. MismoPasswordUsuario flags
            // exactly one row unless a tcGrupo override changed the flags.
            string lcMasterGrupoPass = string.Empty;
            foreach (DataRow row in _DatosUsuario._Grupos.Rows)
            {
                if (Convert.ToBoolean(row["usarpass"]))
                {
                    lcMasterGrupoPass = row["grupo"].ToString().TrimEnd();
                    break;
                }
            }

            string lcPregunta;
            string lcRespuesta;
            DateTime lcFechaPwd = DateTime.MinValue;
            // 30 is only a default. It is used solely when strong passwords are on and no other
            // value was assigned, which does not happen on either branch below.
            decimal lcValidezPwd = 30;
            string lcOldPwds = "";
            bool lbSinCuenta;
            // When keeping an existing password, the master group's row must exist, because
            // Rows[0] is read without a check.
            if (!_DatosUsuario._DefinirPass)
            { 
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMU" + lcMasterGrupoPass, "USUARIOS") +
                           " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario)
                           , ref loUsuarioPrincipal);

                lcPregunta = loUsuarioPrincipal.Rows[0]["pregunta"].ToString();
                lcRespuesta = loUsuarioPrincipal.Rows[0]["respuesta"].ToString();
                lbSinCuenta = Convert.ToBoolean(loUsuarioPrincipal.Rows[0]["sinCuenta"]);

                // Called without a group, so this reads the global WL_STRONGPWD variable and not a
                // per-group option.
                if (Convert.ToBoolean(UtilizarStrongPassword()))
                {
                    lcFechaPwd = Convert.ToDateTime(loUsuarioPrincipal.Rows[0]["FechaPwd"]);
                    lcValidezPwd = Convert.ToDecimal(loUsuarioPrincipal.Rows[0]["ValidezPwd"]);
                    lcOldPwds = loUsuarioPrincipal.Rows[0]["OldPwds"].ToString();
                }
            }
            else
            {
                // A newly defined password starts its validity today and keeps no history, so
                // OldPwds stays empty.
                lcPregunta = _DatosUsuario._Pregunta;
                lcRespuesta = _DatosUsuario._Respuesta;
                lbSinCuenta = _ConfiguracionUsuario._SinCuenta;

                if (Convert.ToBoolean(UtilizarStrongPassword()))
                {
                    lcFechaPwd = DateTime.Today;
                    lcValidezPwd = _DatosUsuario._ValidezPass;
                }
            }

            // Iterates GRUPOSEMP rather than _DatosUsuario._Grupos, so every registered group with
            // an existing database receives the password, including groups not listed in
            // _DatosUsuario._Grupos.
            foreach (DataRow row in loGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row["CODIGO"].ToString().TrimEnd()))
                {
                    string lcSQL = " UPDATE " + DB.SQLDatabase("COMU" + row["CODIGO"].ToString().TrimEnd(), "USUARIOS") +
                                    " SET CLAVE  = " + DB.SQLString(_DatosUsuario._Pass) +
                                    ",  PREGUNTA = " + DB.SQLString(lcPregunta) +
                                    ", RESPUESTA  = " + DB.SQLString(lcRespuesta)+
                                    ", SINCUENTA  = " + DB.SQLString(lbSinCuenta);
                    // The FECHAPWD, VALIDEZPWD and OLDPWDS columns are written only when strong
                    // passwords are enabled, matching the values gathered above.
                    if (Convert.ToBoolean(UtilizarStrongPassword()))
                    {
                        lcSQL += ", FECHAPWD = " + DB.SQLString(lcFechaPwd) +
                                 ", VALIDEZPWD = " + DB.SQLString(lcValidezPwd) +
                                 ", OLDPWDS  = " + DB.SQLString(lcOldPwds);
                    }
                    lcSQL += " WHERE CODIGO = " + DB.SQLString(_DatosUsuario._Usuario);
                    DB.SQLExec(lcSQL);
                }
            }
        }

        /// <summary>
        /// Returns false at the first group database that still has a visible user with an empty
        /// IDUSUARIO. Returns true when no such user exists, including when no groups are
        /// registered.
        /// </summary>
        public bool GetUsuariosUnif()
        {
            DataTable loTableSelect = new DataTable();
            DataTable loGrupos = new DataTable();

            DB.SQLExec("SELECT codigo, nombre From " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") + 
                " WHERE idsage50 = " + DB.SQLString(idSage50), ref loGrupos);

            foreach (DataRow row in loGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row.Field<string>("codigo").TrimEnd()))
                {
                    DB.SQLExec(" SELECT CODIGO " +
                            " FROM " + DB.SQLDatabase("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS") +
                            " WHERE IDUSUARIO = '' AND VISIBLE = 1 ", ref loTableSelect);

                    // Any not-yet-unified visible user in any group makes the whole installation
                    // count as not unified.
                    if (loTableSelect.Rows.Count > 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Collects the distinct trimmed codes of visible users with an empty IDUSUARIO across
        /// every group under idSage50. This gives the set of users still waiting for unification.
        /// </summary>
        public List<string> GetUsuariosNoUnificados()
        {
            List<string> loUsuarios = new List<string>();
            DataTable loTableSelect = new DataTable();
            DataTable loGrupos = new DataTable();

            DB.SQLExec("SELECT codigo, nombre From " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") +
                " WHERE idsage50 = " + DB.SQLString(idSage50), ref loGrupos);

            foreach (DataRow row in loGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + row.Field<string>("codigo").TrimEnd()))
                {
                    DB.SQLExec(" SELECT CODIGO " +
                               " FROM " + DB.SQLDatabase("COMU" + row.Field<string>("codigo").TrimEnd(), "USUARIOS") +
                               " WHERE IDUSUARIO = '' AND VISIBLE = 1 ", ref loTableSelect);

                    // Duplicates are dropped, so a user present in three groups appears only once.
                    foreach (DataRow dataRow in loTableSelect.Rows)
                    {
                        if (!loUsuarios.Contains(Convert.ToString(dataRow["CODIGO"]).Trim()))
                        {
                            loUsuarios.Add(Convert.ToString(dataRow["CODIGO"]).Trim());
                        }
                    }
                }
            }

            // An empty entry is added and sorts first. Example: codes "B01" and "A01" give the
            // list "", "A01", "B01".
            loUsuarios.Add("");
            loUsuarios.Sort();

            return loUsuarios;
        }

        /// <summary>
        /// Runs the unification steps in dependency order. AddRecord_UniUsers settles _Guid_id
        /// before any USUARIOS row is stamped with it. UpdateRecord_UsersUnif copies the results
        /// into the remaining groups. UpdateRecord_Pass runs only when _Unico is false.
        /// </summary>
        public void Ejecutar()
        {
            // Resolving the path before the first message fixes the file name for the whole run.
            if (string.IsNullOrEmpty(LogFile))
            {
                LogFile = FicheroDeLog_ObtenerRuta();
            }

            LogProceso("Iniciando proceso de unificación de usuarios");

            LogProceso("Creando/Actualizando registro en tabla ZALLAVIASYS.UNIUSERS");
            AddRecord_UniUsers();

            LogProceso("Actualizando campos de tabla COMUNES.USUARIOS de los usuarios unificados de cada grupo");
            UpdateRecord_Usuarios();

            LogProceso("Actualizando acceso a grupo de empresa en tabla ZALLAVIASYS.ACCESOGRUP");
            UpdateRecord_AccesoGrup();

            LogProceso("Actualizando Datos personales en todos los grupos de empresa");
            UpdateRecord_DatosPersonales();

            LogProceso("Actualizando usuario unificado de otros grupos");
            UpdateRecord_UsersUnif();

            if (!_DatosUsuario._Unico)
            {
                LogProceso("Actualizando contraseñas en grupos");
                UpdateRecord_Pass();
            }

            LogProceso("Comprobando usuarios unificados");

            // Checks the whole installation, not just this user, so wl_unificado stays false while
            // any other user is still not unified.
            bool _wl_unificado = GetUsuariosUnif();

            // The flag is stored as its string form, "True" or "False".
            EW_GLOBAL._SetVariable("wl_unificado", Convert.ToString(_wl_unificado));

            _VinculadaCuentaSage = true;

            LogInfoUsuariosUnificados();

            // Sending the collected user data is the last step, after every database write has
            // completed.
            S50UsersCollector ewUsers = new S50UsersCollector();
            ewUsers.EnviarDatosUsuarios();
        }

        /// <summary>
        /// Builds &lt;wc_iniservidor&gt;\LOGS\&lt;prefix&gt;_&lt;user&gt;_&lt;yyyyMMdd&gt;.txt.
        /// Example: user SUPERVISOR in AsistenteUnificacion mode gives a file named
        /// log_unificación_usuario_SUPERVISOR_ followed by today's date in yyyyMMdd form and .txt.
        /// One file per user per day, appended across runs.
        /// </summary>
        public string FicheroDeLog_ObtenerRuta()
        {
            string lcDirLogs = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string lcFichero;
            // Both account-creation modes share the cuenta_sage prefix; every other mode uses the
            // unificación prefix.
            if (_TipoAsistente == enums.eTipoAsistenteUnificacion.AltaCuentaSageFromUsuario ||
                _TipoAsistente == enums.eTipoAsistenteUnificacion.AltaCuentaSageFromLogin)
            {
                lcFichero = "log_cuenta_sage_usuario_" + _DatosUsuario._Usuario + "_";
            }
            else
            {
                lcFichero = "log_unificación_usuario_" + _DatosUsuario._Usuario + "_";
            }
            
            lcFichero += string.Format("{0:yyyyMMdd}.txt", DateTime.Today);

            return Path.Combine(lcDirLogs, "LOGS", lcFichero);
        }

        /// <summary>
        /// Logs the given Usuario into the cloud identity service. On success it replaces the
        /// user's person name and surname with those returned by the login, marks the user as
        /// changed and updates the UNIUSERS row keyed by the user's IdUsuario. On failure it stores
        /// the service error and marks no changes.
        /// </summary>
        public async Task<bool> UsoApi(string lcEmail, Usuario _rnUsuario)
        {
            // Vinculación
            bool lbLogin = await CloudIDSage50.Instance.LoginCloudId(lcEmail.Trim(), _rnUsuario._NombrePersona, _rnUsuario._ApellidosPersona);
            if (lbLogin)
            {
                string lcCloudId = CloudIDSage50.Instance.GetIdentityToken();
                string lcEmailAux = CloudIDSage50.Instance.GetEmail();
                // The refresh token is fetched and discarded; only the identity token and email
                // are persisted.
                CloudIDSage50.Instance.GetRefreshToken();
                _rnUsuario._NombrePersona = CloudIDSage50.Instance.GetGivenName();
                _rnUsuario._ApellidosPersona = CloudIDSage50.Instance.GetFamilyName();
                _rnUsuario._CambiosRealizados = true;

                UpdateCuentaSage(_rnUsuario, lcEmailAux, lcCloudId);
            }
            else
            {
                _Error_Message = CloudIDSage50.Instance.GetLastError();
                _rnUsuario._CambiosRealizados = false;
            }

            return lbLogin;
        }

        /// <summary>
        /// True only when more than one GRUPOSEMP row shares idSage50. A single group, or a null
        /// result, gives false.
        /// </summary>
        public bool ExisteVariosGrupos()
        {
            DataTable lotTable = new DataTable();
            DB.SQLExec(" SELECT COUNT(*) AS TOTAL " +
                        "  FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") +
                        " WHERE IDSAGE50 = " + DB.SQLString(idSage50), ref lotTable);
            if (lotTable != null && lotTable.Rows.Count > 0 && Convert.ToInt32(lotTable.Rows[0]["TOTAL"]) > 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the codes exactly as stored, without trimming.
        /// </summary>
        public List<string> GruposMismoIdSage50()
        {
            List<string> lstGruposSage = new List<string>();
            DataTable loTableSelect = new DataTable();

            DB.SQLExec(" SELECT CODIGO " +
                        " FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "GRUPOSEMP") +
                        " WHERE IDSAGE50 = " + DB.SQLString(idSage50), ref loTableSelect);

            foreach (DataRow row in loTableSelect.Rows)
            {
                lstGruposSage.Add(row["codigo"].ToString());
            }

            return lstGruposSage;
        }

        /// <summary>
        /// Deletes the user's row from every listed group except the one currently open. The
        /// current group code is trimmed for the comparison, while list entries are compared as
        /// given.
        /// </summary>
        public void EliminarUsuariosRestoGrupos(string lcCodigo, List<string> lstGrupos)
        {
            foreach (var gr in lstGrupos)
            {
                if (gr != GrupoEmpresa._CodigoGrupoActual().ToString().Trim())
                {
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMU" + gr, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(lcCodigo.Trim()));
                }
            }
        }

        /// <summary>
        /// Uses the idSage50 parameter, not the field of the same name.
        /// </summary>
        public void BorrarUniusers(string idUsuario, string idSage50)
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") + " WHERE IDUSUARIO = " + DB.SQLString(idUsuario) + " AND IDSAGE50 = " + DB.SQLString(idSage50));
        }

        /// <summary>
        /// Removes every access row for the user under the given IDSAGE50, whatever the group or
        /// module.
        /// </summary>
        public void BorrarAccesoGrup(string idSage50, string codigoUsuario)
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "ACCESOGRUP") + " WHERE IDSAGE50 = " + DB.SQLString(idSage50) + " AND USUARIO = " + DB.SQLString(codigoUsuario));
        }

        /// <summary>
        /// Copies the active group's password, question and answer, plus the person data from
        /// ewMante, into the user's row in each other listed group. If the user has no row in the
        /// active COMU database, empty strings are copied for the credentials. Groups where the
        /// user is absent are left untouched by the IF EXISTS guard.
        /// </summary>
        public void GuardarUsuariosRestoGrupos(Usuario ewMante, List<string> lstGrupos)
        {
            string lcClave = string.Empty;
            string lcPregunta = string.Empty;
            string lcRespuesta = string.Empty;
            DataTable loTableSelect = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(DB._DATABASE_COMUNES, "USUARIOS") + 
                " WHERE CODIGO = " + DB.SQLString(ewMante._Codigo), ref loTableSelect);

            if (loTableSelect != null && loTableSelect.Rows.Count > 0)
            {
                lcClave = loTableSelect.Rows[0]["clave"].ToString().Trim();
                lcPregunta = loTableSelect.Rows[0]["pregunta"].ToString().Trim();
                lcRespuesta = loTableSelect.Rows[0]["respuesta"].ToString().Trim();
            }

            // MAIL is copied only when the global wl_dirmail setting is off and no other listed
            // group has option 9050 enabled. Example: wl_dirmail false and one other group with
            // 9050 on means MAIL is not written anywhere.
            bool lbGrupoEmpPrinMail = true;
            // Activamos o no el mail de grupo en los grupos unificados
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail")))
            {
                lbGrupoEmpPrinMail = false;
            }
            else
            {
                // The search stops at the first other group with the option enabled; the current
                // group is never checked.
                foreach (var gr in lstGrupos)
                {
                    if (gr != GrupoEmpresa._CodigoGrupoActual().ToString().Trim())
                    {
                        if (OpcflagActivadoGrupo(9050, gr))
                        {
                            lbGrupoEmpPrinMail = false;
                            break;
                        }
                    }
                }
            }

            
            foreach (string lcGrupo in lstGrupos)
            {
                if (lcGrupo != GrupoEmpresa._CodigoGrupoActual().ToString().Trim())
                {
                    // When MAIL is excluded, the conditional fragment is empty and the preceding
                    // ", " joins straight to PREGUNTA, so the SET list stays valid either way.
                    DB.SQLExec(" IF EXISTS " +
                            "( SELECT * FROM " + DB.SQLDatabase("COMU" + lcGrupo, "USUARIOS") + " WHERE CODIGO = " + DB.SQLString(ewMante._Codigo) + ") " +
                                    "BEGIN " +
                                    " Update " + DB.SQLDatabase("COMU" + lcGrupo, "USUARIOS") +
                                    " Set CLAVE = " + DB.SQLString(Convert.ToString(lcClave)) +
                                    ",  NOMBREPER = " + DB.SQLString(Convert.ToString(ewMante._NombrePersona)) +
                                    ",  APELLIDOS = " + DB.SQLString(Convert.ToString(ewMante._ApellidosPersona)) +
                                    ",  TELEFONO = " + DB.SQLString(Convert.ToString(ewMante._TelefonoPersona)) +
                                    ",  FOTO = " + DB.SQLString(Convert.ToString(ewMante._Foto)) +
                                    ", " + (lbGrupoEmpPrinMail ? " MAIL = " + DB.SQLString(Convert.ToString(ewMante._Mail)) + ", " : "") +
                                    " PREGUNTA = " + DB.SQLString(Convert.ToString(lcPregunta)) +
                                    ",  RESPUESTA = " + DB.SQLString(Convert.ToString(lcRespuesta)) +
                                    ",  CODPOST = " + DB.SQLString(Convert.ToString(ewMante._CodigoPostalPersona)) +
                                    ",  DIRECCION = " + DB.SQLString(Convert.ToString(ewMante._DireccionPersona)) +
                                    ",  PAIS = " + DB.SQLString(Convert.ToString(ewMante._PaisPersona)) +
                                    ",  POBLACION = " + DB.SQLString(Convert.ToString(ewMante._PoblacionPersona)) +
                                    ",  PROVINCIA = " + DB.SQLString(Convert.ToString(ewMante._ProvinciaPersona)) +
                                    ",  IDUSUARIO = " + DB.SQLString(Convert.ToString(ewMante._IdUsuario)) +
                                    ",  POSFORM = " + DB.SQLString(Convert.ToString(ewMante._PosicionFormulario)) +
                                    " WHERE CODIGO = " + DB.SQLString(ewMante._Codigo) +
                            "END "
                             );
                }
            }
        }

        /// <summary>
        /// Tries an INSERT into UNIUSERS first. When SQLExec returns false, the same data is
        /// applied through UpdateCuentaSage instead, keyed by the user's IdUsuario.
        /// </summary>
        public void GuardarCuentaSage(Usuario ewMante)
        {
            if (!DB.SQLExec(" INSERT INTO " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") +
                            " (IDSAGE50, IDUSUARIO, IDCLOUDID, EMAIL, ROL) " +
                            " VALUES(" + DB.SQLString(idSage50) + ", "
                                       + DB.SQLString(ewMante._IdUsuario) + ","
                                       + DB.SQLString(CloudIDSage50.Instance.GetIdentityToken()) + ","
                                       + DB.SQLString(ewMante._EmailCuentaSage) + ", "
                                       + DB.SQLString(ewMante._Rol) + ")"))
            {
                UpdateCuentaSage(ewMante, ewMante._EmailCuentaSage, CloudIDSage50.Instance.GetIdentityToken());
            }
        }

        /// <summary>
        /// Updates every UNIUSERS row with this IDUSUARIO, whatever its IDSAGE50.
        /// </summary>
        public void UpdateRolUsuario(Usuario ewMante, int Rol)
        {
            DB.SQLExec(" UPDATE " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") +
                                " Set ROL = " + DB.SQLString(Rol) +
                                " WHERE IDUSUARIO = " + DB.SQLString(ewMante._IdUsuario));
        }
        /// <summary>
        /// Writes EMAIL and ROL always. IDCLOUDID is changed only when a non-blank token is passed,
        /// so a blank token keeps the stored one.
        /// </summary>
        public void UpdateCuentaSage(Usuario ewMante, string lcEmail, string lcCloudId)
        {
            DB.SQLExec(" UPDATE " + DB.SQLDatabase(DB._DATABASE_ZALLAVIASYS, "UNIUSERS") +
                            " Set " + 
                            " EMAIL = " + DB.SQLString(lcEmail) + 
                            ",  ROL = " + DB.SQLString(ewMante._Rol) + 
                            (string.IsNullOrWhiteSpace(lcCloudId) ? "" : ", IDCLOUDID = " + DB.SQLString(lcCloudId)) +
                            " WHERE IDUSUARIO = " + DB.SQLString(ewMante._IdUsuario));
        }

        /// <summary>
        /// Every step message goes both to any subscribers of the progress event and to the log
        /// file. If LogFile is still empty, the path is resolved on the first message.
        /// </summary>
        private void LogProceso(string mensaje)
        {
            _Mostrar_Progreso_Async?.Invoke(mensaje);
            if (string.IsNullOrEmpty(LogFile))
            {
                LogFile = FicheroDeLog_ObtenerRuta();
            }
            SaveLogToFile(LogFile, mensaje);
        }

        /// <summary>
        /// Splits the message on Environment.NewLine and appends each non-blank line, reopening the
        /// file per line in Append mode with ISO-8859-1 encoding. Any exception, such as a missing
        /// LOGS directory, is passed to DB.Registrar_Error, so logging problems never stop the
        /// unification.
        /// </summary>
        private void SaveLogToFile(string fichero, string mensaje)
        {
            try
            {
                string[] lineasMensaje = mensaje.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string lineaMensaje in lineasMensaje)
                {
                    if (!string.IsNullOrWhiteSpace(lineaMensaje))
                    {
                        using (StreamWriter loStm = new StreamWriter(File.Open(fichero, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
                        {
                            loStm.WriteLine("{0}", lineaMensaje);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Subscribers receive each progress message synchronously, before it is written to the
        /// file.
        /// </summary>
        protected internal delegate void _Mostrar_Progreso(string message);
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;

        /// <summary>
        /// Logs one line per listed group when group data exists. Example: an inactive group gives
        /// "Usuario U1, Grupo 02, Desactivar=SI". The usarpass group gives ", Usar contraseña=SI"
        /// only when no new password is being defined. Any other group gets no suffix.
        /// </summary>
        private void LogInfoUsuariosUnificados()
        {
            if (_DatosUsuario != null && 
                _DatosUsuario._Grupos != null &&
                _DatosUsuario._Grupos.Rows.Count > 0)
            {
                string mensaje = "Datos de unificación de usuarios:";
                LogProceso(mensaje);
                foreach (DataRow loRow in _DatosUsuario._Grupos.Rows)
                {
                    mensaje = "Usuario " + _DatosUsuario._Usuario +
                               ", Grupo " + loRow["grupo"] +
                               (!Convert.ToBoolean(loRow["activo"]) ? ", Desactivar=SI" : 
                                   Convert.ToBoolean(loRow["usarpass"]) && !_DatosUsuario._DefinirPass ? ", Usar contraseña=SI" : "");
                    LogProceso(mensaje);
                }

                if (_DatosUsuario._DefinirPass)
                {
                    LogProceso("Usuario unificado definiendo nueva contraseña de acceso");
                }
            }
        }

        /// <summary>
        /// Looks up the group's default exercise (predet = 1) and its connection database. If that
        /// database's codpos table lacks the configured postal code, a row is added with the town
        /// and province and a fixed linea value. Nothing happens when there is no default exercise.
        /// </summary>
        private void ComprobarInsertarCodigoPostal(ConfiguracionUsuario toConfig, string tcGrupo)
        {
            DataTable loUltEjerc = new DataTable();
            DataTable loCodPost = new DataTable();
            DB.SQLExec("SELECT conexion FROM " + DB.SQLDatabaseReal("COMU" + tcGrupo, "ejercici") + " WHERE predet = 1", ref loUltEjerc);

            if (loUltEjerc != null && loUltEjerc.Rows.Count > 0)
            {
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabaseReal(Convert.ToString(loUltEjerc.Rows[0]["conexion"]).Trim(), "codpos") + " WHERE codigo = " + DB.SQLString(toConfig._CodPostal), ref loCodPost);

                // A null result skips the insert, so only a successful lookup that returns zero
                // rows adds a postal code.
                if (loCodPost != null && loCodPost.Rows.Count == 0)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(Convert.ToString(loUltEjerc.Rows[0]["conexion"]).Trim(), "codpos") + " (codigo, linea, poblacion, provincia) VALUES ( " +
                                    DB.SQLString(toConfig._CodPostal) + ", " + DB.SQLString("00000") + ", " + DB.SQLString(toConfig._Poblacion) + ", " + DB.SQLString(toConfig._Provincia) + ")");
                }
            }
        }

        /// <summary>
        /// Returns true when the query succeeds and at least one opcemp row of the given option
        /// code, for any empresa, has estado true.
        /// </summary>
        private bool OpcflagActivadoGrupo(int tnCodigo, string tcGrupo)
        {
            bool lbRetorno = false;

            DataTable loUsuario = new DataTable();
            if (DB.SQLExec(@"
                            select empresa, estado from " +
                        DB.SQLDatabaseReal("COMU" + tcGrupo, "opcemp") +
                        @" 
                            where tipo_opc = " + tnCodigo.ToString(),
                        ref loUsuario) && loUsuario != null && loUsuario.Rows.Count > 0 &&
                loUsuario.Select("estado = true").Length > 0)
            {
                lbRetorno = true;
            }

            // The table is disposed whatever the result, since only the boolean is returned.
            FUNCTIONS._DisposeDatatable(loUsuario);

            return lbRetorno;
        }
    }
}
