/*
 * Reconciles users' cloud-identity links after a backup is restored into a destination group. It
 * compares three sources: a snapshot of the current links and users taken by
 * _ObtenerDatosUnificacionUsuariosActual, the users now in the destination group's USUARIOS table,
 * and the uniusers.json and accesogrup.json tables read from the restore folder. With a single
 * group, RestaurarProcesosUnificacionUsuarios wipes the UNIUSERS and ACCESOGRUP rows of this
 * idSage50 and relinks each destination user from the JSON. With several groups it matches users
 * by code against the snapshot and against other groups' users, then copies user rows, clears
 * links or writes SEL_GRUPO access rows. The snapshot call must run first, and
 * _RutaOrigenTempRestauracion must be set before the restore call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.db;
using Newtonsoft.Json;
using System.IO;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Fields keep their values between calls, so a second run on the same instance reuses the
    /// cached other-group users and any JSON table that was already loaded.
    /// </summary>
    public class CopiaSeguridadCloudId
    {        
        /// <summary>
        /// Set by RestaurarProcesosUnificacionUsuarios and null until then. Every query against
        /// "COMU" plus this value targets the destination group, and ObtenerUsuariosOtrosGrupos
        /// leaves this group out.
        /// </summary>
        private string _GrupoDestino;
        /// <summary>
        /// Evaluated once, when the instance is built, from the GRUPOSEMP row of the current group
        /// rather than the destination. Every UNIUSERS, ACCESOGRUP and GRUPOSEMP filter in this
        /// class uses it.
        /// </summary>
        private readonly string idSage50 = DB.SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString().Trim();

        /// <summary>
        /// Set by _ObtenerDatosUnificacionUsuariosActual; while it is false,
        /// RestaurarProcesosUnificacionUsuarios takes the single-group path.
        /// </summary>
        private bool multiplesGrupos = false;                
        /// <summary>
        /// Snapshot filled by _ObtenerDatosUnificacionUsuariosActual. Its first column is
        /// idusuario_uniuser, followed by every USUARIOS column.
        /// </summary>
        private DataTable _dtUsuarios = new DataTable();
        /// <summary>
        /// Rows of uniusers.json. The field stays null when the folder or file is missing or
        /// reading fails, and UsuarioNOExisteDestino treats null as no match.
        /// </summary>
        private DataTable _dtUniusers;
        /// <summary>
        /// Rows of accesogrup.json, matched on the usuario column to recover a user's access level
        /// from the backup.
        /// </summary>
        private DataTable _dtAccesoGrup;
        /// <summary>
        /// Lazily built cache with columns grupo, usuario and idusuario, holding one row per user
        /// of every other group of this idSage50; null means it has not been built yet.
        /// </summary>
        private DataTable _dtOtrosGruposUsers;

        /// <summary>
        /// Folder the backup was unpacked into; DeserializarJSONs looks for a CLOUDID subfolder
        /// under it. With the default empty string the path becomes "\CLOUDID", which resolves
        /// against the root of the current drive.
        /// </summary>
        internal string _RutaOrigenTempRestauracion = "";

        public CopiaSeguridadCloudId()
        {
        }

        /// <summary>
        /// Captures the link state and decides whether the destination belongs to a family of
        /// several groups. It must run before RestaurarProcesosUnificacionUsuarios, which reads
        /// both _dtUsuarios and multiplesGrupos.
        /// </summary>
        internal void _ObtenerDatosUnificacionUsuariosActual(string tcGrupoDestino)
        {
            // The first part lists every UNIUSERS entry of this idSage50 together with its user
            // row. The LEFT JOIN leaves codigo and the other user columns null when no USUARIOS
            // row carries that idusuario, and later passes look for exactly these codigo-less
            // rows. UNION ALL takes its column names from the first SELECT, so the second part's
            // '' fills idusuario_uniuser. That part adds the users that have no link, meaning
            // idusuario '' and cloudid 0.
            DB.SQLExec("SELECT uni.idusuario AS idusuario_uniuser, usu.* FROM "
                + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " AS uni LEFT JOIN "
                + DB.SQLDatabase("COMUNES", "USUARIOS") + " AS usu on uni.idusuario = usu.idusuario WHERE uni.idsage50 = "
                + DB.SQLString(this.idSage50, 0, ' ', false)
                + " UNION ALL SELECT '' AS idusuario, usu.* FROM " + DB.SQLDatabase("COMUNES", "USUARIOS")
                + " AS usu WHERE idusuario = '' and cloudid = 0", ref _dtUsuarios);

            // The count is taken over the groups of the code returned by _Obtener_CodGrupoPripal
            // for the destination, not over the destination code alone.
            DataTable ldtGruposEmp = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(tcGrupoDestino));

            // More than one row means several groups. A null result or a single row selects the
            // single-group path.
            if (ldtGruposEmp != null && ldtGruposEmp.Rows.Count > 1)
            {
                this.multiplesGrupos = true;
            }
            else
            {
                this.multiplesGrupos = false;
            }
        }

        /// <summary>
        /// Entry point of the reconciliation; it stores the destination, loads the JSON tables,
        /// then branches on multiplesGrupos.
        /// </summary>
        internal void RestaurarProcesosUnificacionUsuarios(string tcGrupoDestino)
        {
            // Set first because every helper builds its queries from this value.
            this._GrupoDestino = tcGrupoDestino;            
            // The JSON tables are read before any branch runs. If reading fails they stay null: a
            // null _dtUniusers counts as a backup without links, while the paths that query
            // _dtAccesoGrup with LINQ would then throw.
            DeserializarJSONs();

            if (multiplesGrupos)
            {
                // Counts only snapshot rows whose USUARIOS idusuario is non-blank; codigo-less
                // rows hold null there and do not count. With no such row, nothing in the snapshot
                // was linked, so every destination user is unlinked.
                if (_dtUsuarios.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("idusuario"))).Count() > 0)
                {
                    this.ProcesosRevisionUsuarios();
                }
                else
                {
                    this.NingunUsuarioUnificadoDestino();
                }
            } else
            {
                // The single-group path ignores the snapshot entirely.
                this.ProcesoRevisionUsuarioUnicoGrupo();
            }
        }

        /// <summary>
        /// Unlinks every user in the destination group: with no WHERE clause, all rows get
        /// idusuario '' and cloudid 0.
        /// </summary>
        private void NingunUsuarioUnificadoDestino()
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS") + " SET idusuario = " + DB.SQLString("", 0, ' ', false) + ", cloudid = 0 ");
        }

        /// <summary>
        /// Runs three passes. First, each destination user is classified: known in the snapshot by
        /// code, known by code in another group only, or unknown. Second, snapshot users that are
        /// linked but absent from the destination are recreated there. Third, snapshot UNIUSERS
        /// entries without a user row are matched by idusuario against other groups. If that user's
        /// code is missing from the destination, it is copied in with access level 0.
        /// </summary>
        private void ProcesosRevisionUsuarios()
        {
            DataTable ldt_Usuarios = new DataTable();            
            // Only these four columns are needed for classifying; the full row is re-read wherever
            // a user is copied.
            DB.SQLExec("SELECT codigo, nombre, idusuario, cloudid FROM " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS"), ref ldt_Usuarios);

            if (ldt_Usuarios != null && ldt_Usuarios.Rows.Count > 0)
            {
                foreach (DataRow ldr in ldt_Usuarios.Rows)
                {
                    // The code comparison trims both sides, and snapshot rows with a null codigo
                    // are skipped before Field<string> is called, so Trim never meets null. For
                    // example, "ANA " in the snapshot matches "ANA" in the destination.
                    if (_dtUsuarios.AsEnumerable().Where(r => r.Field<object>("codigo") != null && r.Field<object>("codigo") != DBNull.Value && r.Field<string>("codigo").Trim() == Convert.ToString(ldr["codigo"]).Trim()).Count() > 0)
                    {
                        this.UsuarioExisteDestino(ldr);
                    }
                    else if (ComprobarUsuarioExisteOtrosGrupos(ldr))
                    {
                        // The code exists only in another group of the same idSage50.
                        this.UsuarioExisteOtrosGrupos(ldr);
                    }
                    else
                    {
                        // The code is unknown both to the snapshot and to the other groups, so it
                        // can only be relinked from the backup's uniusers.json.
                        this.UsuarioNOExisteDestino(ldr);
                    }
                }
            }

            // Procesar usuarios que vienen del origen y no estan donde estaban.
            foreach (DataRow item in _dtUsuarios.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("idusuario"))).ToList())
            {
                // DataTable.Select expression: single quotes in the code are doubled so that a
                // code like O'NEIL stays a valid literal. A row found here is linked in the
                // snapshot but has no user in the destination.
                if (ldt_Usuarios.Select("codigo = '" + Convert.ToString(item["codigo"]).Replace("'", "''") + "'").Length == 0)
                {
                    UsuarioExisteDestinoNOOrigen(item);
                }
            }

            // Comprobar los cloudid de _dtUsuarios que no tengan CODIGO --> Hacer despues proceso de otros grupos
            foreach (DataRow rdr in _dtUsuarios.AsEnumerable().Where(r => r.Field<object>("codigo") == null || r.Field<object>("codigo") == DBNull.Value).ToList())
            {
                List<DataRow> lDrUsuario;
                // The empty code argument makes ComprobarOtrosGruposIdUsuario match on idusuario
                // alone; lDrUsuario receives the other group's full user row.
                if (ComprobarOtrosGruposIdUsuario("", Convert.ToString(rdr["idusuario_uniuser"]).Trim(), out lDrUsuario))
                {
                    DataTable ldt_UsuariosCheck = new DataTable();
                    // Re-queried instead of using ldt_Usuarios, because the second pass may have
                    // inserted users since that table was read.
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS") + " WHERE codigo = " + DB.SQLString(Convert.ToString(lDrUsuario[0]["codigo"]).Trim(), 0, ' ', false), ref ldt_UsuariosCheck);

                    if (ldt_UsuariosCheck != null && ldt_UsuariosCheck.Rows.Count == 0)
                    {
                        // Passing tbUnificadoCopia false with level 0 makes UnificarUsuario write
                        // a SEL_GRUPO row with nivel 0 instead of the default 2.
                        UnificarUsuario(Convert.ToString(lDrUsuario[0]["codigo"]).Trim(), lDrUsuario, false, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Handles a destination user whose code is in the snapshot, and only the first matching
        /// snapshot row decides. A blank idusuario there clears the destination link. Otherwise the
        /// snapshot row is copied over the destination user. tbUnificadoCopia is true when the
        /// destination row already carried an idusuario, which makes UnificarUsuario take the
        /// access level from accesogrup.json.
        /// </summary>
        private void UsuarioExisteDestino(DataRow ldr)
        {
            // Uses the same filter as the caller, so the list holds at least one row.
            List<DataRow> lDrUsuarios = _dtUsuarios.AsEnumerable().Where(r => r.Field<object>("codigo") != null && r.Field<object>("codigo") != DBNull.Value && r.Field<string>("codigo").Trim() == Convert.ToString(ldr["codigo"]).Trim()).ToList();

            if (string.IsNullOrWhiteSpace(Convert.ToString(lDrUsuarios[0]["idusuario"])))
            {
                LimpiarDatosUnificacionUsuario(Convert.ToString(ldr["codigo"]).Trim()); 
            } else if (!string.IsNullOrWhiteSpace(Convert.ToString(lDrUsuarios[0]["idusuario"])))
            {
                // lDrUsuarios may hold several rows with the same code; GuardarDatosUsuarioDestino
                // reads only the first.
                UnificarUsuario(Convert.ToString(ldr["codigo"]).Trim(), lDrUsuarios, !string.IsNullOrWhiteSpace(Convert.ToString(ldr["idusuario"])));
            }
        }

        /// <summary>
        /// Copies the matching user from another group into the destination, or clears the
        /// destination user's link when no match is found. A match needs both the code and an
        /// idusuario that appears on a codigo-less snapshot row. A code that exists elsewhere with
        /// an unrelated id therefore falls to the clearing branch.
        /// </summary>
        private void UsuarioExisteOtrosGrupos(DataRow ldr)
        {
            List<DataRow> lDrUsuario;
            if (this.ComprobarOtrosGruposIdUsuario(Convert.ToString(ldr["codigo"]).Trim(), "", out lDrUsuario))
            {
                UnificarUsuario(Convert.ToString(ldr["codigo"]).Trim(), lDrUsuario, !string.IsNullOrWhiteSpace(Convert.ToString(ldr["idusuario"])));
            }
            else
            {
                LimpiarDatosUnificacionUsuario(Convert.ToString(ldr["codigo"]).Trim());
            }
        }

        /// <summary>
        /// Unlinks one destination user by code; every other column is left as it is.
        /// </summary>
        private void LimpiarDatosUnificacionUsuario(string tcUsuario)
        {
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS") + " SET idusuario = " + DB.SQLString("", 0, ' ', false) + ", cloudid = 0 WHERE codigo = " + DB.SQLString(tcUsuario, 0, ' ', false));
        }

        /// <summary>
        /// Copies usuarioDestino[0] into the destination under code tcUsuario, then replaces all of
        /// its ACCESOGRUP rows for this idSage50 and group with one SEL_GRUPO row. nivelAccesogrup
        /// 10 is the default and means no level was passed. Example: tbUnificadoCopia true with
        /// nivel 5 in accesogrup.json gives level 5. tbUnificadoCopia false with the default gives
        /// 2. Any explicit value other than 10 is written as it is.
        /// </summary>
        private void UnificarUsuario(string tcUsuario, List<DataRow> usuarioDestino, bool tbUnificadoCopia, int nivelAccesogrup = 10)
        {
            GuardarDatosUsuarioDestino(tcUsuario, usuarioDestino);

            // Deletes this user's rows for every module in the destination group, not only
            // SEL_GRUPO.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false) + " AND grupo = " + DB.SQLString(this._GrupoDestino, 0, ' ', false) + " AND usuario = " + DB.SQLString(tcUsuario, 0, ' ', false));

            string lcNivel;

            if (tbUnificadoCopia)
            {
                // Takes the user's rows in accesogrup.json without filtering on grupo or modulo.
                // tcUsuario arrives already trimmed, matching the trimmed JSON value.
                List<DataRow> ldt_AccesoGrup = _dtAccesoGrup.AsEnumerable().Where(r => r.Field<string>("usuario").Trim() == tcUsuario).ToList();

                // When the backup holds no access row for this user, the delete above stands and
                // no row is inserted.
                if (ldt_AccesoGrup != null && ldt_AccesoGrup.Count() > 0)
                {
                    if (nivelAccesogrup == 10)
                    {
                        // Round-tripping through Int32 writes the level as a plain integer literal
                        // in the SQL text.
                        lcNivel = Convert.ToString(Convert.ToInt32(ldt_AccesoGrup[0]["nivel"]));
                    }
                    else
                    {
                        lcNivel = Convert.ToString(nivelAccesogrup);
                    }

                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") + " (idsage50, grupo, modulo, usuario, nivel) VALUES ("
                        + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                        + DB.SQLString(this._GrupoDestino, 0, ' ', false) + ", "
                        + DB.SQLString("SEL_GRUPO", 0, ' ', false) + ", "
                        + DB.SQLString(tcUsuario, 0, ' ', false) + ", "
                        + lcNivel + ")");

                }
            }
            else
            {

                if (nivelAccesogrup == 10)
                {
                    // Default level when the backup's access row is not used.
                    lcNivel = "2";
                }
                else
                {
                    lcNivel = Convert.ToString(nivelAccesogrup);
                }

                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " (idsage50, grupo, modulo, usuario, nivel)  VALUES("
                    + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                    + DB.SQLString(this._GrupoDestino, 0, ' ', false) + ", "
                    + DB.SQLString("SEL_GRUPO", 0, ' ', false) + ", "
                    + DB.SQLString(tcUsuario, 0, ' ', false) + ", "
                    + lcNivel + ")");
            }
        }

        /// <summary>
        /// Writes the source user row into the USUARIOS table of tcGrupo, or of the destination
        /// when tcGrupo is blank. It inserts when the code is missing and otherwise overwrites
        /// every copied column. The row is stored under tcUsuario with the source's trimmed
        /// idusuario and cloudid forced to 1. Only usuarioDestino[0] is read, and it must carry
        /// every listed column, as a SELECT * from USUARIOS does.
        /// </summary>
        private void GuardarDatosUsuarioDestino(string tcUsuario, List<DataRow> usuarioDestino, string tcGrupo = "")
        {
            string lcGrupo;

            if (!string.IsNullOrWhiteSpace(tcGrupo))
            {
                lcGrupo = tcGrupo;
            }
            else
            {
                lcGrupo = this._GrupoDestino;
            }

            DataTable ldt_Usuarios = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS") + " WHERE codigo = " + DB.SQLString(tcUsuario, 0, ' ', false), ref ldt_Usuarios);

            // A null result is treated like a missing row, so the user is inserted.
            if (ldt_Usuarios == null || ldt_Usuarios.Rows.Count == 0)
            {
                // Optional columns are appended to both the column list and the values list under
                // the same SQLExisteCampo checks, in the same order, so the two lists line up. The
                // checks look at the COMUNES USUARIOS table, not the target group's table, and
                // each column is checked twice per statement.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS")
                    + "(codigo, idusuario, cloudid, nombre, clave, r_pantalla, r_usuario, r_expulsar, entrada, mensaje, nombremail, mail, smtp, autenticado, usermail, clavemail, firma, topinfo, leftinfo, maxinfo, verinfo, pag, propied, favoritos, pregunta, respuesta, ok, cifradossl, smtpport, ultopcion, fec_valida, dominio, usr_real, pep, ult_fecha, terminal, dashboard, clientid, refreshtoken, resourceids, usercalendars, foto, guid_id, created, modified"
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VISIBLE") ? ", visible" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOVICAP") ? ", novicap" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOMBREPER") ? ", nombreper" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "APELLIDOS") ? ", apellidos" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "TELEFONO") ? ", telefono" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FECHAPWD") ? ", fechapwd" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VALIDEZPWD") ? ", validezpwd" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "OLDPWDS") ? ", oldpwds" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CONFNOT") ? ", confnot" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "ETICOMU") ? ", eticomu" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOCAR") ? ", fbloqnocar" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOEMA") ? ", fbloqnoema" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUCAR") ? ", nocomucar" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUEMA") ? ", nocomuema" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUOBS") ? ", nocomuobs" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CODPOST") ? ", codpost" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "DIRECCION") ? ", direccion" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PAIS") ? ", pais" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "POBLACION") ? ", poblacion" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PROVINCIA") ? ", provincia" : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "SINCUENTA") ? ", sincuenta" : "")
                    + ") VALUES ("
                    + DB.SQLString(tcUsuario, 0, ' ', false) + ", "
                    + DB.SQLString(Convert.ToString(usuarioDestino[0]["idusuario"]).Trim(), 0, ' ', false) + ", 1, "
                    + DB.SQLString(usuarioDestino[0]["nombre"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["clave"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["r_pantalla"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["r_usuario"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["r_expulsar"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["entrada"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["mensaje"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["nombremail"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["mail"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["smtp"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["autenticado"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["usermail"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["clavemail"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["firma"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["topinfo"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["leftinfo"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["maxinfo"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["verinfo"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["pag"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["propied"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["favoritos"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["pregunta"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["respuesta"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["ok"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["cifradossl"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["smtpport"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["ultopcion"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["fec_valida"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["dominio"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["usr_real"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["pep"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["ult_fecha"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["terminal"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["dashboard"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["clientid"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["refreshtoken"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["resourceids"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["usercalendars"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["foto"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["guid_id"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["created"], 0, ' ', false) + ", "
                    + DB.SQLString(usuarioDestino[0]["modified"], 0, ' ', false)
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VISIBLE") ? ", " + DB.SQLString(usuarioDestino[0]["visible"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOVICAP") ? ", " + DB.SQLString(usuarioDestino[0]["novicap"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOMBREPER") ? ", " + DB.SQLString(usuarioDestino[0]["nombreper"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "APELLIDOS") ? ", " + DB.SQLString(usuarioDestino[0]["apellidos"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "TELEFONO") ? ", " + DB.SQLString(usuarioDestino[0]["telefono"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FECHAPWD") ? ", " + DB.SQLString(usuarioDestino[0]["fechapwd"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VALIDEZPWD") ? ", " + DB.SQLString(usuarioDestino[0]["validezpwd"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "OLDPWDS") ? ", " + DB.SQLString(usuarioDestino[0]["oldpwds"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CONFNOT") ? ", " + DB.SQLString(usuarioDestino[0]["confnot"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "ETICOMU") ? ", " + DB.SQLString(usuarioDestino[0]["eticomu"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOCAR") ? ", " + DB.SQLString(usuarioDestino[0]["fbloqnocar"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOEMA") ? ", " + DB.SQLString(usuarioDestino[0]["fbloqnoema"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUCAR") ? ", " + DB.SQLString(usuarioDestino[0]["nocomucar"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUEMA") ? ", " + DB.SQLString(usuarioDestino[0]["nocomuema"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUOBS") ? ", " + DB.SQLString(usuarioDestino[0]["nocomuobs"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CODPOST") ? ", " + DB.SQLString(usuarioDestino[0]["codpost"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "DIRECCION") ? ", " + DB.SQLString(usuarioDestino[0]["direccion"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PAIS") ? ", " + DB.SQLString(usuarioDestino[0]["pais"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "POBLACION") ? ", " + DB.SQLString(usuarioDestino[0]["poblacion"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PROVINCIA") ? ", " + DB.SQLString(usuarioDestino[0]["provincia"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "SINCUENTA") ? ", " + DB.SQLString(usuarioDestino[0]["sincuenta"], 0, ' ', false) : "")
                    + ")");
            }
            else
            {
                // Uses the same column set as the insert; codigo is the key of the WHERE clause
                // and is not rewritten.
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS")
                    + " SET idusuario = " + DB.SQLString(Convert.ToString(usuarioDestino[0]["idusuario"]).Trim(), 0, ' ', false) + ", "
                    + "cloudid = 1, "
                    + "nombre = " + DB.SQLString(usuarioDestino[0]["nombre"], 0, ' ', false) + ", "
                    + "clave = " + DB.SQLString(usuarioDestino[0]["clave"], 0, ' ', false) + ", "
                    + "r_pantalla = " + DB.SQLString(usuarioDestino[0]["r_pantalla"], 0, ' ', false) + ", "
                    + "r_usuario = " + DB.SQLString(usuarioDestino[0]["r_usuario"], 0, ' ', false) + ", "
                    + "r_expulsar = " + DB.SQLString(usuarioDestino[0]["r_expulsar"], 0, ' ', false) + ", "
                    + "entrada = " + DB.SQLString(usuarioDestino[0]["entrada"], 0, ' ', false) + ", "
                    + "mensaje = " + DB.SQLString(usuarioDestino[0]["mensaje"], 0, ' ', false) + ", "
                    + "nombremail = " + DB.SQLString(usuarioDestino[0]["nombremail"], 0, ' ', false) + ", "
                    + "mail = " + DB.SQLString(usuarioDestino[0]["mail"], 0, ' ', false) + ", "
                    + "smtp = " + DB.SQLString(usuarioDestino[0]["smtp"], 0, ' ', false) + ", "
                    + "autenticado = " + DB.SQLString(usuarioDestino[0]["autenticado"], 0, ' ', false) + ", "
                    + "usermail = " + DB.SQLString(usuarioDestino[0]["usermail"], 0, ' ', false) + ", "
                    + "clavemail = " + DB.SQLString(usuarioDestino[0]["clavemail"], 0, ' ', false) + ", "
                    + "firma = " + DB.SQLString(usuarioDestino[0]["firma"], 0, ' ', false) + ", "
                    + "topinfo = " + DB.SQLString(usuarioDestino[0]["topinfo"], 0, ' ', false) + ", "
                    + "leftinfo = " + DB.SQLString(usuarioDestino[0]["leftinfo"], 0, ' ', false) + ", "
                    + "maxinfo = " + DB.SQLString(usuarioDestino[0]["maxinfo"], 0, ' ', false) + ", "
                    + "verinfo = " + DB.SQLString(usuarioDestino[0]["verinfo"], 0, ' ', false) + ", "
                    + "pag = " + DB.SQLString(usuarioDestino[0]["pag"], 0, ' ', false) + ", "
                    + "propied = " + DB.SQLString(usuarioDestino[0]["propied"], 0, ' ', false) + ", "
                    + "favoritos = " + DB.SQLString(usuarioDestino[0]["favoritos"], 0, ' ', false) + ", "
                    + "pregunta = " + DB.SQLString(usuarioDestino[0]["pregunta"], 0, ' ', false) + ", "
                    + "respuesta = " + DB.SQLString(usuarioDestino[0]["respuesta"], 0, ' ', false) + ", "
                    + "ok = " + DB.SQLString(usuarioDestino[0]["ok"], 0, ' ', false) + ", "
                    + "cifradossl = " + DB.SQLString(usuarioDestino[0]["cifradossl"], 0, ' ', false) + ", "
                    + "smtpport = " + DB.SQLString(usuarioDestino[0]["smtpport"], 0, ' ', false) + ", "
                    + "ultopcion = " + DB.SQLString(usuarioDestino[0]["ultopcion"], 0, ' ', false) + ", "
                    + "fec_valida = " + DB.SQLString(usuarioDestino[0]["fec_valida"], 0, ' ', false) + ", "
                    + "dominio = " + DB.SQLString(usuarioDestino[0]["dominio"], 0, ' ', false) + ", "
                    + "usr_real = " + DB.SQLString(usuarioDestino[0]["usr_real"], 0, ' ', false) + ", "
                    + "pep = " + DB.SQLString(usuarioDestino[0]["pep"], 0, ' ', false) + ", "
                    + "ult_fecha = " + DB.SQLString(usuarioDestino[0]["ult_fecha"], 0, ' ', false) + ", "
                    + "terminal = " + DB.SQLString(usuarioDestino[0]["terminal"], 0, ' ', false) + ", "
                    + "dashboard = " + DB.SQLString(usuarioDestino[0]["dashboard"], 0, ' ', false) + ", "
                    + "clientid = " + DB.SQLString(usuarioDestino[0]["clientid"], 0, ' ', false) + ", "
                    + "refreshtoken = " + DB.SQLString(usuarioDestino[0]["refreshtoken"], 0, ' ', false) + ", "
                    + "resourceids = " + DB.SQLString(usuarioDestino[0]["resourceids"], 0, ' ', false) + ", "
                    + "usercalendars = " + DB.SQLString(usuarioDestino[0]["usercalendars"], 0, ' ', false) + ", "
                    + "foto = " + DB.SQLString(usuarioDestino[0]["foto"], 0, ' ', false) + ", "
                    + "guid_id = " + DB.SQLString(usuarioDestino[0]["guid_id"], 0, ' ', false) + ", "
                    + "created = " + DB.SQLString(usuarioDestino[0]["created"], 0, ' ', false) + ", "
                    + "modified = " + DB.SQLString(usuarioDestino[0]["modified"], 0, ' ', false)
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VISIBLE") ? ", visible = " + DB.SQLString(usuarioDestino[0]["visible"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOVICAP") ? ", novicap = " + DB.SQLString(usuarioDestino[0]["novicap"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOMBREPER") ? ", nombreper = " + DB.SQLString(usuarioDestino[0]["nombreper"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "APELLIDOS") ? ", apellidos = " + DB.SQLString(usuarioDestino[0]["apellidos"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "TELEFONO") ? ", telefono = " + DB.SQLString(usuarioDestino[0]["telefono"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FECHAPWD") ? ", fechapwd = " + DB.SQLString(usuarioDestino[0]["fechapwd"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "VALIDEZPWD") ? ", validezpwd = " + DB.SQLString(usuarioDestino[0]["validezpwd"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "OLDPWDS") ? ", oldpwds = " + DB.SQLString(usuarioDestino[0]["oldpwds"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CONFNOT") ? ", confnot = " + DB.SQLString(usuarioDestino[0]["confnot"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "ETICOMU") ? ", eticomu = " + DB.SQLString(usuarioDestino[0]["eticomu"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOCAR") ? ", fbloqnocar = " + DB.SQLString(usuarioDestino[0]["fbloqnocar"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "FBLOQNOEMA") ? ", fbloqnoema = " + DB.SQLString(usuarioDestino[0]["fbloqnoema"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUCAR") ? ", nocomucar = " + DB.SQLString(usuarioDestino[0]["nocomucar"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUEMA") ? ", nocomuema = " + DB.SQLString(usuarioDestino[0]["nocomuema"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "NOCOMUOBS") ? ", nocomuobs = " + DB.SQLString(usuarioDestino[0]["nocomuobs"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "CODPOST") ? ", codpost = " + DB.SQLString(usuarioDestino[0]["codpost"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "DIRECCION") ? ", direccion = " + DB.SQLString(usuarioDestino[0]["direccion"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PAIS") ? ", pais = " + DB.SQLString(usuarioDestino[0]["pais"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "POBLACION") ? ", poblacion = " + DB.SQLString(usuarioDestino[0]["poblacion"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "PROVINCIA") ? ", provincia = " + DB.SQLString(usuarioDestino[0]["provincia"], 0, ' ', false) : "")
                    + (DB.SQLExisteCampo("COMUNES", "USUARIOS", "SINCUENTA") ? ", sincuenta = " + DB.SQLString(usuarioDestino[0]["sincuenta"], 0, ' ', false) : "")                    
                    + " WHERE codigo = " + DB.SQLString(tcUsuario, 0, ' ', false));
            }
        }

        /// <summary>
        /// Searches the cached other-group users and returns the matching user's full row from that
        /// user's own group. With a code, a match needs that usuario plus an idusuario equal to the
        /// idusuario_uniuser of some codigo-less snapshot row. With only an id, any other-group
        /// user carrying that idusuario matches. The code wins when both are given. When both are
        /// blank, or no snapshot row lacks a codigo, the result is false with a null list.
        /// </summary>
        private bool ComprobarOtrosGruposIdUsuario(string tcCodigoUsuario, string tcIdUsuario, out List<DataRow> usuarioDestino)
        {           
            DataTable ldt_Usuarios = new DataTable();

            // Builds the cache on first use.
            if (_dtOtrosGruposUsers == null)
            {
                ObtenerUsuariosOtrosGrupos();
            }

            if (_dtOtrosGruposUsers != null)
            {
                // Only the code branch needs this loop, since it compares against each row's
                // idusuario_uniuser; the id branch repeats the same query on every pass.
                foreach (var ldr in _dtUsuarios.AsEnumerable().Where(r => r.Field<object>("codigo") == null || r.Field<object>("codigo") == DBNull.Value).ToList())
                {
                    EnumerableRowCollection<DataRow> isrc = null;

                    if (!string.IsNullOrWhiteSpace(tcCodigoUsuario))
                    {                       
                        // Example: a snapshot row has idusuario_uniuser "X1" and no code, and
                        // group 02 holds user JUAN with idusuario "X1". A call with code JUAN
                        // matches, and JUAN's row is read from COMU02.
                        isrc = _dtOtrosGruposUsers.AsEnumerable().Where(r => r.Field<string>("usuario").Trim() == tcCodigoUsuario && r.Field<string>("idusuario").Trim() == Convert.ToString(ldr["idusuario_uniuser"]).Trim());
                    } else if(!string.IsNullOrWhiteSpace(tcIdUsuario))
                    {
                        isrc = _dtOtrosGruposUsers.AsEnumerable().Where(r => r.Field<string>("idusuario").Trim() == tcIdUsuario);
                    }

                    if (isrc != null && isrc.Count() > 0)
                    {
                        // The first match wins when several groups hold the user.
                        string lcGrupo = Convert.ToString(isrc.First()["grupo"]).Trim();
                        string lcUsuario = Convert.ToString(isrc.First()["usuario"]).Trim();

                        DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS") + " WHERE codigo = " + DB.SQLString(lcUsuario, 0, ' ', false), ref ldt_Usuarios);

                        // If the user no longer exists in that group's table, the next snapshot
                        // row is tried.
                        if (ldt_Usuarios != null && ldt_Usuarios.Rows.Count > 0)
                        {
                            usuarioDestino = new List<DataRow>() { ldt_Usuarios.Rows[0] };
                            return true;
                        }
                    }
                }
            }

            usuarioDestino = null;
            return false;
        }        

        /// <summary>
        /// Loads the two backup tables from the CLOUDID subfolder. A missing folder or file leaves
        /// the corresponding field as it was. Any exception, whether from reading or from JSON
        /// parsing, sets both tables to null and is logged without being rethrown, so the caller
        /// carries on.
        /// </summary>
        private void DeserializarJSONs()
        {
            try
            {
                if (Directory.Exists(this._RutaOrigenTempRestauracion + @"\CLOUDID"))
                {
                    string lcJSON;

                    if (File.Exists(this._RutaOrigenTempRestauracion + @"\CLOUDID\uniusers.json"))
                    {
                        lcJSON = File.ReadAllText(this._RutaOrigenTempRestauracion + @"\CLOUDID\uniusers.json");
                        _dtUniusers = JsonConvert.DeserializeObject<DataTable>(lcJSON);
                    }

                    if (File.Exists(this._RutaOrigenTempRestauracion + @"\CLOUDID\accesogrup.json"))
                    {
                        lcJSON = File.ReadAllText(this._RutaOrigenTempRestauracion + @"\CLOUDID\accesogrup.json");
                        _dtAccesoGrup = JsonConvert.DeserializeObject<DataTable>(lcJSON);
                    }
                }
            } catch(Exception ex)
            {
                this._dtUniusers = null;
                this._dtAccesoGrup = null;
                DB.Registrar_Error(ex);

            }
        }

        /// <summary>
        /// Relinks a destination user from the backup's uniusers.json. A user with a blank
        /// idusuario, or whose idusuario has no row in the JSON, is left untouched. On a match, a
        /// fresh idusuario is created and a UNIUSERS row is written with the backup's idcloudid,
        /// email and rol. The user is updated to the new id with cloudid 1 and gets the backup's
        /// access level for the destination. The user is then spread to the other groups.
        /// </summary>
        private void UsuarioNOExisteDestino(DataRow ldr)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(ldr["idusuario"])))
            {
                return;
            }

            string lcIdUsuario = Convert.ToString(ldr["idusuario"]).Trim();
            string lcCodigoUsuario = Convert.ToString(ldr["codigo"]).Trim();            
            // The new identifier is a Guid in its default 36-character hyphenated form,
            // upper-cased. The backup's idusuario is only used to find the JSON row and is not
            // reused.
            string lcNewIdUsuario = Guid.NewGuid().ToString().ToUpper();
            // A null JSON table gives an empty list, so without uniusers.json no user is relinked.
            List<DataRow> ldt_Uniusers = _dtUniusers == null ? new List<DataRow>() : _dtUniusers.AsEnumerable().Where(r => r.Field<string>("idusuario").Trim() == lcIdUsuario).ToList();

            if (ldt_Uniusers != null && ldt_Uniusers.Count() > 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " (idsage50, idusuario, idcloudid, email, rol) VALUES ("
                    + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                    + DB.SQLString(lcNewIdUsuario, 0, ' ', false) + ", "
                    + DB.SQLString(ldt_Uniusers[0]["idcloudid"], 0, ' ', false) + ", "
                    + DB.SQLString(ldt_Uniusers[0]["email"], 0, ' ', false) + ", "
                    + Convert.ToInt32(ldt_Uniusers[0]["rol"])
                    + ")");

                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS") + " SET idusuario = " + DB.SQLString(lcNewIdUsuario, 0, ' ', false) + ", cloudid = 1 WHERE codigo = " + DB.SQLString(lcCodigoUsuario, 0, ' ', false));

                // Uses the first access row for the code in the backup, regardless of its grupo or
                // modulo; without one, no destination access row is added here.
                List<DataRow> ldt_AccesoGrup = _dtAccesoGrup.AsEnumerable().Where(r => r.Field<string>("usuario").Trim() == lcCodigoUsuario).ToList();

                if (ldt_AccesoGrup != null && ldt_AccesoGrup.Count() > 0)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "ACCESOGRUP") + " (idsage50, grupo, modulo, usuario, nivel) VALUES ("
                    + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                    + DB.SQLString(this._GrupoDestino, 0, ' ', false) + ", "
                    + DB.SQLString("SEL_GRUPO", 0, ' ', false) + ", "
                    + DB.SQLString(lcCodigoUsuario, 0, ' ', false) + ", "
                    + Convert.ToInt32(ldt_AccesoGrup[0]["nivel"])
                    + ")");
                }

                // Runs after the UPDATE, so the row it reads back already carries the new
                // idusuario and cloudid 1.
                InsertarUsuarioOtrosGrupos(lcCodigoUsuario);
            }            
        }

        /// <summary>
        /// For each other group of this idSage50 whose COMU database exists, inserts a SEL_GRUPO
        /// row with level 0 for the destination user. It also copies the user's destination row
        /// into that group, inserting it or overwriting the existing one.
        /// </summary>
        private void InsertarUsuarioOtrosGrupos(string tcUsuario)
        {
            List<DataRow> usuarioDestino = new List<DataRow>() ;
            DataTable ldt_Usuario = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS") + " WHERE codigo = " + DB.SQLString(tcUsuario, 0, ' ', false), ref ldt_Usuario);

            if (ldt_Usuario != null && ldt_Usuario.Rows.Count > 0)
            {                
                usuarioDestino = new List<DataRow>() { ldt_Usuario.Rows[0] };
            }

            DataTable ldt_GruposEmp = new DataTable();
            // Unlike ObtenerUsuariosOtrosGrupos, this query does not exclude the destination; the
            // trimmed code test below does.
            DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false), ref ldt_GruposEmp);

            if (ldt_GruposEmp != null && ldt_GruposEmp.Rows.Count > 0)
            {
                foreach (DataRow rdr in ldt_GruposEmp.Rows)
                {
                    // Groups without a COMU database are skipped.
                    if (DB._SQLExisteBBDD("COMU" + rdr["codigo"]) && Convert.ToString(rdr["codigo"]).Trim() != this._GrupoDestino)
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " (idsage50, grupo, modulo, usuario, nivel) VALUES("
                                + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                                + DB.SQLString(rdr["codigo"], 0, ' ', false) + ", "
                                + DB.SQLString("SEL_GRUPO", 0, ' ', false) + ", "
                                + DB.SQLString(tcUsuario, 0, ' ', false) + ", "
                                + "0" + ")");

                        // The three-argument call targets that group instead of the destination.
                        GuardarDatosUsuarioDestino(tcUsuario, usuarioDestino, Convert.ToString(rdr["codigo"]).Trim());                       
                    }
                }
            }
        }

        /// <summary>
        /// Handles a user linked in the snapshot but missing from the destination. It replaces the
        /// user's destination SEL_GRUPO access with level 0. Then, if the code exists in another
        /// group, it copies that group's user row into the destination. When no other group holds
        /// the code, only the access row is written.
        /// </summary>
        private void UsuarioExisteDestinoNOOrigen(DataRow ldr)
        {
            string lcUsuario = Convert.ToString(ldr["codigo"]).Trim();

            // Only the SEL_GRUPO row is deleted here, unlike UnificarUsuario, which deletes the
            // rows of every module.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP")
                    + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false) + " AND grupo = " + DB.SQLString(this._GrupoDestino, 0, ' ', false) + " AND modulo = " + DB.SQLString("SEL_GRUPO", 0, ' ', false) + " AND usuario = " + DB.SQLString(lcUsuario, 0, ' ', false));

            DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " (idsage50, grupo, modulo, usuario, nivel) VALUES("
                    + DB.SQLString(this.idSage50, 0, ' ', false) + ", "
                    + DB.SQLString(this._GrupoDestino, 0, ' ', false) + ", "
                    + DB.SQLString("SEL_GRUPO", 0, ' ', false) + ", "
                    + DB.SQLString(lcUsuario, 0, ' ', false) + ", "
                    + "0" + ")");

            string lcGrupo = "";

            if (_dtOtrosGruposUsers == null)
            {
                ObtenerUsuariosOtrosGrupos();
            }

            if (_dtOtrosGruposUsers != null)
            {
                // Single quotes are doubled for the Select expression; the first group listing the
                // code is used.
                var isrc = _dtOtrosGruposUsers.Select("usuario = '" + lcUsuario.Replace("'", "''") + "'");

                if (isrc.Length > 0)
                {
                    // Not trimmed here, but the cache already stores trimmed group codes.
                    lcGrupo = Convert.ToString(isrc[0]["grupo"]);
                }
            }

            if (!string.IsNullOrWhiteSpace(lcGrupo))
            {
                List<DataRow> usuarioDestino = new List<DataRow>() { };
                DataTable ldt_GruposEmp = new DataTable();
                // Despite its name, ldt_GruposEmp receives the user's row from the other group.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("COMU" + lcGrupo, "USUARIOS") + " WHERE codigo = " + DB.SQLString(lcUsuario, 0, ' ', false), ref ldt_GruposEmp);

                if (ldt_GruposEmp != null && ldt_GruposEmp.Rows.Count > 0)
                {
                    usuarioDestino = new List<DataRow>() { ldt_GruposEmp.Rows[0] };
                    // With no tcGrupo the row goes to the destination, where the caller found this
                    // code missing, so it is inserted.
                    GuardarDatosUsuarioDestino(lcUsuario, usuarioDestino);
                }
            }
        }

        /// <summary>
        /// Returns true when any other group of this idSage50 has a user with the same trimmed
        /// code, whatever its idusuario.
        /// </summary>
        private bool ComprobarUsuarioExisteOtrosGrupos(DataRow ldr)
        {           
            if (_dtOtrosGruposUsers == null)
            {
                ObtenerUsuariosOtrosGrupos();
            }

            return (_dtOtrosGruposUsers != null && _dtOtrosGruposUsers.AsEnumerable().Where(r => r.Field<string>("usuario").Trim() == Convert.ToString(ldr["codigo"]).Trim()).Count() > 0);
        }

        /// <summary>
        /// Builds the cache from every GRUPOSEMP row of this idSage50, except the destination and
        /// any group without a COMU database. Codes and ids are stored trimmed, and a null
        /// idusuario becomes "" through Convert.ToString. The cache is built once per instance, so
        /// rows that InsertarUsuarioOtrosGrupos later writes into other groups do not appear in it.
        /// </summary>
        private void ObtenerUsuariosOtrosGrupos()
        {
            // Assigned before any query, so callers' null checks pass even when no group
            // qualifies; the table is then simply empty.
            _dtOtrosGruposUsers = new DataTable();
            _dtOtrosGruposUsers.Columns.Add("grupo", typeof(string));
            _dtOtrosGruposUsers.Columns.Add("usuario", typeof(string));
            _dtOtrosGruposUsers.Columns.Add("idusuario", typeof(string));

            DataTable ldt_GruposEmp = new DataTable();
            DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false) + " AND codigo <> " + DB.SQLString(this._GrupoDestino, 0, ' ', false), ref ldt_GruposEmp);

            if (ldt_GruposEmp != null && ldt_GruposEmp.Rows.Count > 0)
            {
                foreach (DataRow rdr in ldt_GruposEmp.Rows)
                {
                    if (DB._SQLExisteBBDD("COMU" + Convert.ToString(rdr["codigo"]).Trim()))
                    {
                        DataTable ldt_Usuarios = new DataTable();
                        DB.SQLExec("SELECT codigo, idusuario FROM " + DB.SQLDatabaseReal("COMU" + Convert.ToString(rdr["codigo"]).Trim(), "USUARIOS"), ref ldt_Usuarios);

                        if (ldt_GruposEmp != null && ldt_Usuarios.Rows.Count > 0)
                        {
                            foreach (DataRow rdr2 in ldt_Usuarios.Rows)
                            {
                                DataRow row = _dtOtrosGruposUsers.NewRow();                                
                                row["grupo"] = Convert.ToString(rdr["codigo"]).Trim();
                                row["usuario"] = Convert.ToString(rdr2["codigo"]).Trim();
                                row["idusuario"] = Convert.ToString(rdr2["idusuario"]).Trim();
                                _dtOtrosGruposUsers.Rows.Add(row);                                
                            }
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds links for a single group. All UNIUSERS and ACCESOGRUP rows of this idSage50 are
        /// deleted, across every group. Each destination user then goes through
        /// UsuarioNOExisteDestino, which recreates the link and access only for users found in
        /// uniusers.json. Users not found there keep their idusuario and cloudid in USUARIOS, but
        /// have no UNIUSERS or ACCESOGRUP row afterwards.
        /// </summary>
        private void ProcesoRevisionUsuarioUnicoGrupo()
        {
            DataTable ldt_Usuarios = new DataTable();
            // The deletes come before the loop so each relinked user starts without earlier rows
            // for this idSage50.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false));
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " WHERE idsage50 = " + DB.SQLString(this.idSage50, 0, ' ', false));
            DB.SQLExec("SELECT codigo, nombre, idusuario, cloudid FROM " + DB.SQLDatabaseReal("COMU" + this._GrupoDestino, "USUARIOS"), ref ldt_Usuarios);

            if (ldt_Usuarios != null && ldt_Usuarios.Rows.Count > 0)
            {                
               foreach (DataRow ldr in ldt_Usuarios.Rows)
               {
                    this.UsuarioNOExisteDestino(ldr);
               }
            }
        }

    }
}
