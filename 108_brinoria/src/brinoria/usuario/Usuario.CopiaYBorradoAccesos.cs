/*
 * Copies and deletes a user's access rights in the gestion and comunes databases. One path copies
 * permissions from one user to another across every fiscal year and company of a group. Another
 * copies a user's permissions from one company to another. The rest delete a user's access,
 * screen, message, monitor and configuration rows. The SQL text is built by concatenation and run
 * through SQLExec, and each method returns true only when the statements it ran report success. A
 * null IAccesoMultigrupo argument is replaced by GetDatosAccesoPorDefecto, and a source user equal
 * to the supervisor code grants access from catalog tables instead of copying that user's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Forms;


using brinoria.usuario.DataAccess;
using brinoria.interficies;
using brinoria.usuario.interficies;
using brinoria.db;
using brinoria.ewbase;
using static brinoria.db.DB;
using brinoria.usuario.Clases;

namespace brinoria.usuario
{
    /// <summary>
    ///  Clase Usuario
    ///     Encapsula el objeto usuario para poder hacer todas las funciones necesarias para el manejar los 
    ///     datos de los usuarios
    /// </summary>
    public partial class Usuario : brinoria.ewbase.ewMante, brinoria.interficies.IManteEntidadComunicados, brinoria.usuario.IUsuario
    {

        #region Region_EstablecerPermisoAccesosUsuario

        /// <summary>
        /// Builds one script and runs it with a single SQLExec at the end. For each fiscal year of
        /// the source's company group, and each company of that year, it clears and refills the
        /// destination's ACCESOS and MENUS in that year's connection. It then clears and refills
        /// OPCINDUSER per company in the comunes database, and finally the user-wide USRWIDGET,
        /// OPCESPUS and USRDESKACC. Example: 2 years with 3 companies each gives 6 company passes,
        /// each adding 2 DELETEs and 2 INSERTs.
        /// </summary>
        public bool _Copiar_Accesos(IAccesoMultigrupo daOrigen, IAccesoMultigrupo daDestino)
        {

            //Si me pasan datos origen o destino nulos, utilizo los datos por defecto.
            if (daOrigen == null)
            {
                // Without this the first use of daOrigen below would dereference null; the default
                // access data takes its place.
                daOrigen = GetDatosAccesoPorDefecto();
            }

            // When both arguments are null, source and destination both come from
            // GetDatosAccesoPorDefecto.
            if (daDestino == null)
            {
                daDestino = GetDatosAccesoPorDefecto();
            }


            //Propiedad de resultado de la función
            bool tlBuenFin = true;

            //Aquí guardaremos cada una de las querys
            string mcQuery = string.Empty;

            //Creamos un grupo de empresa para obtener todos los ejercicios.
            GrupoEmpresaItem lGrupoEmpresa = new GrupoEmpresaItem(daOrigen.BaseDeDatosComunes);

            //Borramos los datos en los ejercicios del usuario seleccionado:
            foreach (EjercicioItem lEjerInfo in lGrupoEmpresa.Ejercicios)
            {
                // Companies are taken per fiscal year, so a company that exists only in one year
                // gets rows only in that year's connection.
                foreach (EmpresaItem lEmpInfo in lEjerInfo.ObtenerEmpresas())
                {
                    // Clearing the destination's rows before the INSERT makes the copy replace the
                    // existing access instead of adding to it.
                    mcQuery += "DELETE FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "ACCESOS") + " WHERE EMPRESA = " + SQLString(lEmpInfo.Codigo) + " AND USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;" + System.Environment.NewLine;

                    // Same clearing for menu rights, scoped to this company and this year's
                    // connection.
                    mcQuery += "DELETE FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "MENUS") + " WHERE EMPRESA = " + SQLString(lEmpInfo.Codigo) + " AND USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;" + System.Environment.NewLine;

                    // When the source user is the supervisor, nothing is copied from their own
                    // rows. Instead the destination user gets Leer_Escribir on every row of
                    // MODULOS and full menu access on every row of PROGRAMS for that company and
                    // fiscal year.
                    if (daOrigen.CodigoUsuario.Equals(Usuario._CodigoUsuarioSupervisor))
                    {
                        // The module code comes from MODULOS.NOMBRE. The enum is cast to Int16 so
                        // that its numeric value, not its name, is written into the SQL text.
                        mcQuery += "INSERT INTO " + SQLDatabaseReal(lEjerInfo.Conexion, "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) " +
                                                                  String.Format("  SELECT {0}, NOMBRE, {1}, {2}  ", SQLString(lEmpInfo.Codigo), SQLString(daDestino.CodigoUsuario), (Int16)NivelAccesoUsuario.Leer_Escribir) +
                                                                      "  FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "MODULOS") + " ;" + System.Environment.NewLine;

                        // DISTINCT UPPER(NOMBRE) folds program names that differ only in case into
                        // one row. For example, 'Ventas' and 'VENTAS' give a single 'VENTAS' menu
                        // row.
                        mcQuery += "INSERT INTO " + SQLDatabaseReal(lEjerInfo.Conexion, "MENUS") + " ( MODULO , EMPRESA, USUARIO,  ACCESO) " + System.Environment.NewLine +
                                                          String.Format("   SELECT DISTINCT UPPER(NOMBRE), {0}, {1}, {2}  ", SQLString(lEmpInfo.Codigo), SQLString(daDestino.CodigoUsuario), (Int16)formul._TiposAccesosMenu.Completo) + System.Environment.NewLine +
                                                                "   FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "PROGRAMS") + " ;" + System.Environment.NewLine;
                    }
                    else
                    {
                        // Copies the source user's rows for this company from the same year's
                        // ACCESOS table, swapping only USUARIO. If the source has no rows, the
                        // destination is left with none for this company.
                        mcQuery += "INSERT INTO " + SQLDatabaseReal(lEjerInfo.Conexion, "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) SELECT EMPRESA, MODULO, " + SQLString(daDestino.CodigoUsuario) + ", NIVEL " +
                                                                  "FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "ACCESOS") + " " +
                                                                  "WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) +
                                                                    " AND EMPRESA = " + SQLString(lEmpInfo.Codigo) + " ;" + System.Environment.NewLine;

                        // Menu rights are copied the same way. EMPRESA, MODULO and ACCESO are
                        // kept, and only the user code changes.
                        mcQuery += "INSERT INTO " + SQLDatabaseReal(lEjerInfo.Conexion, "MENUS") + " ( EMPRESA, USUARIO, MODULO, ACCESO) SELECT  EMPRESA, " + SQLString(daDestino.CodigoUsuario) + ", MODULO, ACCESO " +
                                                                    "FROM " + SQLDatabaseReal(lEjerInfo.Conexion, "MENUS") + " " +
                                                                    "WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) +
                                                                    " AND EMPRESA = " + SQLString(lEmpInfo.Codigo) + " ;" + System.Environment.NewLine;
                    }
                }
            }

            // This loop uses the group's company list rather than each year's, because OPCINDUSER
            // lives in the comunes database and not in a per-year connection.
            foreach (EmpresaItem lEmpInfo in lGrupoEmpresa.ObtenerEmpresas())
            {
                // The clearing runs in the destination's comunes database, which can differ from
                // the source's.
                mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCINDUSER") + " WHERE EMPRESA = " + SQLString(lEmpInfo.Codigo) + " AND USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;" + System.Environment.NewLine;

                if (daOrigen.CodigoUsuario.Equals(Usuario._CodigoUsuarioSupervisor))
                {
                    // The supervisor case inserts one row per distinct CODIGO of the source's
                    // OPCINDICA, at level Leer_Escribir. VISTA is not in the column list, so it is
                    // left to the table's default.
                    mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCINDUSER") + " (EMPRESA, USUARIO, OPCINDICA, ACCESO) " +
                                                                     String.Format("SELECT DISTINCT {0}, {1}, CODIGO, {2} ", SQLString(lEmpInfo.Codigo), SQLString(daDestino.CodigoUsuario), (Int16)NivelAccesoUsuario.Leer_Escribir) +
                                                                     "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCINDICA") + " ;" + System.Environment.NewLine;
                }
                else
                {
                    // The normal case copies ACCESO and VISTA from the source user's rows in the
                    // source comunes database into the destination comunes database.
                    mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCINDUSER") + " (EMPRESA, USUARIO, OPCINDICA, ACCESO, VISTA) SELECT EMPRESA, " + SQLString(daDestino.CodigoUsuario) + ", " +
                                                                "OPCINDICA, ACCESO, VISTA " +
                                                                "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCINDUSER") + " " +
                                                                "WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) +
                                                                " AND EMPRESA = " + SQLString(lEmpInfo.Codigo) + " ;" + System.Environment.NewLine;
                }
            }

            // These three tables are per user with no EMPRESA column in the filter, so they are
            // cleared once for the whole group. These lines rely only on ';' to separate
            // statements.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRWIDGET") + "   WHERE USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;";
            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCESPUS") + "   WHERE USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;";
            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRDESKACC") + "   WHERE USUARIO = " + SQLString(daDestino.CodigoUsuario) + " ;";


            // The supervisor check is repeated here because the user-wide tables follow the same
            // grant-versus-copy split as the per-company ones.
            if (daOrigen.CodigoUsuario.Equals(Usuario._CodigoUsuarioSupervisor))
            {
                // With no USUARIO filter, this takes every user's desktop and widget pairs in the
                // source comunes database. DISTINCT keeps one row when several users share a pair.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRWIDGET") + " (USUARIO, IDDESKTOP, IDWIDGET) SELECT DISTINCT " + SQLString(daDestino.CodigoUsuario) + ", IDDESKTOP, IDWIDGET " +
                                                        "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "USRWIDGET") + " ;" + System.Environment.NewLine;

                // Fills OPCESPUS from the OPCESP catalog in four UNION ALL branches chosen by
                // NOMBRE. Names starting 'No ' get 0. Names starting 'Permitir ' get 1, except
                // code '0049'. Any other name gets 1, except codes '0048' and '0088', which get 0.
                // A name starting 'Permi' but not 'Permitir ' falls in no branch and gets no row,
                // and neither does '0049'.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCESPUS") + " (USUARIO, OPCESP, VALOR, VISTA) " +
                                                                        " SELECT " + SQLString(daDestino.CodigoUsuario) + ", CODIGO, CAST(0 as BIT) AS VALOR, VISTA " +
                                                                        " FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCESP") + " " +
                                                                        " WHERE NOMBRE LIKE 'No %'" +
                                                                        " UNION ALL " +
                                                                        " SELECT " + SQLString(daDestino.CodigoUsuario) + ", CODIGO, CAST(1 as BIT) AS VALOR, VISTA " +
                                                                        " FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCESP") + " " +
                                                                        " WHERE NOMBRE LIKE 'Permitir %'" +
                                                                        " AND CODIGO != '0049'" +
                                                                        " UNION ALL " +
                                                                        " SELECT " + SQLString(daDestino.CodigoUsuario) + ", CODIGO, CAST(1 as BIT) AS VALOR, VISTA " +
                                                                        " FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCESP") + " " +
                                                                        " WHERE NOMBRE not like 'No %'" +
                                                                        " and NOMBRE not like 'Permi%'" +
                                                                        " AND CODIGO NOT IN ('0048','0088')" +
                                                                        " UNION ALL " +
                                                                        " SELECT " + SQLString(daDestino.CodigoUsuario) + ", CODIGO, CAST(0 as BIT) AS VALOR, VISTA " +
                                                                        " FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCESP") + " " +
                                                                        " WHERE NOMBRE not like 'No %'" +
                                                                        " and NOMBRE not like 'Permi%'" +
                                                                        " AND CODIGO IN ('0048','0088')" +
                                                                        " ;" +
                                                                        System.Environment.NewLine;
                // Grants Leer_Escribir on every distinct DESKTOP found in any user's USRDESKACC
                // row. The Int16 is concatenated directly, so its number lands in the SQL text.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRDESKACC") + " (USUARIO, DESKTOP, ACCESO) " +
                                                        "SELECT DISTINCT " + SQLString(daDestino.CodigoUsuario) + ", DESKTOP, " + (Int16)NivelAccesoUsuario.Leer_Escribir +
                                                        " FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "USRDESKACC") + " ;" + System.Environment.NewLine;
            }
            else
            {
                // The normal case copies only the source user's widget rows, replacing USUARIO
                // with the destination code.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRWIDGET") + " (USUARIO, IDDESKTOP, IDWIDGET) SELECT " + SQLString(daDestino.CodigoUsuario) + ", IDDESKTOP, IDWIDGET " +
                                                        "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "USRWIDGET") + " WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

                // Special options are copied with their VALOR and VISTA unchanged, only the user
                // code being replaced.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCESPUS") + " (USUARIO, OPCESP, VALOR, VISTA) SELECT " + SQLString(daDestino.CodigoUsuario) + ", OPCESP, VALOR, VISTA " +
                                                                       "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCESPUS") + " WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

                // Desktop access levels are copied as they are, not raised to Leer_Escribir as in
                // the supervisor branch.
                mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "USRDESKACC") + " (USUARIO, DESKTOP, ACCESO) SELECT " + SQLString(daDestino.CodigoUsuario) + ", DESKTOP, ACCESO " +
                                                       "FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "USRDESKACC") + " WHERE USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;
            }

            //Ejecutar la querie de borrado y los diferentes inserts.
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // tlBuenFin starts as true, so the result is exactly what the one SQLExec of the whole
            // batch returned. Nothing runs before that call.
            return tlBuenFin;
        }

        /// <summary>
        /// Gives the current user (_Codigo) full menu access on every program in PROGRAMS for company
        /// tcEmpresa. Old rows are not deleted first, so the caller must clear MENUS beforehand.
        /// </summary>
        private bool crearAccesoMenus(string tcEmpresa)
        {
            // Tables are resolved through SQLDatabase with the fixed "GESTION" name, unlike the
            // IAccesoMultigrupo methods, which pass a specific connection or database.
            return SQLExec("INSERT INTO " + SQLDatabase("GESTION", "MENUS") + " ( MODULO , EMPRESA, USUARIO,  ACCESO) " + System.Environment.NewLine +
                                 String.Format("   SELECT DISTINCT UPPER(NOMBRE), {0}, {1}, {2}  ", SQLString(tcEmpresa), SQLString(_Codigo), (Int16)formul._TiposAccesosMenu.Completo) + System.Environment.NewLine +
                                       "   FROM " + SQLDatabase("GESTION", "PROGRAMS") + " ");
        }

        /// <summary>
        /// Copies toUsuarioOrigen's MENUS rows for company tcEmpresa onto this user (_Codigo),
        /// keeping MODULO and ACCESO. Nothing is deleted first, so existing rows for that company
        /// stay in place. toUsuarioOrigen must not be null, since its _Codigo is read.
        /// </summary>
        private bool copiarAccesoMenus(Usuario toUsuarioOrigen, string tcEmpresa)
        {
            return SQLExec("INSERT INTO " + SQLDatabase("GESTION", "MENUS") + " ( EMPRESA, USUARIO, MODULO, ACCESO) SELECT  EMPRESA, " + SQLString(_Codigo) + ", MODULO, ACCESO " +
                                   "FROM " + SQLDatabase("GESTION", "MENUS") + " " +
                                   "WHERE USUARIO = " + SQLString(toUsuarioOrigen._Codigo) +
                                   " AND EMPRESA = " + SQLString(tcEmpresa) + " ");
        }


        /// <summary>
        /// Funcion que elimina las opciones de pantalla del usuario..
        /// </summary>
        private bool _DeleteOpcionesPantalla()
        {
            // The same script is sent to each database in laBasesDatos. The list holds one entry
            // for a normal user and every group's comunes database for a unified user.
            var ctQuery = new StringBuilder();
            var lbBorradoOK = true;

            // This value only seeds the list. Both branches below replace it with names that have
            // "COMU" removed.
            var laBasesDatos = new List<String>() { DB.DbComunes }; // Un usuario no unificado tiene sus opciones de usuario solamente en su base de datos.

            // A unified user has options in every group of companies, so the deletion must reach
            // each group's comunes database.
            if (EsUnUsuarioUnificado())
            {
                // Si es un usuario unificado borro las opciones de todas las empresas del grupo.
                laBasesDatos = GrupoEmpresa._DbComunesRealTodosGrupos().Select(f => f.Replace("COMU", "")).ToList();
            }
            else
            {
                // Replace removes every occurrence of "COMU", not just a suffix. For example,
                // "EMP01COMU" becomes "EMP01".
                laBasesDatos = laBasesDatos.Select(f => f.Replace("COMU", "")).ToList(); // Quito la parte COMU porque eso el cliente no lo sabe.
            }

            // The statements name the table with the COMUNES! prefix instead of SQLDatabase, and
            // the same text is executed against each listed database.
            ctQuery.Append(@"
                            DELETE FROM COMUNES!USROPCPANT
                            WHERE usuario = " + DB.SQLString(_Codigo) + @";
                            DELETE FROM COMUNES!USROPCPANT
                            WHERE usuario = " + DB.SQLString(_Codigo) + @"
                        ;");

            // The loop goes through every result instead of stopping at the first failure, so the
            // error text of every failing database is collected.
            foreach (DB.ResultadoSQLExec lrResultado in DB.SQLExec(ctQuery.ToString(), laBasesDatos, false))
            {
                if (!lrResultado.Resultado)
                {
                    lbBorradoOK = false;

                    // Errors are appended to _Error_Message, so messages already stored by earlier
                    // operations are kept.
                    _Error_Message += lrResultado.Error;
                }
            }

            // True only if no result reported failure. An empty result sequence also gives true.
            return lbBorradoOK;
        }

        /// <summary>
        /// Funcion que elimina las opciones de mensajes y de monitor del usuario.
        /// </summary>
        private bool _DeleteUsrMsgBoxMonit()
        {
            // Follows the same pattern as _DeleteOpcionesPantalla: it chooses the target databases
            // by whether the user is unified, runs one script in each, and collects the errors.
            var ctQuery = new StringBuilder();
            var lbBorradoOK = true;

            // This seeds the list with the current comunes database. Both branches below rebuild
            // it with "COMU" removed.
            var laBasesDatos = new List<String>() { DB.DbComunes }; // Un usuario no unificado tiene sus opciones de usuario solamente en su base de datos.
            if (EsUnUsuarioUnificado())
            {
                // Si es un usuario unificado borro las opciones de todas las empresas del grupo.
                laBasesDatos = GrupoEmpresa._DbComunesRealTodosGrupos().Select(f => f.Replace("COMU", "")).ToList();
            }
            else
            {
                laBasesDatos = laBasesDatos.Select(f => f.Replace("COMU", "")).ToList(); // Quito la parte COMU porque eso el cliente no lo sabe.
            }

            // Removes the user's rows from USRMSGBOX and USRMONIT in each target database, keyed
            // by _Codigo.
            ctQuery.Append(@"
                            DELETE FROM COMUNES!USRMSGBOX 
                            WHERE usuario = " + DB.SQLString(_Codigo) + @";
                            DELETE FROM COMUNES!USRMONIT 
                            WHERE usuario = " + DB.SQLString(_Codigo) + @"
                        ;");

            // Every failing database clears the flag and adds its error, and the loop always runs
            // to the end.
            foreach (DB.ResultadoSQLExec lrResultado in DB.SQLExec(ctQuery.ToString(), laBasesDatos, false))
            {
                if (!lrResultado.Resultado)
                {
                    lbBorradoOK = false;

                    _Error_Message += lrResultado.Error;
                }
            }

            // True when no database reported a failure, including when there were no results at
            // all.
            return lbBorradoOK;
        }


        /// <summary>
        /// Funcion que elimina el acceso del usuario.
        /// </summary>
        private bool _DeleteAccesos(string tcEmpresa = "")
        {
            string mcQuery;
            string mcEmpresa = "";
            bool tlBuenFin = true;

            // A null or empty tcEmpresa leaves out the company filter, so the deletion covers
            // every company. The filter applies only to ACCESOS, MENUS and OPCINDUSER. The other
            // tables are always cleared for the whole user.
            if (!string.IsNullOrEmpty(tcEmpresa))
            {
                mcEmpresa = " AND EMPRESA = " + SQLString(tcEmpresa);
            }
            else
            {
                mcEmpresa = "";
            }

            mcQuery = "DELETE FROM " + SQLDatabase("GESTION", "ACCESOS") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " " +
                                  mcEmpresa;

            // The first statement sets the flag. Each later one is written as tlBuenFin &&
            // SQLExec, so once a statement fails, none of the remaining deletes run.
            tlBuenFin = SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("GESTION", "MENUS") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " " +
                                  mcEmpresa;

            // Menu rights are deleted only if the ACCESOS delete succeeded.
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // OPCESPUS is per user, so it is cleared for all companies even when tcEmpresa is
            // given.
            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "OPCESPUS") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);


            // OPCINDUSER carries EMPRESA, so it takes the same optional company filter as ACCESOS
            // and MENUS.
            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "OPCINDUSER") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " " +
                                  mcEmpresa;

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // From here on the tables are resolved under "COMUNES" and cleared by user only. Each
            // delete is skipped if any earlier one failed.
            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRWIDGET") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRDESKACC") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRDESKADD") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRASIPATR") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRDESKTOP") +
                                 " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRHELP") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRMENU") +
                                  " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USROPTIDEF") +
                                 " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "USRBROWSER") +
                                 " WHERE USUARIO = " + SQLString(_Codigo) + " ";

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // False means some statement failed. The tables after it in the sequence were left
            // untouched.
            return tlBuenFin;
        }

        /// <summary>
        /// Borra los datos de la tabla USRCONFIGINI correspondientes al usuario y al grupo de empresas actual.
        /// </summary>
        private bool _DeleteUsrConfigIni()
        {
            int lnCodigoGrupoActual = 1;
            // Reads IDSAGE50 from the GRUPOSEMP row whose CODIGO is the current group code,
            // trimmed, in the ZALLAVIASYS database. TrimEnd drops trailing padding before the
            // value is used as a key.
            string mcIdSage = SQLValor("GRUPOSEMP", "CODIGO", GrupoEmpresa._CodigoGrupoActual().ToString().Trim(), "IDSAGE50", "ZALLAVIASYS").ToString().TrimEnd();
            UsuarioDA mxRegistroDA = new UsuarioDA();

            // The delete is keyed by _IdUsuario, not _Codigo, together with the value read above
            // from GRUPOSEMP.
            return (lnCodigoGrupoActual != 0) && mxRegistroDA.EliminarUsrConfigIni(_IdUsuario, mcIdSage);
        }


        /// <summary>
        /// Funcion que elimina el acceso del usuario de seguridad.
        /// </summary>
        private bool _DeleteAccesos(IAccesoMultigrupo datosAcceso)
        {
            //Si me pasan datos origen o destino nulos, utilizo los datos por defecto.
            if (datosAcceso == null)
            {
                // A null argument is replaced by the default access data, so the deletion targets
                // the default user and company.
                datosAcceso = GetDatosAccesoPorDefecto();
            }

            // All statements are joined into one script and run by a single SQLExec, unlike the
            // string overload, which runs and short-circuits statement by statement.
            string mcQuery = string.Empty;
            bool tlBuenFin = true;

            // ACCESOS and MENUS live in BaseDeDatosGestion and are limited to CodigoEmpresa. The
            // remaining tables live in BaseDeDatosComunes.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "ACCESOS") +
                                    " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " " +
                                      "AND EMPRESA = " + SQLString(datosAcceso.CodigoEmpresa) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosGestion, "MENUS") +
                                 " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " " +
                                   "AND EMPRESA = " + SQLString(datosAcceso.CodigoEmpresa) + " ;";

            // OPCESPUS is cleared for the user across all companies, since it has no company
            // filter here.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCESPUS") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";


            // OPCINDUSER is the only comunes table here with an EMPRESA filter.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "OPCINDUSER") +
                                 " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " " +
                                   "AND EMPRESA = " + SQLString(datosAcceso.CodigoEmpresa) + " ;";

            // The widget, desktop, help, menu, option and browser tables below are cleared for the
            // user with no company condition.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRWIDGET") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRDESKACC") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRDESKADD") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRASIPATR") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRDESKTOP") +
                                 " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRHELP") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRMENU") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USROPTIDEF") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            mcQuery += "DELETE FROM " + SQLDatabaseReal(datosAcceso.BaseDeDatosComunes, "USRBROWSER") +
                                " WHERE USUARIO = " + SQLString(datosAcceso.CodigoUsuario) + " ;";

            // tlBuenFin starts as true, so the result equals the outcome of the one batch.
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            return tlBuenFin;
        }
        #endregion

        #region Region_EstablecerPermisoAccesosEmpresaUsuario

        /// <summary>
        /// Copia de Seguridad sobrecargado para crear por empresa
        /// </summary>
        /// <param name="tcEmpresaOrigen"></param>
        /// <param name="tcEmpresaDestino"></param>
        /// <param name="tlAllUsers">Si es .T. copia de todos los usuarios de la empresa</param>
        /// <returns></returns>
        public bool _Copiar_Accesos_Empresa(string tcEmpresaOrigen, string tcEmpresaDestino, bool tlAllUsers = false)
        {

            // Each statement runs through its own SQLExec. After the first failure, the && chain
            // skips the rest, and because the deletes come first, a failed delete prevents every
            // insert.
            bool tlBuenFin = true;
            //Borramos los datos existentes en la empresa destino
            //--
            string mcQuery = "DELETE FROM " + SQLDatabase("GESTION", "ACCESOS") +
                                  " WHERE EMPRESA = " + SQLString(tcEmpresaDestino) + " ";

            // When tlAllUsers is false, every statement is narrowed to the current user (_Codigo).
            // When it is true, all users' rows in the destination company are replaced by all
            // users' rows of the source company.
            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            // Example: source "01", destination "02", tlAllUsers false. This clears the current
            // user's ACCESOS for "02", and later the rows for "01" are reinserted as "02".
            tlBuenFin = SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("GESTION", "MENUS") +
                                  " WHERE EMPRESA = " + SQLString(tcEmpresaDestino) + " ";

            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            // Menu rows of the destination company are cleared only if the ACCESOS delete
            // succeeded.
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            mcQuery = "DELETE FROM " + SQLDatabase("COMUNES", "OPCINDUSER") +
                                  " WHERE EMPRESA = " + SQLString(tcEmpresaDestino) + " ";

            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            // OPCINDUSER is resolved under "COMUNES", while ACCESOS and MENUS are under "GESTION".
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);
            //--

            //Copiamos estableciendo la empresa destino
            //--
            mcQuery = "INSERT INTO " + SQLDatabase("GESTION", "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) SELECT " + SQLString(tcEmpresaDestino) + ", MODULO, USUARIO, NIVEL " +
                                  "FROM " + SQLDatabase("GESTION", "ACCESOS") + " " +
                                  "WHERE EMPRESA = " + SQLString(tcEmpresaOrigen) + " ";

            // The same user filter is applied to the source rows, so with tlAllUsers false only
            // the current user's access is copied.
            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            // The INSERT keeps MODULO, USUARIO and NIVEL and only replaces EMPRESA with the
            // destination code.
            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // Menu rights are copied the same way, replacing only EMPRESA.
            mcQuery = "INSERT INTO " + SQLDatabase("GESTION", "MENUS") + " ( EMPRESA, USUARIO, MODULO, ACCESO) SELECT  " + SQLString(tcEmpresaDestino) + ", USUARIO, MODULO, ACCESO " +
                                  "FROM " + SQLDatabase("GESTION", "MENUS") + " " +
                                  "WHERE EMPRESA = " + SQLString(tcEmpresaOrigen) + " ";

            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);

            // The column list is EMPRESA, USUARIO, OPCINDICA and ACCESO, so VISTA is not carried
            // over to the destination company.
            mcQuery = "INSERT INTO " + SQLDatabase("COMUNES", "OPCINDUSER") + " ( EMPRESA, USUARIO, OPCINDICA, ACCESO) SELECT  " + SQLString(tcEmpresaDestino) + ", USUARIO, OPCINDICA, ACCESO " +
                                  "FROM " + SQLDatabase("COMUNES", "OPCINDUSER") + " " +
                                  "WHERE EMPRESA = " + SQLString(tcEmpresaOrigen) + " ";

            if (tlAllUsers == false)
            {
                mcQuery += " AND USUARIO = " + SQLString(_Codigo) + " ";
            }

            tlBuenFin = tlBuenFin && SQLExec(mcQuery);
            //--

            return tlBuenFin;
        }

        /// <summary>
        /// Copia de Seguridad sobrecargado para crear por empresa, tiene en cuenta todos los datos del IAccesoMultigrupo
        /// </summary>
        /// <param name="daOrigen"></param>
        /// <param name="daDestino"></param>
        /// <returns></returns>
        public bool _Copiar_Accesos_Empresa(IAccesoMultigrupo daOrigen, IAccesoMultigrupo daDestino)
        {
            //Si me pasan datos origen o destino nulos, utilizo los datos por defecto.
            if (daOrigen == null)
            {
                // A null source falls back to the default access data. That matters here because
                // the user code of every statement below comes from daOrigen.
                daOrigen = GetDatosAccesoPorDefecto();
            }

            if (daDestino == null)
            {
                daDestino = GetDatosAccesoPorDefecto();
            }

            // Every statement uses daOrigen.CodigoUsuario. daDestino only provides the target
            // company and databases. Example: user U, source company 01 in database A, destination
            // 02 in database B; U's rows for 02 in B are replaced with U's rows for 01 from A.
            string mcQuery = "";
            //Borramos los datos existentes en la empresa destino
            //--
            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosGestion, "ACCESOS") +
                                  " WHERE EMPRESA = " + SQLString(daDestino.CodigoEmpresa) + " " +
                                        "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

            // Deletions target the destination's gestion database for ACCESOS and MENUS and its
            // comunes database for OPCINDUSER.
            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosGestion, "MENUS") +
                                  " WHERE EMPRESA = " + SQLString(daDestino.CodigoEmpresa) + " " +
                                    "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

            mcQuery += "DELETE FROM " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCINDUSER") +
                                  " WHERE EMPRESA = " + SQLString(daDestino.CodigoEmpresa) + " " +
                                    "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;
            //--

            //Copiamos estableciendo la empresa destino
            //--
            mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosGestion, "ACCESOS") + " (EMPRESA, MODULO, USUARIO, NIVEL) " + System.Environment.NewLine +
                                 "  SELECT " + SQLString(daDestino.CodigoEmpresa) + ", MODULO, " + SQLString(daOrigen.CodigoUsuario) + ", NIVEL " + System.Environment.NewLine +
                                 "  FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosGestion, "ACCESOS") + " " + System.Environment.NewLine +
                                 "  WHERE EMPRESA = " + SQLString(daOrigen.CodigoEmpresa) + " " +
                                   "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

            // Source rows are read from daOrigen's database and written into daDestino's, so this
            // can copy between different databases.
            mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosGestion, "MENUS") + " ( EMPRESA, USUARIO, MODULO, ACCESO) " + System.Environment.NewLine +
                                 "  SELECT  " + SQLString(daDestino.CodigoEmpresa) + ", " + SQLString(daOrigen.CodigoUsuario) + ", MODULO, ACCESO " + System.Environment.NewLine +
                                 "  FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosGestion, "MENUS") + " " + System.Environment.NewLine +
                                 "  WHERE EMPRESA = " + SQLString(daOrigen.CodigoEmpresa) + " " +
                                   "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;

            // As in the string overload, VISTA is not part of the copied OPCINDUSER columns.
            mcQuery += "INSERT INTO " + SQLDatabaseReal(daDestino.BaseDeDatosComunes, "OPCINDUSER") + " ( EMPRESA, USUARIO, OPCINDICA, ACCESO) " + System.Environment.NewLine +
                                 "  SELECT  " + SQLString(daDestino.CodigoEmpresa) + ", " + SQLString(daOrigen.CodigoUsuario) + ", OPCINDICA, ACCESO " + System.Environment.NewLine +
                                 "  FROM " + SQLDatabaseReal(daOrigen.BaseDeDatosComunes, "OPCINDUSER") + " " + System.Environment.NewLine +
                                 "  WHERE EMPRESA = " + SQLString(daOrigen.CodigoEmpresa) + " " +
                                   "AND USUARIO = " + SQLString(daOrigen.CodigoUsuario) + " ;" + System.Environment.NewLine;
            //--

            //Ejecutar la querie de borrado y los diferentes inserts.
            bool tlBuenFin = SQLExec(mcQuery);

            // The clone of daDestino, carrying the source user's code, is what both level setters
            // receive, so they target the source user in the destination company.
            IAccesoMultigrupo lDAAcceso = (IAccesoMultigrupo)daDestino.Clone();
            lDAAcceso.CodigoUsuario = daOrigen.CodigoUsuario;

            // The && chain runs the level setters only if the batch succeeded.
            // EstablecerNivelAccesoGrupo is skipped if EstablecerNivelAccesoEmpresa returns false.
            // Both are given Leer_Escribir.
            return tlBuenFin && this.EstablecerNivelAccesoEmpresa(lDAAcceso, (int)NivelAccesoUsuario.Leer_Escribir) &&
                                this.EstablecerNivelAccesoGrupo(lDAAcceso, (int)NivelAccesoUsuario.Leer_Escribir);
        }
        #endregion


    }

}
