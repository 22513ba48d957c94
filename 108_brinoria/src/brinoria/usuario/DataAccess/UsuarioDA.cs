/*
 * Reads and updates user data through the shared DB helper. This covers user rows in COMUNES
 * USUARIOS and their email link in ZALLAVIASYS UNIUSERS, plus favourites, special options, menu
 * and screen access, and per-user configuration values. Most methods build a SQL string, run it
 * with DB.SQLExec or DB.SQLExecParams into a fresh DataTable and hand that table back. Methods
 * that take an IAccesoMultigrupo use GetDatosAccesoPorDefecto when given null, which derives the
 * database names from the current DB.DbComunes and GESTION alias; GetDatosAccesoGrupo derives them
 * for another group. Many queries append the condition from getFiltroWhereSolucion, which reads
 * the wn_AsesorContable global and EW_GLOBAL._Solucion at call time. The three access-list queries
 * union stored rows with generated zero-access rows for the remaining visible users, so every
 * visible user appears once per option, menu or screen.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.usuario.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.usuario.DataAccess
{
    /// <summary>
    /// Has no fields, so every call depends only on its arguments and on the shared DB and
    /// EW_GLOBAL state at the moment it runs.
    /// </summary>
    public class UsuarioDA : ewbase.DataAccess.BaseDA, IUsuarioDA, brinoria.interficies.IBaseDA
    {


        /// <summary>
        /// Obtiene el email asociado al id de la cuenta del usuario.
        /// </summary>
        /// <param name="tcIdUsuario">Id del usuario indicado en la cuenta de Sage50</param>
        /// <returns>Email de la cuenta en minúsculas, o cadena vacía si no existe</returns>
        public string ObtenerCuentaSage(string tcIdUsuario)
        {
            DataTable ldTemp = new DataTable();

            // The id goes through DB.SQLString before concatenation, and only the first row
            // returned is read, so extra UNIUSERS rows with the same id are ignored.
            DB.SQLExec(@"SELECT email FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " WHERE idusuario = " + DB.SQLString(tcIdUsuario), ref ldTemp);

            // Lower-casing and trimming gives the same form that GetUsuarioByCuentaSage compares
            // against, where it lower-cases both its input and the column.
            if (ldTemp.Rows.Count > 0)
                return ldTemp.Rows[0]["email"].ToString().ToLower().Trim();
            else
                return "";
        }
        /// <summary>
        /// Obtiene los usuarios administradores de los Servicios Cloud.
        /// </summary>
        public DataTable GetUsuarioAdminCtaServiciosCloud()
        {
            DataTable ldTemp = new DataTable();

            // Obtenemos todos los campos del usuario más el email de su cuenta de Sage (tabla UNIUSERS).
            DB.SQLExec("SELECT u.*, " + DB.SQLNvl("e.email", "SPACE(150)") + " as emailctasage" +
                       " FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " u" +
                       " LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " e ON u.IDUSUARIO = e.IDUSUARIO" +
                       " WHERE u.SXPADMIN = " + DB.SQLTrue(), ref ldTemp);

            // DB.SQLNvl fills emailctasage with SPACE(150) for users with no UNIUSERS row, so
            // callers must trim it before testing for an empty email.
            return ldTemp;
        }

        /// <summary>
        /// Obtiene todos los usuarios que están definidos en los grupos que se le pasa como id
        /// </summary>
        public bool GetUsersGruposEmp(List<string> toGrupos, ref DataTable ldTemp)
        {
            // Returns false when the list is null or empty, when no listed group has a usuarios
            // table, or when the union query fails. ldTemp is replaced by a new table first, so
            // the caller's previous table is dropped even when the result is false.
            bool lbValidTable = false;
            string lcQuery = string.Empty;
            string lcUnion = string.Empty;
            string lcBaseDeDatos = string.Empty;
            ldTemp = new DataTable();

            if (toGrupos != null && toGrupos.Count > 0)
            {

                foreach (string item in toGrupos)
                {
                    // Each group code is trimmed at the end and prefixed with COMU to form a
                    // database name; for example the code '0001  ' gives COMU0001.
                    lcBaseDeDatos = "COMU" + item.TrimEnd();

                    // Groups whose database has no usuarios table are skipped without error, so
                    // the union covers only the groups that have one.
                    if (DB._SQLExisteTablaBBDD(lcBaseDeDatos, "usuarios"))
                    {
                        // The UNION keyword goes only between selects; while lcUnion is still
                        // blank the first select starts the string.
                        lcUnion += (String.IsNullOrWhiteSpace(lcUnion) ? "" : " UNION ");
                        // Each select tags its rows with its database name in the comunes column,
                        // so users from different groups stay apart. The UNION also removes
                        // duplicate comunes and codigo pairs.
                        lcUnion += "Select '" + lcBaseDeDatos + @"' as comunes, codigo as codigo
                                   From " + DB.SQLDatabase(lcBaseDeDatos, "usuarios");
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(lcUnion))
            {

                lbValidTable = DB.SQLExec(lcUnion, ref ldTemp);

                if (lbValidTable == false)
                {
                    // The helper's last error text, DB.Error_Message, is logged, and the method
                    // still returns false.
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
            }
            return lbValidTable;
        }

        public Dictionary<string, object> GetUsuario(string usuarioId)
        {
            // DB.SQLREGValor returns the USUARIOS row in COMUNES whose CODIGO equals usuarioId,
            // keyed by field name.
            return DB.SQLREGValor("USUARIOS", "CODIGO", usuarioId, "COMUNES");
        }

        public DataTable GetOpcEsp(string usuario, string codigo)
        {
            DataTable tbOpcEsp = new DataTable();

            // Joins the user's stored value for one special option with that option's condicion
            // and checksum. The user code is passed to DB.SQLString with 20 as a second argument.
            string lcSQLExec = "SELECT us.valor, us.opcesp, opc.condicion, opc.checksum" +
                               " FROM " + DB.SQLDatabase("COMUNES", "OPCESPUS") + " AS us " +
                               " INNER JOIN " + DB.SQLDatabase("COMUNES", "OPCESP") + " AS opc ON us.opcesp = opc.codigo" +
                               " WHERE us.usuario = " + DB.SQLString(usuario, 20) +
                               " AND us.opcesp = " + DB.SQLString(codigo);

            // A failed query returns null here, unlike most methods in this class, so callers must
            // check for null before reading rows.
            if (!DB.SQLExec(lcSQLExec, ref tbOpcEsp))
            {
                return null;
            }

            return tbOpcEsp;
        }

        public string GetFirmaUsuario(string usuarioId)
        {
            Dictionary<string, object> loRows = GetUsuario(usuarioId);
            // Convert.ToString turns a null or DBNull firma into an empty string before the trim.
            return Convert.ToString(loRows["firma"]).Trim();
        }

        public string GetEmpresaPassword(string password)
        {
            // By the argument order DB.SQLValor follows elsewhere here (table, key column, key
            // value, result column, database), this returns EMPRESA.CODIGO in GESTION for the row
            // whose PASWORD equals the value given.
            return DB.SQLValor("EMPRESA", "PASWORD", password, "CODIGO", "GESTION").ToString();
        }

        public string GetDescripcionPantalla(string pantalla)
        {
            // The screen name is trimmed and upper-cased before the lookup, so 'ventas ' and
            // 'VENTAS' find the same MODULOS row, and the description comes back trimmed.
            return DB.SQLValor("MODULOS", "NOMBRE", pantalla.Trim().ToUpper(), "DESCRIPCIO", "GESTION").ToString().Trim();
        }

        public List<Usuario.Favorito> GetFavoritos(string codigo)
        {
            string lcSQL;
            string lcLeft = string.Empty;
            string lcSelect = string.Empty;
            DataTable tbFavoritos = new DataTable();
            List<Usuario.Favorito> loFavoritos = new List<Usuario.Favorito>();

            // A code that is empty or holds only spaces returns an empty list without querying.
            if (!string.IsNullOrEmpty(codigo.Trim()))
            {
                // Para que funcionen correctamente los acceso de asesor contable, si es el caso
                int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

                // Los favoritos de contabilidad deben filtrar por versión y tipo
                if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
                {
                    // The MENU50 join matches only screen favourites (tipo 2) of the CONTABILIDAD
                    // module, so folders and other favourites get null m columns.
                    lcLeft = " LEFT JOIN " + DB.SQLDatabase("COMUNES", "MENU50") + " m ON m.pantalla = f.formul AND f.tipo = 2 AND m.modulo = 'CONTABILIDAD' "; // Encadenar con Favoritos
                    // COALESCE gives favourites with no MENU50 match solucion 1 and smallprof 0.
                    // Both values pass the in-memory filter below in either mode.
                    lcSelect = ",COALESCE(m.solucion, 1) As solucion, COALESCE(m.smallprof, 0) As smallprof ";
                }

                // Only the user's top-level favourites (IDPARENT = 0) are read. The {0}
                // placeholder is filled next with the code after its single quotes are doubled.
                lcSQL = @"SELECT f.* " + lcSelect + " FROM " + DB.SQLDatabase("COMUNES", "FAVORITOS") + " f " + lcLeft + " WHERE USUARIO = '{0}' AND IDPARENT = 0 ";
                lcSQL = string.Format(lcSQL, codigo.Replace("'", "''"));

                // Si es contabilidad, filtramos por tipo y versión de la aplicación
                if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
                {
                    DataTable tbTemp = new DataTable();

                    DB.SQLExec(lcSQL, ref tbTemp);

                    // Folders always pass. A screen passes when, with an adviser level n > 0, its
                    // smallprof is at most n (for n = 2, smallprof 0, 1 or 2 pass), and otherwise
                    // only when its solucion equals 1. Rows of any other tipo are dropped.
                    IEnumerable<DataRow> matchingRows = tbTemp.AsEnumerable().Where(myRow => myRow.Field<int>("tipo") == (int)brinoria.usuario.Usuario.Favorito.TipoFavorito.Carpeta ||
                                                            (myRow.Field<int>("tipo") == (int)brinoria.usuario.Usuario.Favorito.TipoFavorito.Pantalla &&
                                                            (lnAsesorContable > 0 ? myRow.Field<int>("smallprof") <= lnAsesorContable : myRow.Field<int>("solucion") == 1)));

                    // Se añaden los registros coincidentes a loFavoritos
                    if (matchingRows != null)
                    {
                        foreach (DataRow loRow in matchingRows)
                        {
                            loFavoritos.Add(new Usuario.Favorito(loRow));
                        }
                    }
                }
                else
                {
                    // Without the accounting filter, every top-level favourite of the user becomes
                    // a Favorito, in query order.
                    DB.SQLExec(lcSQL, ref tbFavoritos);
                    foreach (DataRow loRow in tbFavoritos.Rows)
                    {
                        loFavoritos.Add(new Usuario.Favorito(loRow));
                    }
                }
            }
            return loFavoritos;
        }

        public IAccesoMultigrupo GetDatosAccesoPorDefecto(string codigo)
        {
            // The group code is the four characters after the first four of the trimmed DbComunes
            // name, so COMU0001 yields 0001, and the name needs at least eight characters. The
            // GESTION alias loses its '[' and its '].dbo.' suffix, so '[ABC].dbo.' becomes ABC.
            return new Usuario.AccesoMultigrupo()
            {
                CodigoGrupo = DB.DbComunes.Trim().Substring(4, 4),
                BaseDeDatosComunes = DB.DbComunes,
                BaseDeDatosGestion = DB._oAliasDB["GESTION"].Replace("[", "").Replace("].dbo.", "").ToUpper(),
                CodigoUsuario = codigo,
                CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
            };
        }

        public IAccesoMultigrupo GetDatosAccesoGrupo(string codigo, string tcGrupo)
        {
            // The current exercise from wc_any picks the ejercici row whose conexion column names
            // the group's GESTION database.
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            List<DB.QueryParams> toParams = new List<DB.QueryParams>();
            toParams.Add(new DB.QueryParams("@ejercicio", lcEjercicio, System.Data.SqlDbType.Char));
            DataTable ldTable = new DataTable();

            // The exercise is passed as a Char parameter, while the database name comu plus the
            // group code is concatenated into the text.
            DB.SQLExecParams("select conexion from " + DB.SQLDatabaseReal("comu" + tcGrupo, "ejercici") + " where [ANY]=@ejercicio", ref ldTable, toParams);

            // When no ejercici row matches the exercise, BaseDeDatosGestion is set to an empty
            // string.
            string lcBaseDeDatosGestion = ldTable.Rows.Count > 0 ? Convert.ToString(ldTable.Rows[0]["conexion"]).Trim() : String.Empty;

            // The table is disposed once its value has been copied into a string, since only that
            // string is kept.
            FUNCTIONS._DisposeDatatable(ldTable);

            // Unlike the default access, CodigoGrupo is the code exactly as passed, and the
            // comunes name is COMU followed by that code.
            return new Usuario.AccesoMultigrupo()
            {
                CodigoGrupo = tcGrupo,
                BaseDeDatosComunes = "COMU" + tcGrupo,
                BaseDeDatosGestion = lcBaseDeDatosGestion.ToUpper(),
                CodigoUsuario = codigo,
                CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
            };
        }

        /// <summary>
        /// Recupera la lista de opciones especiales existentes.
        /// Si se especifica la pantalla se obtienen todas sus opciones especiales.
        /// Si se especifica el modulo, todas las opciones especiales de formularios de ese módulo.
        /// Si se especifica 'contiene' se filtra un texto que deben contener.
        /// </summary>
        public DataTable GetEspeciales(IAccesoMultigrupo datosAcceso, string codigo, bool Torbetro, string pantalla = "", string modulo = "", string contengaTexto = "")
        {
            // A null access falls back to the current group's databases, as in the other methods
            // below that take an IAccesoMultigrupo.
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto(codigo);
            }

            string lcWhere = "";
            string lcAnd = "";
            DataTable tbTemp = new DataTable();
            // DESCRIP is converted to NVARCHAR(MAX) both here and in the GROUP BY below, so the
            // two expressions match.
            string lcSQL = "SELECT OPCESP.CODIGO, OPCESP.NOMBRE, CONVERT(NVARCHAR(MAX), OPCESP.DESCRIP )  as DESCRIP, OPCESP.CONDICION, OPCESP.CHECKSUM " + " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESP") + " OPCESP ";

            if (!string.IsNullOrEmpty(pantalla) || !string.IsNullOrEmpty(modulo))
            {
                // The OPCESPFORM join is added only when a screen or module is given. An option
                // linked to several forms then yields repeated rows, which the GROUP BY folds back
                // into one row per option.
                lcSQL += " INNER JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPFORM") + " OPCESPFORM ON OPCESP.Codigo = OPCESPFORM.opcEsp ";

                if (!string.IsNullOrEmpty(modulo))
                {
                    // Module and screen values are trimmed, upper-cased and have their quotes
                    // doubled. lcAnd starts empty and becomes ' AND ' after the first condition,
                    // so the conditions join correctly whichever of them are present.
                    lcWhere += lcAnd + " OPCESPFORM.Modulo = '" + modulo.Trim().ToUpper().Replace("'", "''") + "' ";
                    lcAnd = " AND ";
                }
                if (!string.IsNullOrEmpty(pantalla))
                {
                    lcWhere += lcAnd + " OPCESPFORM.Formulario = '" + pantalla.Trim().ToUpper().Replace("'", "''") + "' ";
                    lcAnd = " AND ";
                }
            }
            if (!string.IsNullOrEmpty(contengaTexto))
            {
                // Upper-casing both sides makes the text match ignore case; for example 'fac'
                // becomes LIKE '%FAC%'.
                lcWhere += lcAnd + "UPPER(OPCESP.NOMBRE) LIKE '%" + contengaTexto.ToUpper().Replace("'", "''") + "%' ";
                lcAnd = " AND ";
            }

            // Si es Torbetro solo se listan opciones especiales del ZALLAVIA6
            if (Torbetro)
            {
                // Only options flagged for Torbetro or for the sage50 product are listed, and both
                // flags may apply together.
                lcWhere += lcAnd + " OPCESP.TORBETRO = 'true' ";
                lcAnd = " AND ";
            }

            // When the wl_sage50 global is set, S50 = 'true' is added with AND. If Torbetro is
            // also on, an option must carry both flags.
            if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"))))
            {
                lcWhere += lcAnd + " OPCESP.S50 = 'true' ";
                lcAnd = " AND ";
            }

            // The solution condition is always appended, so lcWhere is never blank and the WHERE
            // keyword is always added below.
            lcWhere += lcAnd + this.getFiltroWhereSolucion("OPCESP");
            lcAnd = " AND ";

            if (!string.IsNullOrWhiteSpace(lcWhere))
            {
                lcWhere = " WHERE " + lcWhere;
            }

            lcSQL += lcWhere;
            // Grouping by every selected column removes the duplicates the form join creates, and
            // the result is then ordered by option name.
            lcSQL += " GROUP BY OPCESP.CODIGO, OPCESP.NOMBRE, CONVERT(NVARCHAR(MAX), OPCESP.DESCRIP ), OPCESP.CONDICION, OPCESP.CHECKSUM ";
            lcSQL += " ORDER BY OPCESP.NOMBRE ";

            DB.SQLExec(lcSQL, ref tbTemp);

            return tbTemp;
        }

        public DataTable GetMenus(IAccesoMultigrupo datosAcceso, string codigo)
        {
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto(codigo);
            }

            // Torbetro mode is read here from the wl_torbetro global, whereas GetEspeciales and
            // GetPantallas take it as a parameter.
            bool lbTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            DataTable tbTemp = new DataTable();
            // Program names come from the access's GESTION PROGRAMS table, upper-cased and
            // deduplicated. NOMBRE and NOMBREUPPER hold the same value.
            string lcSQL = " SELECT DISTINCT UPPER(NOMBRE) AS NOMBRE, UPPER(NOMBRE) as NOMBREUPPER FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "PROGRAMS");

            // Torbetro hides the VENTAS and TPV programs and skips the solution filter altogether.
            if (lbTorbetro)
            {
                lcSQL += " WHERE NOMBRE <> 'VENTAS' AND NOMBRE <> 'TPV' ";
            }
            else
            {
                lcSQL += " WHERE " + this.getFiltroWhereSolucion();
            }

            DB.SQLExec(lcSQL, ref tbTemp);

            return tbTemp;
        }

        public DataTable GetPantallas(IAccesoMultigrupo datosAcceso, string codigo, bool Torbetro, string pantalla = "", _TiposAccesosPantalla? tipoAcceso = null)
        {
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto(codigo);
            }

            string lcSQL;
            // lcAnd starts as ' WHERE ', so the first condition added opens the clause and later
            // ones join with AND.
            string lcAnd = " WHERE ";
            DataTable tbTemp = new DataTable();

            // With no access type, screens come from MODULOS alone. With one, they come from the
            // current company's ACCESOS rows at that level, joined to MODULOS for the description.
            if (tipoAcceso == null)
            {
                lcSQL = "SELECT NOMBRE, DESCRIPCIO FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MODULOS");

                if (Torbetro)
                {
                    lcSQL += " WHERE TORBETRO = 1";
                    lcAnd = " AND ";
                }
                if (!string.IsNullOrEmpty(pantalla))
                {
                    lcSQL += lcAnd + " NOMBRE = " + DB.SQLString(pantalla);
                    lcAnd = " AND ";
                }

                // The solution condition is added last through lcAnd, so it opens the WHERE clause
                // when neither Torbetro nor a screen filter applies.
                lcSQL += lcAnd + this.getFiltroWhereSolucion();
                lcAnd = " AND ";

                lcSQL += " ORDER BY DESCRIPCIO";

                DB.SQLExec(lcSQL, ref tbTemp);
            }
            else
            {
                // This branch uses DB.SQLDatabase rather than SQLDatabaseReal for the access's
                // GESTION name, and takes the company from the wc_empresa global rather than
                // datosAcceso.CodigoEmpresa.
                lcSQL = "SELECT DISTINCT ACCESOS.MODULO AS NOMBRE, MODULOS.DESCRIPCIO FROM " + DB.SQLDatabase(datosAcceso.BaseDeDatosGestion, "ACCESOS") + "  ACCESOS" +
                        " LEFT JOIN " + DB.SQLDatabase(datosAcceso.BaseDeDatosGestion, "MODULOS") + " MODULOS " +
                        string.Format("ON ACCESOS.MODULO = MODULOS.NOMBRE WHERE ACCESOS.EMPRESA = '{0}' ", EW_GLOBAL._GetVariable("wc_empresa")) +
                        " AND " + this.getFiltroWhereSolucion("MODULOS") + " ";

                if (!string.IsNullOrEmpty(pantalla))
                {
                    lcSQL += "AND ACCESOS.MODULO = '" + pantalla.Replace("'", "''") + "' ";
                }

                if (tipoAcceso != null)
                {
                    // Inside this branch tipoAcceso is never null, and its enum value is written
                    // as a number; for example a member with value 2 adds NIVEL = 2.
                    lcSQL += string.Format("AND ACCESOS.NIVEL = {0} ", Convert.ToInt16(tipoAcceso));
                }

                if (Torbetro)
                {
                    // The Torbetro and solution conditions test MODULOS columns in the WHERE
                    // clause, so ACCESOS rows without a matching MODULOS row never reach the
                    // result.
                    lcSQL += " AND MODULOS.TORBETRO = 1 ";
                }

                lcSQL += " ORDER BY MODULOS.DESCRIPCIO ";

                DB.SQLExec(lcSQL, ref tbTemp);
            }

            return tbTemp;
        }

        public DataTable GetUsuariosByEspeciales(IAccesoMultigrupo datosAcceso, string codigo, List<string> OpcEspPositivos, string tcEsp = "")
        {
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto(codigo);
            }

            string lcSQL = "";
            string lcUnion = string.Empty;
            DataTable ldTable = new DataTable();

            // First branch: stored OPCESPUS values, cast to int, with EXISTE = 1. The RIGHT JOIN
            // to OPCESP matches each stored value to its option so the solution filter can use the "opcesp" alias.
            // The WHERE conditions on o and u still drop any row without a stored value.
            lcSQL = "SELECT o.USUARIO, o.OPCESP, CAST(o.VALOR as int) as ACCESO,  CAST(o.VALOR as int) as ACCESOINI,  CAST(1 as int) AS EXISTE, " +
                           "COALESCE(u.IDUSUARIO,'') AS IDUSUARIO, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                           "        THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                           "        ELSE u.nombre END, u.nombre) AS NOMBREEMAIL" +
                           " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS") + " o " +
                           "INNER JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS") + " u ON o.USUARIO = u.CODIGO " +
                           "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
                           "RIGHT JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESP") + " opcesp on o.OPCESP = opcesp.CODIGO " +
                           " WHERE o.USUARIO <> '' AND o.USUARIO <> 'SUPERVISOR' AND u.VISIBLE = " + DB.SQLTrue() +
                           " AND " + this.getFiltroWhereSolucion("opcesp");

            // Limiting the result to one option needs the condition in both branches, so it is
            // added here and again after the UNION.
            if (!String.IsNullOrEmpty(tcEsp))
            {
                lcSQL += " AND  OPCESP = '" + tcEsp.Replace("'", "''") + "' ";
            }

            lcSQL += " UNION ";

            // Second branch: every option is paired with every user through the ON 1 = 1 join.
            // Rows get ACCESO 0 and EXISTE 0, and the WHERE below keeps only visible users other
            // than SUPERVISOR.
            lcSQL += "SELECT b.CODIGO AS USUARIO , a.CODIGO as OPCESP, CAST(0 as int) as ACCESO,  CAST(0 as int) as ACCESOINI,  CAST(0 as int) AS EXISTE,\r\n" +
                            "COALESCE(b.IDUSUARIO,'') AS IDUSUARIO, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                           "        THEN LTRIM(RTRIM(b.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                           "        ELSE b.nombre END, b.nombre) AS NOMBREEMAIL" +
                           " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESP") + " a " +
                           "LEFT JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS") + " b ON 1 = 1 " +
                           "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON b.IDUSUARIO = uni.IDUSUARIO ";
            // The NOT IN subquery drops any user who has an OPCESPUS row for the option, whatever
            // its value, so each user and option pair comes from at most one branch.
            lcSQL += " WHERE b.CODIGO <> '' AND b.CODIGO <> 'SUPERVISOR' AND b.visible = " + DB.SQLTrue() + " AND\r\n" +
                     "       b.CODIGO not in ( SELECT USUARIO FROM  " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS") + " c WHERE a.CODIGO = c.[opcesp] ) AND " + this.getFiltroWhereSolucion("a") + " ";

            if (!String.IsNullOrEmpty(tcEsp))
            {
                lcSQL += " AND a.CODIGO = '" + tcEsp.Replace("'", "''") + "' ";
            }

            lcSQL += lcUnion;

            // Rows with no stored value (EXISTE 0) whose option code is in OpcEspPositivos are
            // switched to access 1. For example, if OpcEspPositivos holds X and user U has no
            // OPCESPUS row for X, the U and X row comes back with ACCESO 1 instead of 0, while
            // stored values stay as the table holds them.
            if (DB.SQLExec(lcSQL, ref ldTable) && ldTable.Rows.Count > 0)
            {
                var rows = ldTable.AsEnumerable().Cast<DataRow>().Where(loRow => loRow.Field<int>("EXISTE") == 0 && OpcEspPositivos.Contains(loRow.Field<string>("OPCESP"))).ToList();
                if (rows.Any())
                {
                    // Both columns are set, so ACCESO stays equal to ACCESOINI, just as each query
                    // branch returns them.
                    rows.ForEach(loRow => loRow.SetField<int>("ACCESO", 1));
                    rows.ForEach(loRow => loRow.SetField<int>("ACCESOINI", 1));
                }
            }

            return ldTable;
        }

        public DataTable GetUsuariosByMenu(IAccesoMultigrupo datosAcceso, string codigo, string menu = "")
        {
            if (datosAcceso == null)
            {
                datosAcceso = this.GetDatosAccesoPorDefecto(codigo);
            }

            string lcSQL;
            DataTable tbTemp = new DataTable();

            // First branch: the MENUS rows of the access's company for visible users other than
            // SUPERVISOR, with ACCESOINI copied from ACCESO. The name shows as nombre, a dash and
            // the email when UNIUSERS has a non-blank email, and as the plain nombre otherwise.
            lcSQL = "SELECT m.USUARIO, UPPER(m.MODULO) AS MODULO, m.ACCESO, m.ACCESO as ACCESOINI, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                    "        THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                    "        ELSE u.nombre END, u.nombre) AS NOMBREEMAIL" +
                    " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") + " m " +
                    "INNER JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS") + " u ON m.USUARIO = u.CODIGO " +
                    "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
                    " WHERE m.USUARIO <> '' AND m.USUARIO <> 'SUPERVISOR' AND m.EMPRESA = '" + datosAcceso.CodigoEmpresa + "' AND u.VISIBLE = " +
                    DB.SQLTrue() + " ";          

            if (!string.IsNullOrEmpty(menu))
            {
                lcSQL += " AND MODULO = '" + menu.Replace("'", "''") + "' ";
            }

            lcSQL += " UNION ";

            // Second branch: every PROGRAMS entry paired with every visible user who has no MENUS
            // row for it, with access 0. The two unnamed zero columns take the names ACCESO and
            // ACCESOINI from the first branch of the UNION.
            lcSQL +=
                "SELECT b.CODIGO AS USUARIO, UPPER(a.NOMBRE) AS MODULO, 0 , 0, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                "        THEN LTRIM(RTRIM(b.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                "        ELSE b.nombre END, b.nombre) AS NOMBREEMAIL" +
                " FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "PROGRAMS") + " a " +
                "LEFT JOIN " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USUARIOS") + " b ON 1 = 1 " +
                "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON b.IDUSUARIO = uni.IDUSUARIO ";
            // Users are excluded if they have a MENUS row for the program in the same company
            // that the first branch filters by.
            lcSQL += "WHERE b.CODIGO <> '' AND b.CODIGO <> 'SUPERVISOR' AND b.VISIBLE = " + DB.SQLTrue() +
                     "  AND b.CODIGO NOT IN (SELECT USUARIO\r\n" +
                     "                       FROM " + DB.SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") + " c\r\n" +
                     "                       WHERE UPPER(a.NOMBRE) = UPPER(c.MODULO) AND c.EMPRESA = '" + datosAcceso.CodigoEmpresa + "' ) ";

            if (!string.IsNullOrEmpty(menu))
            {
                // The menu filter is repeated on the program name so that both branches are
                // limited to the same menu.
                lcSQL += " AND  a.NOMBRE = '" + menu.Replace("'", "''") + "' ";
            }

            DB.SQLExec(lcSQL, ref tbTemp);

            return tbTemp;
        }

        public DataTable GetUsuariosBrowser(bool supervisor)
        {
            DataTable tbTemp = new DataTable();
            // COALESCE turns a missing UNIUSERS email into an empty string.
            string lcSQL = "SELECT u.codigo, u.nombre, COALESCE(uni.email, '') AS email, u.nombremail FROM " +
                            DB.SQLDatabase("COMUNES", "USUARIOS") + " AS u LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") +
                            " AS uni ON u.idusuario = uni.idusuario WHERE u.visible = 1 ";

            // Without supervisor rights, users whose nombre is SUPERVISOR are hidden. This tests
            // the name, while the access queries in this class test the code.
            if (!supervisor)
            {
                lcSQL += "AND u.nombre <> 'SUPERVISOR'";
            }
            
            DB.SQLExec(lcSQL, ref tbTemp);

            return tbTemp;
        }

        public DataTable GetUsuariosByPantallas(string tcPantalla = "")
        {
            string lcSQL;
            DataTable tbTemp = new DataTable();

            // Builds the same two-branch shape as GetUsuariosByMenu, but on the ACCESOS and
            // MODULOS tables of the current GESTION and COMUNES aliases, with NIVEL as the level
            // and the company from wc_empresa.
            lcSQL = "SELECT a.USUARIO, a.MODULO, a.NIVEL as ACCESO , a.NIVEL as ACCESOINI, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                    "        THEN LTRIM(RTRIM(u.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                    "        ELSE u.nombre END, u.nombre) AS NOMBREEMAIL" +
                    " FROM " + DB.SQLDatabase("GESTION", "ACCESOS") + " a " +
                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "USUARIOS") + " u ON a.USUARIO = u.CODIGO " +
                    "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON u.IDUSUARIO = uni.IDUSUARIO " +
                    string.Format("WHERE a.USUARIO <> '' AND a.EMPRESA = '{0}' AND u.VISIBLE = {1} ", EW_GLOBAL._GetVariable("wc_empresa"), DB.SQLTrue());

            if (!string.IsNullOrEmpty(tcPantalla))
            {
                lcSQL += " AND MODULO = '" + tcPantalla.Replace("'", "''") + "' ";
            }

            lcSQL += " UNION ";

            lcSQL +=
                "SELECT b.CODIGO AS USUARIO, a.NOMBRE AS MODULO, 0 , 0, COALESCE(  CASE WHEN NULLIF(LTRIM(RTRIM(uni.email)), '') IS NOT NULL" +
                "        THEN LTRIM(RTRIM(b.nombre)) + ' - ' + LTRIM(RTRIM(uni.email))" +
                "        ELSE b.nombre END, b.nombre) AS NOMBREEMAIL" +
                " FROM " + DB.SQLDatabase("GESTION", "MODULOS") + " a " +
                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "USUARIOS") + " b ON 1 = 1 " +
                "LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " uni ON b.IDUSUARIO = uni.IDUSUARIO ";
            // As in the menus query, the NOT IN subquery on ACCESOS is filtered by the same
            // company as the first branch.
            lcSQL += "WHERE b.CODIGO <> '' AND b.CODIGO <> 'SUPERVISOR' AND b.VISIBLE = " + DB.SQLTrue() +
                     " AND b.CODIGO NOT IN (SELECT  USUARIO FROM " +
                     DB.SQLDatabase("GESTION", "ACCESOS") + " c WHERE a.NOMBRE = c.MODULO AND c.EMPRESA = '" + EW_GLOBAL._GetVariable("wc_empresa") + "' ) ";
            // The solution condition applies only to the generated rows, through MODULOS alias a;
            // stored ACCESOS rows are not filtered by it.
            lcSQL += " AND " + this.getFiltroWhereSolucion("a");

            if (!string.IsNullOrEmpty(tcPantalla))
            {
                lcSQL += " AND  a.NOMBRE = '" + tcPantalla.Replace("'", "''") + "' ";
            }

            DB.SQLExec(lcSQL, ref tbTemp);

            return tbTemp;
        }

        public DataTable GetActResult(string comunes)
        {
            DataTable ldTemp = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();

            // Parámetros de entrada
            loParams.Add(new DB.QueryParams("@comunes", comunes, SqlDbType.Char));

            // DATEADD(dd, 0, DATEDIFF(dd, 0, created)) drops the time part, so a created value of
            // 14:30 comes back as midnight of the same day. Rows are ordered by version,
            // ascending.
            DB.SQLExecParams(
                "SELECT version, verdestino, DATEADD(dd, 0, DATEDIFF(dd, 0, created)) as creacion" +
                    " FROM " + DB.SQLDatabase("ZALLAVIASYS", "ACTRESULT") + " WHERE comunes = @comunes ORDER BY version ASC"
                , ref ldTemp, loParams);

            return ldTemp;
        }

        /// <summary>
        /// Devuelve datos del usuario que tenga el email indicado en la cuenta Sage.
        /// </summary>
        public DataTable GetUsuarioByCuentaSage(string email)
        {
            DataTable ldTemp = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();

            // Parámetros de entrada
            loParams.Add(new DB.QueryParams("@email", email.ToLower(), SqlDbType.Char));

            // The email is lower-cased in C# and LOWER is applied to the column, so the match
            // ignores case. Every USUARIOS row sharing the matched idusuario comes back.
            DB.SQLExecParams("SELECT us.codigo, u.idusuario" +
                             " FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS u" +
                             " INNER JOIN " + DB.SQLDatabase("COMUNES", "USUARIOS") + " AS us ON u.idusuario = us.idusuario" +
                             " WHERE LOWER(u.email) = @email"
                             ,
                             ref ldTemp, loParams);

            return ldTemp;
        }

        /// <summary>
        /// Obtiene los usuarios que no tienen cuenta de sage.
        /// </summary>
        public DataTable GetUsuariosSinCuentaSage()
        {
            DataTable ldTemp = new DataTable();

            // Because of how the OR groups, this returns visible users with no UNIUSERS row, plus
            // users of any visibility whose UNIUSERS email is empty.
            DB.SQLExec("SELECT u.codigo, u.idusuario" 
                    + " FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " AS u" 
                    + " LEFT JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uu ON u.idusuario = uu.idusuario"
                    + " WHERE (uu.idusuario IS NULL AND u.visible = 1) OR uu.email = ''"
                    , ref ldTemp);

            return ldTemp;
        }

        /// <summary>
        /// Obtiene los usuarios que tienen cuenta de Sage.
        /// </summary>
        public DataTable GetUsuariosConCuentaSage()
        {
            DataTable ldTemp = new DataTable();

            // The inner join and the email <> '' test keep only visible users linked to a
            // non-empty email, and a null email fails the test as well.
            DB.SQLExec("SELECT u.codigo, u.idusuario, u.nombre, uu.email "
                    + "FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " AS u "
                    + "INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uu ON u.idusuario = uu.idusuario"
                    + " WHERE u.visible = 1 AND uu.email <> ''"
                    , ref ldTemp);

            return ldTemp;
        }

        public DataTable AccesosAEmpresasByUsuario(string usuario)
        {
            DataTable ldTemp = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();

            // Parámetros de entrada
            loParams.Add(new DB.QueryParams("@usuario", usuario, System.Data.SqlDbType.Char));

            // Only ACCESOS rows for module SEL_EMP with NIVEL above 0 are listed, so companies at
            // level 0 or below are left out, and rows are ordered by company.
            DB.SQLExecParams("Select E.CODIGO,E.NOMBRE, A.EMPRESA, A.NIVEL " +
                             "From " + DB.SQLDatabase("Accesos") + " A " +
                             "Inner Join " + DB.SQLDatabase("Empresa") + " E On A.EMPRESA=E.CODIGO " +
                             "Where A.MODULO='SEL_EMP' And A.USUARIO = @usuario And A.NIVEL>0 " +
                             "Order By A.EMPRESA ", ref ldTemp, loParams);

            return ldTemp;
        }

        public void IncrementarLoginSinCuentaSage(string usuario)
        {
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();

            // Parámetros de entrada
            loParams.Add(new DB.QueryParams("@usuario", usuario, SqlDbType.Char));
            
            // ISNULL treats a missing counter as 0, so the first call stores 1. The method returns
            // nothing, so a failed update does not reach the caller.
            DB.SQLExecParams("UPDATE " + DB.SQLDatabase("COMUNES", "USUARIOS") + " SET OLDLOGIN = ISNULL(OLDLOGIN, 0) + 1 WHERE CODIGO = @usuario"
                , loParams);
        }

        /// <summary>
        /// Actualiza los campos CREATED y MODIFIED en todos los grupos de empresa para el usuario especificado
        /// </summary>
        /// <param name="tcCodigoUsuario">Código del usuario</param>
        /// <param name="tdFechaCreated">Fecha de creación (opcional)</param>
        /// <param name="tdFechaModified">Fecha de modificación (opcional)</param>
        /// <returns>True si la actualización fue exitosa en al menos un grupo, false si no se actualizó en ninguno</returns>
        public bool ActualizarCreatedModifiedEnTodosGrupos(string tcCodigoUsuario, DateTime? tdFechaCreated = null, DateTime? tdFechaModified = null)
        {
            if (string.IsNullOrWhiteSpace(tcCodigoUsuario))
                return false;

            bool lbActualizado = false;

            try
            {
                // Obtener todos los grupos de empresa disponibles
                string lcGrupoemp = string.Empty;
                string lcGrupoAct = string.Empty;
                List<string> laGrupoComu = new List<string>();
                
                // The call fills laGrupoComu with the group codes; the other two outputs are not
                // used here.
                GrupoempTools._Obtener_Numero_Grupos(out lcGrupoemp, out lcGrupoAct, out laGrupoComu);
                
                if (laGrupoComu == null || laGrupoComu.Count == 0)
                    return false;

                // Para cada grupo, intentar actualizar el usuario
                foreach (string lcGrupo in laGrupoComu)
                {
                    // Each code is trimmed and mapped to its COMU database. Groups whose database
                    // or USUARIOS table is missing are skipped without error.
                    string lcBaseDeDatosComunes = "COMU" + lcGrupo.Trim();
                    
                    if (DB._SQLExisteBBDD(lcBaseDeDatosComunes))
                    {
                        // Verificar que la tabla USUARIOS existe en este grupo
                        if (DB._SQLExisteTablaBBDD(lcBaseDeDatosComunes, "USUARIOS"))
                        {
                            try
                            {
                                // Construir el UPDATE solo con los campos proporcionados
                                List<string> campos = new List<string>();
                                // Only the dates supplied are set. When both are null, campos
                                // stays empty, no group is updated and the method returns false.
                                if (tdFechaCreated.HasValue)
                                {
                                    campos.Add("CREATED = " + DB.SQLString(tdFechaCreated.Value));
                                }
                                if (tdFechaModified.HasValue)
                                {
                                    campos.Add("MODIFIED = " + DB.SQLString(tdFechaModified.Value));
                                }

                                if (campos.Count > 0)
                                {
                                    string lcSQL = "UPDATE " + DB.SQLDatabase(lcBaseDeDatosComunes, "USUARIOS") + 
                                                 " SET " + string.Join(", ", campos) +
                                                 " WHERE CODIGO = " + DB.SQLString(tcCodigoUsuario);

                                    // lbActualizado becomes true once any group's UPDATE succeeds
                                    // and is never reset, so a later failing group does not change
                                    // the result.
                                    if (DB.SQLExec(lcSQL))
                                    {
                                        lbActualizado = true;
                                    }
                                }
                            }
                            catch (Exception loErrorLocal)
                            {
                                // Registrar error pero continuar con siguiente grupo
                                DB.Registrar_Error(new Exception("Error actualizando usuario " + tcCodigoUsuario + 
                                    " en grupo " + lcGrupo + ": " + loErrorLocal.Message, loErrorLocal));
                            }
                        }
                    }
                }
            }
            catch (Exception loError)
            {
                // Errors outside a single group, such as while reading the group list, are logged
                // and return false even when some groups were already updated.
                DB.Registrar_Error(new Exception("Error general en ActualizarCreatedModifiedEnTodosGrupos: " + loError.Message, loError));
                return false;
            }

            return lbActualizado;
        }

        public string ObtenerIdCloudId(string email)
        {
            // Blank input returns null at once. A missing row, a null IdCloudId or an exception
            // also return null, and only the exception is logged.
            if (string.IsNullOrWhiteSpace(email))
                return null;

            try
            {
                DataTable ldTemp = new DataTable();
                
                // The email is compared as given, with no lower-casing, unlike
                // GetUsuarioByCuentaSage.
                DB.SQLExec("SELECT IdCloudId FROM " + DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + 
                           " WHERE email = " + DB.SQLString(email), ref ldTemp);
                
                if (ldTemp.Rows.Count > 0 && ldTemp.Rows[0]["IdCloudId"] != DBNull.Value)
                {
                    return Convert.ToString(ldTemp.Rows[0]["IdCloudId"]).Trim();
                }
                
                return null;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return null;
        }

        public string ObtenerIdUsuario(string tcCodigoUsuario)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tcCodigoUsuario))
                    return null;

                List<DB.QueryParams> loParams = new List<DB.QueryParams>();
                loParams.Add(new DB.QueryParams("@codigo", tcCodigoUsuario, System.Data.SqlDbType.NVarChar));

                // TOP 1 keeps a single row even if codes repeat. The code is passed as an NVarChar
                // parameter, whereas the other parameterised queries in this class use Char.
                string lcSQL = "SELECT TOP 1 IDUSUARIO FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " WHERE CODIGO = @codigo";
                
                DataTable ldTemp = new DataTable();
                
                if (DB.SQLExecParams(lcSQL, ref ldTemp, loParams) && ldTemp.Rows.Count > 0)
                {
                    if (ldTemp.Rows[0]["IDUSUARIO"] != DBNull.Value)
                    {
                        return Convert.ToString(ldTemp.Rows[0]["IDUSUARIO"]).Trim();
                    }
                }
                
                return null;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return null;
        }

        public string ObtenerIdSage50GrupoEmpresa(string tcCodigoGrupo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigoGrupo))
                return string.Empty;

            try
            {
                // Reads GRUPOSEMP.IDSAGE50 in ZALLAVIASYS for the trimmed group code and trims
                // trailing spaces from the result. Blank input or an exception returns an empty
                // string.
                return DB.SQLValor("GRUPOSEMP", "CODIGO", tcCodigoGrupo.Trim(), "IDSAGE50", "ZALLAVIASYS").ToString().TrimEnd();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return string.Empty;
        }

        public DataTable ObtenerPreferenciasUsuario(string tcIdUsuario, string tcIdSage50)
        {
            DataTable ldTemp = new DataTable();
            
            // When either id is blank, the empty table is returned without querying.
            if (string.IsNullOrWhiteSpace(tcIdUsuario) || string.IsNullOrWhiteSpace(tcIdSage50))
                return ldTemp;

            try
            {
                // Each stored per-user value in USRCONFIGINI is joined to its CONFIGINI definition
                // for the label, description, required flag and visible flag, and ordered by
                // label. Values with no definition are left out by the inner join.
                string lcSQL = @"
                    SELECT 
                        u.IDUSUARIO,
                        u.IDSAGE50,
                        c.ETIQUETA,
                        c.DESCRIP AS DESCRIPCION,
                        u.VALOR,
                        u.IDCONFIGINI,
                        c.REQUERIDA,
                        c.VISIBLE
                    FROM " + DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI") + @" u
                    INNER JOIN " + DB.SQLDatabase("COMUNES", "CONFIGINI") + @" c ON u.IDCONFIGINI = c.ID
                    WHERE u.IDUSUARIO = " + DB.SQLString(tcIdUsuario) + @"
                      AND u.IDSAGE50 = " + DB.SQLString(tcIdSage50) + @"
                    ORDER BY c.ETIQUETA";

                DB.SQLExec(lcSQL, ref ldTemp);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return ldTemp;
        }

        public bool ActualizarPreferenciaUsuario(string tcIdUsuario, string tcIdSage50, string tcIdConfigIni, string tcValor)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tcIdUsuario) || string.IsNullOrWhiteSpace(tcIdSage50) || string.IsNullOrWhiteSpace(tcIdConfigIni))
                    return false;

                // Only an existing row is changed, and nothing is inserted when the combination is
                // absent. tcValor may be blank, since only the three ids are checked.
                string lcSQL = @"
                    UPDATE " + DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI") + @"
                    SET VALOR = " + DB.SQLString(tcValor) + @"
                    WHERE IDUSUARIO = " + DB.SQLString(tcIdUsuario) + @"
                      AND IDSAGE50 = " + DB.SQLString(tcIdSage50) + @"
                      AND IDCONFIGINI = " + DB.SQLString(tcIdConfigIni);

                return DB.SQLExec(lcSQL);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return false;
        }

        public bool EliminarUsrConfigIni(string tcIdUsuario, string tcIdSage50)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(tcIdUsuario) || string.IsNullOrWhiteSpace(tcIdSage50))
                    return false;

                List<DB.QueryParams> loParams = new List<DB.QueryParams>();
                loParams.Add(new DB.QueryParams("@idusuario", tcIdUsuario, System.Data.SqlDbType.NVarChar));
                loParams.Add(new DB.QueryParams("@idsage50", tcIdSage50, System.Data.SqlDbType.NVarChar));

                string lcSQL = "DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "USRCONFIGINI") + 
                              " WHERE IDUSUARIO = @idusuario AND IDSAGE50 = @idsage50";

                int filasAfectadas = 0;
                // Deletes every configuration row for this user and id pair. The affected-row
                // count goes into filasAfectadas, but only the success flag is returned.
                return DB.SQLExecParams(lcSQL, out filasAfectadas, loParams);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return false;
        }

        #region Privados

        /// <summary>
        /// Builds the solution condition shared by the queries above. With an adviser level n &gt;
        /// 0 it yields ' alias.SMALLPROF &lt;= n ', otherwise ' alias.SOLUCION &lt;= s ' from
        /// EW_GLOBAL._Solucion; for example alias 'a', n = 0 and s = 2 give ' a.SOLUCION &lt;= 2 '.
        /// The surrounding spaces let callers concatenate it directly.
        /// </summary>
        private string getFiltroWhereSolucion(string tcAlias = "")
        {
            string lcWhereSolucion = "";
            // The alias loses its trailing spaces and gains a dot, and a blank alias leaves the
            // column unqualified.
            string lcAlias = string.IsNullOrWhiteSpace(tcAlias) ? "" : tcAlias.TrimEnd() + ".";
            // The adviser level is read on every call, so the condition always follows the current
            // value of the global.
            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            if (lnAsesorContable > 0)
            {
                lcWhereSolucion = " " + lcAlias + "SMALLPROF <= " + lnAsesorContable.ToString().Trim() + " ";
            }
            else
            {
                lcWhereSolucion = " " + lcAlias + "SOLUCION <= " + EW_GLOBAL._Solucion.ToString() + " ";
            }

            return lcWhereSolucion;
        }

        #endregion
    }
}
