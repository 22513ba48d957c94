/*
 * Checks, repairs and undoes the link between one user and the shared ZALLAVIASYS tables across
 * all of the group's company databases. Each group has a COMU<code> database with a usuarios
 * table. UNIUSERS ties an idusuario to an IDSAGE50, and ACCESOGRUP holds per-group SEL_GRUPO
 * access rows. ComprobarDatosInCorrectosUnificacion first tests whether the user's idusuario is
 * missing from UNIUSERS or inconsistent across groups; when neither test reports a problem, it
 * copies the user row from a chosen origin group into groups where the row is missing or has an
 * empty idusuario, and then purges orphaned UNIUSERS rows. DesunificarUsuario clears the link
 * everywhere and runs the same purge, and both paths log to a per-user daily text file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.usuario.Clases
{
    /// <summary>
    /// Works on a single user fixed at construction, together with the current group's IDSAGE50.
    /// Instance state carries over between calls: the repair flag and the cached log path.
    /// </summary>
    public class DesunificacionUsuarios
    {
        /// <summary>
        /// Resolved once from the dependency injector in the constructor; every method that walks
        /// the groups asks it for the principal group code.
        /// </summary>
        private readonly brinoria.interficies.IDiccionariosLoaderDA _diccionariosLoaderDA;
        /// <summary>
        /// The user being checked or unlinked. Its _Codigo identifies the row in each usuarios
        /// table, and its _IdUsuario is the value expected in UNIUSERS.
        /// </summary>
        private Usuario _oUsuario { get; set; }
        /// <summary>
        /// Set to true by GuardarDatosUsuarioDestino whenever a user row is inserted or updated,
        /// and never reset. ReunificacionAutomatica reads it to decide whether the orphan purge is
        /// needed.
        /// </summary>
        private bool _unificacionAutomaticaEjecutada = false;
        #region Properties
        /// <summary>
        /// IDSAGE50 of the current company group, loaded in the constructor. It scopes the UNIUSERS
        /// and ACCESOGRUP reads and writes of this class.
        /// </summary>
        private string _idSage50 = "";
        /// <summary>
        /// Full log path, resolved on the first LogProceso call and reused for the rest of the
        /// instance's life.
        /// </summary>
        private String LogFile = "";
        #endregion
        #region Constructors
        public DesunificacionUsuarios(Usuario toUsuario)
        {
            _oUsuario = toUsuario;
            _diccionariosLoaderDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IDiccionariosLoaderDA>();
            // Reads IDSAGE50 from GRUPOSEMP in ZALLAVIASYS for the row whose CODIGO is the trimmed
            // current group code. Calling ToString() on the result makes construction throw if
            // that lookup yields null.
            _idSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString();
        }
        #endregion

        /// <summary>
        /// Returns true when the link data is inconsistent, and in that case no repair is
        /// attempted. The data counts as inconsistent when UNIUSERS lacks the user's idusuario,
        /// when an idusuario is not a GUID, when values differ between groups, or when another code
        /// holds the same value. Otherwise it runs the automatic repair and returns false. Errors
        /// from either stage are recorded with DB.Registrar_Error and never rethrown.
        /// </summary>
        public bool ComprobarDatosInCorrectosUnificacion()
        {
            try
            {
                // A blank _IdUsuario makes both checks return false, so such a user always goes on
                // to the repair stage.
                if (NoExisteRegistroUniusers())
                {
                    return true;
                }
                if (GuidNoValidoEnGrupos())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            // Reached when neither check found a problem, and also when a check threw part way. A
            // failed repair still ends in a false result.
            try
            {
                ReunificacionAutomatica();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return false;
        }

        /// <summary>
        /// The missing-row pass runs first. The empty-idusuario pass then re-queries every group,
        /// so it sees the rows the first pass just wrote. The orphan purge runs only if either pass
        /// actually wrote a user row.
        /// </summary>
        private void ReunificacionAutomatica()
        {
            RepararUsuarioNoExisteOtrosGrupos(_oUsuario._Codigo);
            RepararIdUsuarioVacioOtrosGrupos(_oUsuario._Codigo);

            if (_unificacionAutomaticaEjecutada)
            {
                var ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(_diccionariosLoaderDA.GetCodigoGrupoPrincipal());
                ComprobarRegistrosUniusersHuerfanos(ldtGrupos);
            }
        }

        /// <summary>
        /// Purges UNIUSERS rows of this IDSAGE50 whose idusuario no longer belongs to any user in
        /// any existing group database. Example: UNIUSERS holds ids X and Y for this IDSAGE50; a
        /// usuarios row in one group carries X, and no group carries Y, so only the Y row is
        /// deleted.
        /// </summary>
        private void ComprobarRegistrosUniusersHuerfanos(DataTable ldtGrupos)
        {
            string lcCmd;
            string lcComa = string.Empty;
            DataTable ldtComunesUsuarios = new DataTable();
            DataTable dtHuerfanos = new DataTable();

            lcCmd = $"SELECT idusuario FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} " +
                    $"WHERE IDSAGE50 = {DB.SQLString(_idSage50)}";
            DB.SQLExec(lcCmd, ref ldtComunesUsuarios);
            if (ldtComunesUsuarios != null && ldtComunesUsuarios.Rows.Count > 0)
            {
                foreach (DataRow lUserRow in ldtComunesUsuarios.Rows)
                {
                    // Resets the query text and separator for each idusuario, so every union is
                    // built from scratch.
                    lcCmd = "";
                    lcComa = "";
                    foreach (DataRow lrAsoc in ldtGrupos.Rows)
                    {
                        // A group whose COMU database does not exist is left out of the union.
                        if (DB._SQLExisteBBDD("COMU" + lrAsoc.Field<string>("codigo").TrimEnd()))
                        {
                            lcCmd += lcComa + $" SELECT "+
                                             $" u.CODIGO " + 
                                             $" FROM [COMU{lrAsoc.Field<string>("codigo").TrimEnd()}].dbo.[usuarios]  AS u" + 
                                             $" LEFT JOIN {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} AS uni " +
                                             $" ON u.idusuario = uni.idusuario " + 
                                             $" WHERE u.idusuario = {DB.SQLString(lUserRow["idusuario"])} " +
                                             $" AND uni.idsage50 = {DB.SQLString(_idSage50)}";
                            // The separator becomes UNION ALL only after the first SELECT, so the
                            // text never starts with it.
                            lcComa = " UNION ALL ";

                        }
                    }
                    DB.SQLExec(lcCmd, ref dtHuerfanos);
                    // Zero rows means no group still has a user with this idusuario. A null table
                    // skips the delete.
                    if (dtHuerfanos != null && dtHuerfanos.Rows.Count == 0)
                    {
                        lcCmd = $"DELETE FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} " +
                                $"WHERE IDUSUARIO = {DB.SQLString(lUserRow["idusuario"])} " +
                                $"AND IDSAGE50 = {DB.SQLString(_idSage50)}";
                        DB.SQLExec(lcCmd);
                        LogProceso("Eliminar registro de UNIUSERS para el IDUSUARIO que no existe en COMUNES de los grupos: " + lUserRow["idusuario"]);
                    }
                }
            }
        }

        /// <summary>
        /// Fills in the user's row in groups where it does not exist at all. One UNION ALL query
        /// lists the user's row from each existing group database, tagged with the group code. If
        /// there are more groups than rows, the user is missing somewhere. Example: three groups,
        /// and the user is found in two, so 3 &gt; 2 triggers a restore. Groups without a database
        /// still count in ldtGrupos, but the restore step skips them.
        /// </summary>
        private void RepararUsuarioNoExisteOtrosGrupos(string tcUsuario)
        {
            var lcCodigoGrupo = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            string lcCmd = string.Empty;
            string lcComa = string.Empty;
            var ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcCodigoGrupo);
            DataTable ldtUsuarios = new DataTable();

            foreach (DataRow lrAsoc in ldtGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + lrAsoc.Field<string>("codigo").TrimEnd()))
                {
                    // The group code is emitted as a literal column named grupo, so later
                    // DataTable.Select calls can tell which group each row came from.
                    lcCmd += lcComa + $" SELECT " + DB.SQLString(lrAsoc["codigo"].ToString().TrimEnd()) + " AS grupo, "+
                                     $" u.codigo, "+ 
                                     $" u.idusuario "+
                                     $" FROM [COMU{lrAsoc.Field<string>("codigo").TrimEnd()}].dbo.[usuarios]  AS u "+
                                     $" WHERE u.codigo = {DB.SQLString(tcUsuario)}";

                    lcComa = " UNION ALL ";

                }
            }

            DB.SQLExec(lcCmd, ref ldtUsuarios);
            var lcGrupoOrigen = "";

            // If the user exists in every group, the counts are equal and nothing is done.
            if (ldtGrupos.Rows.Count > ldtUsuarios.Rows.Count)
            {
                // An empty origin means no group has a usable idusuario to copy from, so nothing
                // is restored.
                lcGrupoOrigen = ObtenerGrupoOrigenUsuario(ldtUsuarios, lcCodigoGrupo, tcUsuario);
                if (!string.IsNullOrWhiteSpace(lcGrupoOrigen))
                {
                    RestaurarUsuarioEnGrupos(tcUsuario, lcGrupoOrigen, ldtGrupos, ldtUsuarios);
                }
            }
        }

        /// <summary>
        /// Same scan as RepararUsuarioNoExisteOtrosGrupos, but only rows with a non-empty idusuario
        /// are returned. A group where the user exists with an empty idusuario is therefore treated
        /// as missing, and its row gets updated. It passes true so that existing SEL_GRUPO access
        /// rows are kept.
        /// </summary>
        private void RepararIdUsuarioVacioOtrosGrupos(string tcUsuario)
        {
            var lcCodigoGrupo = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            string lcCmd = string.Empty;
            string lcComa = string.Empty;
            var ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcCodigoGrupo);
            DataTable ldtUsuarios = new DataTable();

            foreach (DataRow lrAsoc in ldtGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + lrAsoc.Field<string>("codigo").TrimEnd()))
                {
                    lcCmd += lcComa + $" SELECT " + DB.SQLString(lrAsoc["codigo"].ToString().TrimEnd()) + " AS grupo, " +
                                     $" u.codigo, " +
                                     $" u.idusuario " +
                                     $" FROM [COMU{lrAsoc.Field<string>("codigo").TrimEnd()}].dbo.[usuarios]  AS u " +
                                     $" WHERE u.codigo = {DB.SQLString(tcUsuario)}" +
                                     $" AND u.idusuario <> ''";

                    lcComa = " UNION ALL ";

                }
            }

            DB.SQLExec(lcCmd, ref ldtUsuarios);

            string lcGrupoOrigen;
            if (ldtGrupos.Rows.Count > ldtUsuarios.Rows.Count)
            {
                lcGrupoOrigen = ObtenerGrupoOrigenUsuario(ldtUsuarios, lcCodigoGrupo, tcUsuario);
                if (!string.IsNullOrWhiteSpace(lcGrupoOrigen))
                {
                    // The trailing true keeps any existing ACCESOGRUP row and adds a nivel 2 row
                    // only where none exists.
                    RestaurarUsuarioEnGrupos(tcUsuario, lcGrupoOrigen, ldtGrupos, ldtUsuarios, true);
                }
            }
        }

        /// <summary>
        /// Chooses the group whose user row is copied into the others, with three fallbacks. First,
        /// the principal group, if its row has a non-empty idusuario. Next, the group whose
        /// USUARIOS row has the latest ult_fecha among the databases listed by
        /// _Obtener_Numero_Grupos. Last, the first row in ldtUsuarios with a non-empty idusuario.
        /// Returns an empty string when none applies.
        /// </summary>
        private string ObtenerGrupoOrigenUsuario(DataTable ldtUsuarios, string lcComunesPripal, string tcUsuario)
        {
            string lcGrupoUsuario = "";

            // The principal group code is placed in quotes inside a DataTable filter expression,
            // and it must match the trimmed codes emitted in the union.
            DataRow[] drUserPrincipal = ldtUsuarios.Select($"grupo = '{lcComunesPripal}' AND idusuario <> ''");

            if (drUserPrincipal.Length > 0)
            {
                lcGrupoUsuario = Convert.ToString(drUserPrincipal[0]["grupo"]);
            }
            else
            {
                List<string> lat_bbdd = new List<string>();
                // Only the third out value, the list of databases to query, is used.
                GrupoempTools._Obtener_Numero_Grupos(out _, out _, out lat_bbdd);

                // The statement runs once per database in lat_bbdd. Each entry of the result pairs
                // a database name (Grupo) with its rows.
                var resultadoConsulta = DB.SQLExec($"SELECT ult_fecha FROM COMUNES!USUARIOS WHERE codigo = {DB.SQLString(tcUsuario)} and ult_fecha != null AND idusuario <> '' ORDER BY ult_fecha DESC", lat_bbdd, false);

                DateTime maxUltFecha = DateTime.MinValue;
                string latestGrupoKey = "";

                // Because of ORDER BY ult_fecha DESC, the first row of each result is that
                // database's newest ult_fecha. The strict > keeps the earlier database when two
                // dates are equal.
                foreach (var result in resultadoConsulta)
                {
                    if (result.Resultados.Rows.Count > 0 && Convert.ToDateTime(result.Resultados.Rows[0]["ult_fecha"]) > maxUltFecha)
                    {
                        maxUltFecha = Convert.ToDateTime(result.Resultados.Rows[0]["ult_fecha"]);
                        // Takes the four characters starting at index 4 of the database name as
                        // the group code.
                        latestGrupoKey = result.Grupo.Substring(4, 4);
                    }
                }

                if (!string.IsNullOrWhiteSpace(latestGrupoKey))
                {
                    lcGrupoUsuario = latestGrupoKey;
                }
                else
                {
                    // Last resort: any group whose row has a non-empty idusuario, in union order.
                    DataRow[] drUser = ldtUsuarios.Select("idusuario <> ''");
                    if (drUser.Length > 0)
                    {
                        lcGrupoUsuario = Convert.ToString(drUser[0]["grupo"]);
                    }
                }
            }

            return lcGrupoUsuario;
        }

        /// <summary>
        /// For each group that has no row in ldtUsuarios, copies the origin user row into that
        /// group's database and sets the user's SEL_GRUPO row in ACCESOGRUP. The origin group
        /// itself and groups whose database does not exist are skipped. With lbMantenerAccesoGrup
        /// false, any existing SEL_GRUPO row is replaced by one with nivel 0. With true, an
        /// existing row is left alone and only a missing one is added, with nivel 2.
        /// </summary>
        private void RestaurarUsuarioEnGrupos(string tcUsuario, string tcGrupoOrigen, DataTable ldtGrupos, DataTable ldtUsuarios, bool lbMantenerAccesoGrup = false)
        {
            foreach (DataRow lrGrupo in ldtGrupos.Rows)
            {
                // The group code from ldtGrupos is used untrimmed here, while the union emitted
                // trimmed codes.
                DataRow[] drGrupo = ldtUsuarios.Select($"grupo = '{Convert.ToString(lrGrupo["codigo"])}'");
                if (drGrupo.Length == 0)
                {
                    List<DataRow> loFilaUsersOrigin = new List<DataRow>();
                    DataTable ltUserOrigin = new DataTable();

                    // The origin row is read again for every missing group; only its first row is
                    // used.
                    DB.SQLExec($"SELECT * FROM {DB.SQLDatabaseReal("COMU" + tcGrupoOrigen, "USUARIOS")} WHERE codigo = {DB.SQLString(tcUsuario)}", ref ltUserOrigin);

                    if (ltUserOrigin != null && ltUserOrigin.Rows.Count > 0)
                    {
                        loFilaUsersOrigin = new List<DataRow> { ltUserOrigin.Rows[0] };
                    }
                   
                    // If the origin database has no row for this user code, nothing is written for
                    // this group.
                    if (loFilaUsersOrigin.Count > 0)
                    {
                        if (DB._SQLExisteBBDD("COMU" + lrGrupo["codigo"]?.ToString()) && Convert.ToString(lrGrupo["codigo"]).Trim() != tcGrupoOrigen)
                        {
                            if (!lbMantenerAccesoGrup)
                            {
                                // Deleting first means repeated runs leave a single SEL_GRUPO row
                                // for this user, group and IDSAGE50 instead of piling up
                                // duplicates.
                                DB.SQLExec($"DELETE FROM {DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP")} " +
                                            $"WHERE idsage50 = {DB.SQLString(_idSage50)} " +
                                            $"AND grupo = {DB.SQLString(lrGrupo["codigo"])} " + 
                                            $"AND modulo = {DB.SQLString("SEL_GRUPO")} " + 
                                            $"AND usuario = {DB.SQLString(tcUsuario)} ");

                                DB.SQLExec($"INSERT INTO {DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP")} (idsage50, grupo, modulo, usuario, nivel) VALUES("
                                                               + $"{DB.SQLString(_idSage50)}, {DB.SQLString(lrGrupo["codigo"])}, {DB.SQLString("SEL_GRUPO")}, {DB.SQLString(tcUsuario)}, 0)");

                                LogProceso($"Insertar registros en ACCESOGRUP para el usuario {tcUsuario} del grupo: " + Convert.ToString(lrGrupo["codigo"]).Trim(), "log_autounificacion_usuario");
                            }
                            else
                            {
                                string lcSql = $"SELECT usuario " +
                                               $" FROM {DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP")} " +
                                               $" WHERE idsage50 = {DB.SQLString(_idSage50)} " +
                                               $" AND grupo = {DB.SQLString(lrGrupo["codigo"])} " +
                                               $" AND modulo = {DB.SQLString("SEL_GRUPO")} " +
                                               $" AND usuario = {DB.SQLString(tcUsuario)} ";

                                DataTable ldtAccesos = new DataTable();
                                DB.SQLExec(lcSql, ref ldtAccesos);
                                // Inserts only when no SEL_GRUPO row exists, so an access level
                                // already set for this group is preserved.
                                if (ldtAccesos == null || ldtAccesos.Rows.Count == 0)
                                {
                                    DB.SQLExec($"INSERT INTO {DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP")} (idsage50, grupo, modulo, usuario, nivel) VALUES(" + $"{DB.SQLString(_idSage50)}, {DB.SQLString(lrGrupo["codigo"])}, {DB.SQLString("SEL_GRUPO")}, {DB.SQLString(tcUsuario)}, 2)");
                                    LogProceso($"Insertar registros en ACCESOGRUP para el usuario {tcUsuario} del grupo: " + Convert.ToString(lrGrupo["codigo"]).Trim(), "log_autounificacion_usuario");
                                }

                                FUNCTIONS._DisposeDatatable(ldtAccesos);
                            }

                            // The user row is written after the access row. Writing it also sets
                            // _unificacionAutomaticaEjecutada.
                            GuardarDatosUsuarioDestino(tcUsuario, loFilaUsersOrigin, Convert.ToString(lrGrupo["codigo"]).Trim());
                        }
                    }  
                }
            }

            // Reloads the current user after the loop, even when nothing was copied.
            Usuario._This._Reload();
        }

        /// <summary>
        /// The list named usuarioDestino actually carries the origin user row; only its first
        /// element is read. The target is the user row in tcGroup's database: it is inserted if
        /// absent, otherwise overwritten column by column. Either way the repair flag is set.
        /// </summary>
        private void GuardarDatosUsuarioDestino(string tcUsuario, List<DataRow> usuarioDestino, string tcGrupo)
        {

            string lcGrupo = tcGrupo;

            DataTable ldtUsuarioGrupo = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS")} WHERE codigo = {DB.SQLString(tcUsuario)}", ref ldtUsuarioGrupo);

            string _Codigo_Licencia = FUNCTIONS._Codigo_Licencia().Trim();

            // The current time as a string in the current culture. It feeds both the hash and the
            // created column of a new row.
            string ldfechasql = Convert.ToString(DateTime.Now);

            // The hash input includes the current time, so each insert gets a different validcheck
            // value even for the same user and group.
            string lcGuid = FUNCTIONS._SHA1(_Codigo_Licencia + "COMU" + lcGrupo + tcUsuario + ldfechasql);

            // Insert path: the copied columns plus cloudid 1, created set to now, and validcheck
            // set to the new hash.
            if (ldtUsuarioGrupo == null || ldtUsuarioGrupo.Rows.Count == 0)
            {
                DB.SQLExec($"INSERT INTO " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS") +
                                "(codigo, idusuario, cloudid, nombre, clave, r_pantalla, r_usuario, r_expulsar, entrada, mensaje, nombremail, mail, smtp, autenticado, usermail, clavemail, firma, topinfo, leftinfo, maxinfo, verinfo, pag, propied, favoritos, pregunta, respuesta, ok, cifradossl, smtpport, ultopcion, fec_valida, dominio, usr_real, pep, ult_fecha, terminal, dashboard, clientid, refreshtoken, resourceids, usercalendars, foto, guid_id,created, modified, visible, novicap, nombreper, apellidos, telefono, fechapwd, validezpwd, oldpwds, confnot, eticomu, fbloqnocar, fbloqnoema, nocomucar, nocomuema, nocomuobs, codpost, direccion, pais, poblacion, provincia, sincuenta, validcheck) VALUES (" +
                                $"{DB.SQLString(tcUsuario)}, {DB.SQLString(Convert.ToString(usuarioDestino[0]["idusuario"]).Trim())}, 1, {DB.SQLString(usuarioDestino[0]["nombre"])}, {DB.SQLString(usuarioDestino[0]["clave"])}, {DB.SQLString(usuarioDestino[0]["r_pantalla"])}, {DB.SQLString(usuarioDestino[0]["r_usuario"])}, {DB.SQLString(usuarioDestino[0]["r_expulsar"])}, {DB.SQLString(usuarioDestino[0]["entrada"])}, {DB.SQLString(usuarioDestino[0]["mensaje"])}, {DB.SQLString(usuarioDestino[0]["nombremail"])}, {DB.SQLString(usuarioDestino[0]["mail"])}, {DB.SQLString(usuarioDestino[0]["smtp"])}, {DB.SQLString(usuarioDestino[0]["autenticado"])}, {DB.SQLString(usuarioDestino[0]["usermail"])}, {DB.SQLString(usuarioDestino[0]["clavemail"])}, {DB.SQLString(usuarioDestino[0]["firma"])}, {DB.SQLString(usuarioDestino[0]["topinfo"])}, {DB.SQLString(usuarioDestino[0]["leftinfo"])}, {DB.SQLString(usuarioDestino[0]["maxinfo"])}, {DB.SQLString(usuarioDestino[0]["verinfo"])}, {DB.SQLString(usuarioDestino[0]["pag"])}, {DB.SQLString(usuarioDestino[0]["propied"])}, {DB.SQLString(usuarioDestino[0]["favoritos"])}, {DB.SQLString(usuarioDestino[0]["pregunta"])}, {DB.SQLString(usuarioDestino[0]["respuesta"])}, {DB.SQLString(usuarioDestino[0]["ok"])}, {DB.SQLString(usuarioDestino[0]["cifradossl"])}, {DB.SQLString(usuarioDestino[0]["smtpport"])}, {DB.SQLString(usuarioDestino[0]["ultopcion"])}, {DB.SQLString(usuarioDestino[0]["fec_valida"])}, {DB.SQLString(usuarioDestino[0]["dominio"])}, {DB.SQLString(usuarioDestino[0]["usr_real"])}, {DB.SQLString(usuarioDestino[0]["pep"])}, {DB.SQLString(usuarioDestino[0]["ult_fecha"])}, {DB.SQLString(usuarioDestino[0]["terminal"])}, {DB.SQLString(usuarioDestino[0]["dashboard"])}, {DB.SQLString(usuarioDestino[0]["clientid"])}, {DB.SQLString(usuarioDestino[0]["refreshtoken"])}, {DB.SQLString(usuarioDestino[0]["resourceids"])}, {DB.SQLString(usuarioDestino[0]["usercalendars"])}, {DB.SQLString(usuarioDestino[0]["foto"])}, {DB.SQLString(usuarioDestino[0]["guid_id"])}, {DB.SQLString(ldfechasql)}, {DB.SQLString(usuarioDestino[0]["modified"])}, {DB.SQLString(usuarioDestino[0]["visible"])}, {DB.SQLString(usuarioDestino[0]["novicap"])}, {DB.SQLString(usuarioDestino[0]["nombreper"])}, {DB.SQLString(usuarioDestino[0]["apellidos"])}, {DB.SQLString(usuarioDestino[0]["telefono"])}, {DB.SQLString(usuarioDestino[0]["fechapwd"])}, {DB.SQLString(usuarioDestino[0]["validezpwd"])}, {DB.SQLString(usuarioDestino[0]["oldpwds"])}, {DB.SQLString(usuarioDestino[0]["confnot"])}, {DB.SQLString(usuarioDestino[0]["eticomu"])}, {DB.SQLString(usuarioDestino[0]["fbloqnocar"])}, {DB.SQLString(usuarioDestino[0]["fbloqnoema"])}, {DB.SQLString(usuarioDestino[0]["nocomucar"])}, {DB.SQLString(usuarioDestino[0]["nocomuema"])}, {DB.SQLString(usuarioDestino[0]["nocomuobs"])}, {DB.SQLString(usuarioDestino[0]["codpost"])}, {DB.SQLString(usuarioDestino[0]["direccion"])}, {DB.SQLString(usuarioDestino[0]["pais"])}, {DB.SQLString(usuarioDestino[0]["poblacion"])}, {DB.SQLString(usuarioDestino[0]["provincia"])}, {DB.SQLString(usuarioDestino[0]["sincuenta"])}, {DB.SQLString(lcGuid)})");
            }
            else
            {
                // Update path: sets cloudid to 1 and copies every column from the origin,
                // including created. codigo and validcheck are left as they were.
                DB.SQLExec($"UPDATE " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS") + $" SET idusuario = {DB.SQLString(Convert.ToString(usuarioDestino[0]["idusuario"]).Trim())}, cloudid = 1 , " +
                    $"nombre = {DB.SQLString(usuarioDestino[0]["nombre"])}, clave = {DB.SQLString(usuarioDestino[0]["clave"])}, r_pantalla = {DB.SQLString(usuarioDestino[0]["r_pantalla"])}, r_usuario = {DB.SQLString(usuarioDestino[0]["r_usuario"])}, r_expulsar = {DB.SQLString(usuarioDestino[0]["r_expulsar"])}, entrada = {DB.SQLString(usuarioDestino[0]["entrada"])}, mensaje = {DB.SQLString(usuarioDestino[0]["mensaje"])}, nombremail = {DB.SQLString(usuarioDestino[0]["nombremail"])}, mail = {DB.SQLString(usuarioDestino[0]["mail"])}, smtp = {DB.SQLString(usuarioDestino[0]["smtp"])}, autenticado = {DB.SQLString(usuarioDestino[0]["autenticado"])}, usermail = {DB.SQLString(usuarioDestino[0]["usermail"])}, clavemail = {DB.SQLString(usuarioDestino[0]["clavemail"])}, firma = {DB.SQLString(usuarioDestino[0]["firma"])}, topinfo = {DB.SQLString(usuarioDestino[0]["topinfo"])}, leftinfo = {DB.SQLString(usuarioDestino[0]["leftinfo"])}, maxinfo = {DB.SQLString(usuarioDestino[0]["maxinfo"])}, verinfo = {DB.SQLString(usuarioDestino[0]["verinfo"])}, pag = {DB.SQLString(usuarioDestino[0]["pag"])}, propied = {DB.SQLString(usuarioDestino[0]["propied"])}, favoritos = {DB.SQLString(usuarioDestino[0]["favoritos"])}, pregunta = {DB.SQLString(usuarioDestino[0]["pregunta"])}, respuesta = {DB.SQLString(usuarioDestino[0]["respuesta"])}, ok = {DB.SQLString(usuarioDestino[0]["ok"])}, cifradossl = {DB.SQLString(usuarioDestino[0]["cifradossl"])}, smtpport = {DB.SQLString(usuarioDestino[0]["smtpport"])}, ultopcion = {DB.SQLString(usuarioDestino[0]["ultopcion"])}, fec_valida = {DB.SQLString(usuarioDestino[0]["fec_valida"])}, dominio = {DB.SQLString(usuarioDestino[0]["dominio"])}, usr_real = {DB.SQLString(usuarioDestino[0]["usr_real"])}, pep = {DB.SQLString(usuarioDestino[0]["pep"])}, ult_fecha = {DB.SQLString(usuarioDestino[0]["ult_fecha"])}, terminal = {DB.SQLString(usuarioDestino[0]["terminal"])}, dashboard = {DB.SQLString(usuarioDestino[0]["dashboard"])}, clientid = {DB.SQLString(usuarioDestino[0]["clientid"])}, refreshtoken = {DB.SQLString(usuarioDestino[0]["refreshtoken"])}, resourceids = {DB.SQLString(usuarioDestino[0]["resourceids"])}, usercalendars = {DB.SQLString(usuarioDestino[0]["usercalendars"])}, foto = {DB.SQLString(usuarioDestino[0]["foto"])}, guid_id = {DB.SQLString(usuarioDestino[0]["guid_id"])}, created = {DB.SQLString(usuarioDestino[0]["created"])}, modified = {DB.SQLString(usuarioDestino[0]["modified"])}, visible = {DB.SQLString(usuarioDestino[0]["visible"])}, novicap = {DB.SQLString(usuarioDestino[0]["novicap"])}, nombreper = {DB.SQLString(usuarioDestino[0]["nombreper"])}, apellidos = {DB.SQLString(usuarioDestino[0]["apellidos"])}, telefono = {DB.SQLString(usuarioDestino[0]["telefono"])}, fechapwd = {DB.SQLString(usuarioDestino[0]["fechapwd"])}, validezpwd = {DB.SQLString(usuarioDestino[0]["validezpwd"])}, oldpwds = {DB.SQLString(usuarioDestino[0]["oldpwds"])}, confnot = {DB.SQLString(usuarioDestino[0]["confnot"])}, eticomu = {DB.SQLString(usuarioDestino[0]["eticomu"])}, fbloqnocar = {DB.SQLString(usuarioDestino[0]["fbloqnocar"])}, fbloqnoema = {DB.SQLString(usuarioDestino[0]["fbloqnoema"])}, nocomucar = {DB.SQLString(usuarioDestino[0]["nocomucar"])}, nocomuema = {DB.SQLString(usuarioDestino[0]["nocomuema"])}, nocomuobs = {DB.SQLString(usuarioDestino[0]["nocomuobs"])}, codpost = {DB.SQLString(usuarioDestino[0]["codpost"])}, direccion = {DB.SQLString(usuarioDestino[0]["direccion"])}, pais = {DB.SQLString(usuarioDestino[0]["pais"])}, poblacion = {DB.SQLString(usuarioDestino[0]["poblacion"])}, provincia = {DB.SQLString(usuarioDestino[0]["provincia"])}, sincuenta = {DB.SQLString(usuarioDestino[0]["sincuenta"])} " +
                    $" WHERE codigo = {DB.SQLString(tcUsuario)}");
            }

            LogProceso($"Insertar/updatar registros en USUARIOS para el usuario {tcUsuario} del grupo: " + lcGrupo, "log_autounificacion_usuario");
            // Tells ReunificacionAutomatica that a row was written, so the orphan purge must run.
            _unificacionAutomaticaEjecutada = true;
        }


        /// <summary>
        /// Undoes the link for this user. In every existing group database, the user's row gets
        /// idusuario emptied and cloudid and sincuenta set to 0. It then deletes the UNIUSERS row
        /// for the user's in-memory _IdUsuario under this IDSAGE50, and every ACCESOGRUP row for
        /// the user code under this IDSAGE50. Finally it purges any other orphaned UNIUSERS rows.
        /// </summary>
        public void DesunificarUsuario()
        {
            var lcCodigoGrupo = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            DataTable ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcCodigoGrupo);

            foreach (DataRow lrAsoc in ldtGrupos.Rows)
            {
                if (DB._SQLExisteBBDD("COMU" + lrAsoc.Field<string>("codigo").TrimEnd()))
                {
                    DB.SQLExec($"UPDATE [COMU{lrAsoc.Field<string>("codigo").TrimEnd()}].dbo.[usuarios] "+
                               $"SET IDUSUARIO = '', CLOUDID = 0, SINCUENTA = 0 "+ 
                               $" WHERE codigo = {DB.SQLString(_oUsuario._Codigo)}");
                    LogProceso("Updatar registros con IDUSUARIO vacío en usuarios del grupo: " + lrAsoc.Field<string>("codigo").TrimEnd());
                }
            }

            // Uses the _IdUsuario held in memory, so the delete still targets the id the user had
            // before the updates above cleared it in the databases.
            DB.SQLExec($"DELETE FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} " +
                   $"WHERE IDUSUARIO = {DB.SQLString(_oUsuario._IdUsuario)} " +
                   $"AND IDSAGE50 = {DB.SQLString(_idSage50)}");

            LogProceso("Eliminar registros de UNIUSERS para el IDUSUARIO : " + _oUsuario._IdUsuario);

            DB.SQLExec($"DELETE FROM {DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP")} " +
                   $"WHERE IDSAGE50 = {DB.SQLString(_idSage50)} " +
                   $"AND USUARIO = {DB.SQLString(_oUsuario._Codigo)}");

            LogProceso("Eliminar registros de ACCESOGRUP para el USUARIO : " + _oUsuario._Codigo);

            // Runs after the clearing, so any other UNIUSERS idusuario left without a user row in
            // any group is removed as well.
            ComprobarRegistrosUniusersHuerfanos(ldtGrupos);
        }
        /// <summary>
        /// Returns true only when the user has a non-blank _IdUsuario and UNIUSERS has no row for
        /// it. A blank _IdUsuario returns false. The lookup is not filtered by IDSAGE50, so a row
        /// under any IDSAGE50 counts as existing.
        /// </summary>
        private bool NoExisteRegistroUniusers()
        {
            if (!String.IsNullOrWhiteSpace(_oUsuario._IdUsuario))
            {
                var query = $"SELECT idusuario FROM {DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS")} " +
                              $"WHERE idusuario = {DB.SQLString(_oUsuario._IdUsuario)}";

                DataTable ldt = new DataTable();
                DB.SQLExec(query, ref ldt);
                if (ldt == null || ldt.Rows.Count == 0) 
                {
                    // The table is disposed on both branches before the method returns.
                    FUNCTIONS._DisposeDatatable(ldt);
                    return true;
                }
                else
                {
                    FUNCTIONS._DisposeDatatable(ldt);
                }
            }

            return false;
        }
        /// <summary>
        /// Returns true when the user's idusuario values look broken in either of two ways. First,
        /// among the user's own rows, a non-blank value is not a GUID or differs from the previous
        /// row's value. Second, another user code carries the same idusuario. A blank _IdUsuario
        /// returns false without querying.
        /// </summary>
        private bool GuidNoValidoEnGrupos()
        {
            if (!String.IsNullOrWhiteSpace(_oUsuario._IdUsuario))
            {
                var lcCodigoGrupo = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

                string lcCmd = string.Empty;
                string lcComa = string.Empty;
                var ldtGrupos = GrupoempTools.ObtenerTodosLosGrupos(lcCodigoGrupo);
                DataTable ldtUsuarios = new DataTable();

                foreach (DataRow lrAsoc in ldtGrupos.Rows)
                {
                    if (DB._SQLExisteBBDD("COMU" + lrAsoc.Field<string>("codigo").TrimEnd()))
                    {
                        // Unlike the other unions, this one has no WHERE clause: it returns every
                        // user of every group, because the second check needs rows for the other
                        // codes too.
                        lcCmd += lcComa + $" SELECT " + DB.SQLString(lrAsoc["codigo"].ToString().TrimEnd()) + " AS grupo, " +
                                         $" u.codigo, " +
                                         $" u.idusuario " +
                                         $" FROM [COMU{lrAsoc.Field<string>("codigo").TrimEnd()}].dbo.[usuarios]  AS u ";

                        lcComa = " UNION ALL ";

                    }
                }
               
                DB.SQLExec(lcCmd, ref ldtUsuarios);

                if (ldtUsuarios != null && ldtUsuarios.Rows.Count > 0)
                {
                    DataTable ldtFilterUsers = new DataTable();

                    DataView dvUsuarios = ldtUsuarios.DefaultView;
                    // Keeps only the rows for this user's trimmed code, in the order the union
                    // returned them.
                    dvUsuarios.RowFilter = $"codigo = '{_oUsuario._Codigo.Trim()}'";
                    ldtFilterUsers = dvUsuarios.ToTable();

                    string lcGuidGrupoPrincipal = "";
                    int i = 0;
                    foreach (DataRow lRow in ldtFilterUsers.Rows)
                    {
                        if (i == 0)   //guardamos el grupo principal
                        {
                            lcGuidGrupoPrincipal = Convert.ToString(lRow["idusuario"]).Trim();
                        }

                        // A blank idusuario never triggers true. A non-blank value triggers true
                        // if it does not parse as a GUID, or if it differs from a non-blank value
                        // held from the previous row. Example: two groups holding two different
                        // valid GUIDs return true at the second row.
                        if ((!String.IsNullOrWhiteSpace(Convert.ToString(lRow["idusuario"]).Trim()) &&
                             !Guid.TryParse(Convert.ToString(lRow["idusuario"]).Trim(), out _)
                           ) || (!String.IsNullOrWhiteSpace(Convert.ToString(lRow["idusuario"]).Trim()) 
                                && !String.IsNullOrWhiteSpace(lcGuidGrupoPrincipal)
                                && lcGuidGrupoPrincipal != Convert.ToString(lRow["idusuario"]).Trim())
                            )
                        {
                            return true;
                        }

                        // The comparison value is replaced with the current row's value, so each
                        // row is checked against the row just before it. A blank row therefore
                        // clears it, and the next row is not compared.
                        lcGuidGrupoPrincipal = Convert.ToString(lRow["idusuario"]).Trim();

                        i++;
                    }


                    // DefaultView is the same view object filtered above, so this assignment
                    // replaces the earlier filter.
                    DataView dvUsuariosAsoc = ldtUsuarios.DefaultView;
                    dvUsuariosAsoc.RowFilter = $"codigo <> '{_oUsuario._Codigo.Trim()}' and idusuario <> ''";

                    DataTable ldtAsoc = dvUsuariosAsoc.ToTable();

                    // Any other user code holding this user's idusuario means one idusuario is
                    // bound to two users, which counts as invalid.
                    foreach (var lRow in ldtAsoc.Rows)
                    {
                        if (Convert.ToString(((DataRow)lRow)["idusuario"]).Trim() == _oUsuario._IdUsuario.Trim()) 
                        {
                            return true;
                        }
                    }
                }

            }

            return false;
        }

        #region Log
        /// <summary>
        /// The path is computed only on the first call, so ficheroLog matters only then. Later
        /// calls passing another name still write to that first file.
        /// </summary>
        private void LogProceso(string mensaje, string ficheroLog = "")
        {
            if (String.IsNullOrEmpty(LogFile))
            {
                LogFile = FicheroDeLog_ObtenerRuta(ficheroLog);
            }
            SaveLogToFile(LogFile, mensaje);
        }
        /// <summary>
        /// Builds &lt;wc_iniservidor&gt;/LOGS/&lt;name&gt;_&lt;user code&gt;_&lt;yyyyMMdd&gt;.txt,
        /// where name defaults to log_desunificacion_usuario. Example: ficheroLog
        /// log_autounificacion_usuario for user code U1 gives log_autounificacion_usuario_U1_
        /// followed by today's date and .txt. Because of the cache in LogProceso, the date is the
        /// one from the first call.
        /// </summary>
        private string FicheroDeLog_ObtenerRuta(string ficheroLog = "")
        {
            string lcRutaLogs = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string fichero;
            if (String.IsNullOrWhiteSpace(ficheroLog))
            {
                fichero = "log_desunificacion_usuario_" + _oUsuario._Codigo + "_";
            }
            else
            {
                fichero = ficheroLog + "_" + _oUsuario._Codigo + "_";
            }

            fichero += string.Format("{0:yyyyMMdd}.txt", DateTime.Today);
            return Path.Combine(lcRutaLogs, "LOGS", fichero);
        }

        /// <summary>
        /// Splits the message on Environment.NewLine and appends each non-blank line to the file in
        /// ISO-8859-1, reopening the file for every line. Any exception, such as a missing LOGS
        /// folder, goes to DB.Registrar_Error and is swallowed, so logging never interrupts the
        /// repair or the unlink.
        /// </summary>
        private void SaveLogToFile(string fichero, string mensaje)
        {
            try
            {
                string[] lineas = mensaje.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                foreach (string linea in lineas)
                {
                    if (!String.IsNullOrWhiteSpace(linea))
                    {
                        using (StreamWriter w = new StreamWriter(File.Open(fichero, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
                        {
                            w.WriteLine("{0}", linea);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        #endregion
    }
}
