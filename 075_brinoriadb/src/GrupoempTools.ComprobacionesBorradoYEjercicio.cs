/*
 * Holds the checks that must pass before a group is deleted or a new exercise is created inside an
 * existing group, plus two helpers those checks call. Each check method runs its steps in order
 * and stops at the first failure: it writes the reason to _Error_Message, logs it when _Log is
 * set, and returns false. Results are not returned but stored in static fields of the partial
 * class, such as database names, exercise and add-on tables, field widths, account prefixes and
 * company data. CrearEjercicio_Comprobaciones_Previas sets _GrupoOrigen first, and
 * CrearGrupo_Comprobar_TabSys uses that field in its error texts.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Windows.Forms;

namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        /// <summary>
        /// Checks that group tcGrupo can be deleted: it exists in gruposemp, is not flagged pripal,
        /// is not the group of the current connection, and its common database exists. On success
        /// it sets _DbComunesGrBorrar and fills _dtBdEjerGrBorrar with that database's ejercici
        /// rows and _dtBdAddonsGrBorrar with nom_conex and nombre from its modulos table. On
        /// failure some of these fields may already be set.
        /// </summary>
        private static bool BorrarGrupo_Comprobaciones_Previas(string tcGrupo)
        {
            DataTable dt = new DataTable();

            // Logs the active common database first, so the log shows which group the connection
            // used when the later same-group check ran.
            if (_Log)
            {
                Guardar_Mensaje("Conexión activa antes de borrar el grupo: " + DB.DbComunes);
            }

            // Null, empty or whitespace-only codes are rejected before any query runs.
            if (string.IsNullOrWhiteSpace(tcGrupo))
            {
                _Error_Message = "No se ha recibido el parámetro código de grupo a borrar.";
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }

            // The group catalogue lives in the fixed database ZALLAVIASYS. Without its GRUPOSEMP
            // table nothing can be checked, so the method stops here.
            if (!DB._SQLExisteTablaBBDD("ZALLAVIASYS", "GRUPOSEMP"))
            {
                _Error_Message = "No se ha detectado la tabla gruposemp, no se borrará el grupo " + tcGrupo;
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            if (_Log)
            {
                Guardar_Mensaje("Tabla GruposEmp: OK.");
            }

            // verificamos éxistencia de grupo a eliminar
            dt = new DataTable();
            // The code is passed through DB.SQLString before it is joined into the WHERE clause.
            // Zero rows means the group is unknown and the method returns false.
            DB.SQLExec("SELECT * FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo=" + DB.SQLString(tcGrupo), ref dt, 0, false);
            if (dt.Rows.Count == 0)
            {
                _Error_Message = "No se ha detectado el grupo a eliminar en la tabla zallaviasys.gruposemp, no se eliminará el grupo.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("El grupo a eliminar " + tcGrupo + " existe en la tabla de grupos GruposEmp: OK.");
                }
            }

            // verificamos que el grupo a eliminar NO es grupo principal ZALLAVIASYS.GRUPOSEMP.PRIPAL=.T.
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is read. A group whose pripal converts to true can
                // never be deleted through this path.
                if (Convert.ToBoolean(dt.Rows[0]["pripal"]) == true)
                {
                    _Error_Message = "El grupo que se pretende eliminar está marcado como grupo principal en la tabla de grupos GRUPOSEMP y no puede eliminarse.";
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
                else
                {
                    if (_Log)
                    {
                        Guardar_Mensaje("El grupo a eliminar " + tcGrupo + " no es grupo principal: OK.");
                    }
                }
            }

            // Builds the group's common database name from the fixed prefix and the code as given,
            // without trimming, e.g. "01" gives "COMU01".
            _DbComunesGrBorrar = "COMU" + tcGrupo;
            if (_Log)
            {
                Guardar_Mensaje("Base de datos de COMUNES del grupo a eliminar: " + _DbComunesGrBorrar);
            }

            // controlamos que el grupo que se pretende borrar no está activo en la conexión en curso.
            if (DB.DbComunes.ToUpper().Trim() == _DbComunesGrBorrar.ToUpper().Trim())
            {
                // Reached when the connection's common database equals the group's, compared after
                // upper-casing and trimming both sides, so "comu01 " matches "COMU01". Deleting
                // the group the connection is using is refused.
                _Error_Message = "Para eliminar el grupo " + tcGrupo + " éste no debe ser el grupo activo de la conexión al servidor SQL, debe estar conectado a otro grupo.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("El grupo a eliminar " + tcGrupo + " no es el grupo activo: OK.");
                }
            }

            // verificamos que exista base de datos comunes
            if (_Log)
            {
                Guardar_Mensaje("Verificando existencia de base de datos " + _DbComunesGrBorrar);
            }
            // The group row alone is not enough: its COMU database must also exist on the server
            // before its tables are read below.
            if (DB._SQLExisteBBDD(_DbComunesGrBorrar))
            {
                if (_Log)
                {
                    Guardar_Mensaje("Base de datos COMUNES " + _DbComunesGrBorrar + " existe en el servidor: OK");
                }
            }
            else
            {
                _Error_Message = "Base de datos COMUNES " + _DbComunesGrBorrar + " no existe en el servidor.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // verificamos los EJERCICIOS del grupo a eliminar según tabla correspondiente en la base de datos COMUN del grupo a eliminar
            _dtBdEjerGrBorrar = new System.Data.DataTable();
            if (_Log)
            {
                Guardar_Mensaje("Obteniendo bases de datos de ejercicios de " + _DbComunesGrBorrar);
            }
            // Loads every exercise row of the group's common database into a field, so the rows
            // stay available after this method returns. The conexion column of each row is logged
            // below.
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbComunesGrBorrar, "ejercici"), ref _dtBdEjerGrBorrar);
            if (_Log)
            {
                Guardar_Mensaje("Detectados " + _dtBdEjerGrBorrar.Rows.Count.ToString() + " ejercicios.");
                if (_dtBdEjerGrBorrar.Rows.Count > 0)
                {
                    foreach (DataRow tr in _dtBdEjerGrBorrar.Rows)
                    {
                        Guardar_Mensaje(Convert.ToString(tr["conexion"]));
                    }
                }
            }

            // add-ons asociados al grupo a eliminar que está en la base de datos comunes del grupo
            _dtBdAddonsGrBorrar = new System.Data.DataTable();
            if (_Log)
            {
                Guardar_Mensaje("Obteniendo bases de datos de Add-ons " + _DbComunesGrBorrar);
            }
            // Only nom_conex and nombre are selected from modulos. The add-on rows are logged one
            // by one only when logging is on.
            DB.SQLExec("select nom_conex,nombre from " + DB.SQLDatabaseReal(_DbComunesGrBorrar, "modulos"), ref _dtBdAddonsGrBorrar);
            if (_Log)
            {
                Guardar_Mensaje("Detectados " + _dtBdAddonsGrBorrar.Rows.Count.ToString() + " Add-ons.");
                if (_dtBdAddonsGrBorrar.Rows.Count > 0)
                {
                    foreach (DataRow tr in _dtBdAddonsGrBorrar.Rows)
                    {
                        Guardar_Mensaje(Convert.ToString(tr["nom_conex"]));
                    }
                }
            }

            // Reached only when every check above passed. An empty exercise or add-on table does
            // not cause a failure.
            return true;
        }
        /// <summary>
        /// Returns true when database tcNombreBd has a tabsys table with at least one row whose
        /// tabla is not empty. tcTipoBd and tcComentario only shape the error text. tcComentario
        /// must not be null because it is trimmed, and _GrupoOrigen should already be set because
        /// it appears in both messages.
        /// </summary>
        private static bool CrearGrupo_Comprobar_TabSys(string tcTipoBd, string tcNombreBd, string tcComentario = "")
        {
            // Comprobar que la base de datos compruebe tabla TABSYS con todos sus campos necesarios y tenga datos
            DataTable dtConf = new DataTable();
            // Checking that the table exists first keeps the select below from running against a
            // missing table.
            if (!DB._SQLExisteTablaBBDD(tcNombreBd, "tabsys"))
            {
                _Error_Message = "No se ha detectado la existencia de la tabla TABSYS en la base de datos de " + tcTipoBd + " " + tcComentario.Trim() + " (" + tcNombreBd + ") del grupo origen " + _GrupoOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // Rows are ordered by basedatos and tabla, but only the row count is used here. Rows
            // with an empty tabla don't count towards the required data.
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(tcNombreBd, "tabsys") + " where tabla!='' order by basedatos,tabla", ref dtConf);
            // An existing but empty tabsys fails with its own message, different from the
            // missing-table case.
            if (dtConf.Rows.Count == 0)
            {
                _Error_Message = "Se ha detectado la existencia de la tabla TABSYS en la base de datos " + tcTipoBd + " " + tcComentario.Trim() + " (" + tcNombreBd + ") del grupo origen " + _GrupoOrigen + ", pero ésta no tiene ningún registro y debería tener datos.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns how many characters the codigo column of tcTabla in tcBd takes, using the top
        /// row when sorted descending, and never less than tnAnchoMinimo. tcComentLog is only used
        /// in the log text.
        /// </summary>
        private static int CrearGrupo_Obtener_LenCampo(string tcBd, string tcTabla, string tcComentLog, int tnAnchoMinimo)
        {
            DataTable dt = new DataTable();
            int lnLen = 0;

            // Reads a single codigo: the greatest one in the column's sort order. Its length is
            // taken as the field width.
            DB.SQLExec("select top 1 codigo from " + DB.SQLDatabaseReal(tcBd, tcTabla) + " order by codigo desc", ref dt);
            if (dt.Rows.Count == 1)
            {
                // The length comes from the string as returned, with no trim. Any padding the
                // column returns is counted too.
                lnLen = Convert.ToString(dt.Rows[0]["codigo"]).Length;
                // Example with minimum 8: a top code "43000012" gives 8 and is kept; a top code
                // "4300" gives 4, which is raised to 8 and logged as anomalous.
                if (lnLen < tnAnchoMinimo)
                { // tenemos de mínimo los dígitos que desea el usuario
                    lnLen = tnAnchoMinimo;
                    if (_Log)
                    {
                        Guardar_Mensaje("Núm. dígitos " + tcComentLog + " = " + lnLen.ToString().Trim() + " obtenido de forma anómala.");
                    }
                }
                else
                {
                    if (_Log)
                    {
                        Guardar_Mensaje("Núm. dígitos " + tcComentLog + " = " + lnLen.ToString().Trim());
                    }
                }
            }
            else
            {
                // An empty table, or any result other than exactly one row, falls back to the
                // minimum width and logs it with the "(2)" marker so it can be told apart from the
                // short-code case.
                lnLen = tnAnchoMinimo;
                if (_Log)
                {
                    Guardar_Mensaje("Núm. dígitos " + tcComentLog + " = " + lnLen.ToString().Trim() + " obtenido de forma anómala (2).");
                }
            }

            return lnLen;
        }
        /// <summary>
        /// Checks that exercise tcEjerNuevo can be created in group tcGrupoOrigen by copying
        /// exercise tcEjerOrigen. On the way it fills the fields later steps use: group and common
        /// database names, origin and new exercise database names and suffix, add-on list, backup
        /// folder, field widths, origin period dates, account prefixes, company code, name and CIF,
        /// and the owner user. The order matters because later steps rely on values found earlier.
        /// </summary>
        private static bool CrearEjercicio_Comprobaciones_Previas(string tcGrupoOrigen, string tcEjerOrigen, string tcEjerNuevo)
        {
            DataTable dt = new DataTable();

            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO COMPROBACIONES PREVIAS ANTES DE PROCEDER A LA CREACION DEL NUEVO EJERCICIO" + Environment.NewLine);
            }

            // Set first because the error messages here and in CrearGrupo_Comprobar_TabSys include
            // it.
            _GrupoOrigen = tcGrupoOrigen;

            // con el grupo vamos a obtener el nombre de la base de datos comunes del grupo origen y la confDb de numeración
            _DbComunesGrOrigen = "COMU" + tcGrupoOrigen.Trim();
            // A new exercise stays in its own group, so the new common database name is the origin
            // one. The consistency check near the end depends on this.
            _DbComunesGrNuevo = _DbComunesGrOrigen;
            // The trimmed group code gives the common database name. If that database is missing,
            // nothing else in the group can be read.
            if (!DB._SQLExisteBBDD(_DbComunesGrOrigen))
            {
                _Error_Message = "No se ha detectado en el servidor SQL la base de datos de COMUNES (" + _DbComunesGrOrigen + ") asociada al grupo origen  (" + _GrupoOrigen + "), no se creará el ejercicio " + tcEjerNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("Base de datos de COMUNES del grupo origen: " + _DbComunesGrOrigen);
                    Guardar_Mensaje("Base de datos de COMUNES del grupo origen existe en el servidor SQL.");
                }
            }

            // obtener bases de datos addons del grupo origen
            if (_Log)
            {
                Guardar_Mensaje("Obteniendo bases de datos de Add-ons de grupo origen " + _GrupoOrigen + " (COMU" + _GrupoOrigen + ")");
            }
            // Fills the origin group's add-on list (nom_conex and nombre from modulos). It is only
            // logged here, not checked.
            DB.SQLExec("select nom_conex,nombre from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "modulos"), ref _dtBdAddonsGrOrigen);
            if (_Log)
            {
                Guardar_Mensaje("Detectados " + _dtBdAddonsGrOrigen.Rows.Count.ToString() + " Add-ons.");
                foreach (DataRow tr in _dtBdAddonsGrOrigen.Rows)
                {
                    Guardar_Mensaje(Convert.ToString(tr["nom_conex"]));
                }
            }

            // buscar el nombre de la base de datos del ejercicio en CODCOM.ejercici en el grupo origen tcEjerOrigen
            dt = new DataTable();
            _DbEjerGrOrigen = "";
            if (_Log)
            {
                Guardar_Mensaje("Obteniendo base de datos de ejercicio " + tcEjerOrigen + " de " + _DbComunesGrOrigen + ".EJERCICI");
            }
            // Looks up the origin exercise by its [any] value in the group's ejercici table.
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "ejercici") + " where [any]=" + DB.SQLString(tcEjerOrigen.Trim()), ref dt);
            // Exactly one row is needed. No match and duplicate matches both fail, because neither
            // gives one database name.
            if (dt.Rows.Count == 1)
            {
                // The trimmed conexion value is the name of the origin exercise database, used by
                // every later query on exercise tables.
                _DbEjerGrOrigen = Convert.ToString(dt.Rows[0]["conexion"]).Trim();
                if (_Log)
                {
                    Guardar_Mensaje("Base de datos de EJERCICIO origen: " + _DbEjerGrOrigen);
                }
            }
            else
            {
                _Error_Message = "No se ha podido averiguar el nombre de la base de datos de ejercicio " + tcEjerOrigen + " en el grupo " + _GrupoOrigen + ", imposible crear ejercicio " + tcEjerNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // The ejercici row must point to a database that actually exists on the server.
            if (!DB._SQLExisteBBDD(_DbEjerGrOrigen))
            { // comprobar que tanto la base de datos de origen y destino de ejercicios existan o no existan respectivamente
                _Error_Message = "La base de datos de EJERCICIO " + _DbEjerGrOrigen + " que se utilizará como origen de la creación de ejercicio no existe en el servidor, imposible crear ejercicio.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("La base de datos de ejercicio " + _DbEjerGrOrigen + " que se utilizará como origen para la creación del ejercicio existe en el servidor SQL: OK");
                }
            }

            if (_Log)
            {
                Guardar_Mensaje("Verificando la inexistencia del ejercicio " + tcEjerNuevo + " que se pretende crear " + tcEjerNuevo);
            }
            // Any row for the new [any] value means the exercise is already registered in this
            // group, so it is not created a second time.
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "ejercici") + " where [any]=" + DB.SQLString(tcEjerNuevo.Trim()), ref dt);
            if (dt.Rows.Count >= 1)
            {
                _Error_Message = "El ejercicio que se pretende crear " + tcEjerNuevo + " ya existe en la tabla de ejercicios del grupo " + _GrupoOrigen + ",  imposible crear ejercicio " + tcEjerNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // obtener sufijo de la base de datos del ejercicio origen, debe tener 2 dígitos
            _SufiBdEjerGrNuevo = _DbEjerGrOrigen.Substring(4, 2);
            // Characters 4 and 5 of the origin database name are kept as the suffix. A name
            // shorter than six characters makes Substring throw instead of reaching this check. A
            // suffix containing spaces fails here because trimming shortens it.
            if (_SufiBdEjerGrNuevo.Trim().Length != 2)
            {
                _Error_Message = "El sufijo del nombre de la base de datos del ejercicio origen " + _DbEjerGrOrigen + " no tiene el formato, debería tener 2 carácteres: " + _SufiBdEjerGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // creamos las propiedades nombre de base de datos del ejercicio con el año a crear y los 2 dígitos del sufijo de la base de datos de ejercicio origen
            // para poderlo usar en unos cálculos posteriores de naming bbdd add-ons.
            _DbEjerGrNuevo = tcEjerNuevo.Trim() + _SufiBdEjerGrNuevo.Trim();
            // The new database name is the trimmed new exercise value plus the origin suffix, e.g.
            // origin "ABCD12" and new exercise "2025" give "202512".
            if (string.IsNullOrWhiteSpace(_DbEjerGrNuevo))
            {
                _Error_Message = "No se ha podido obtener el nombre de la base de datos de ejercicio a crear,  imposible crear ejercicio " + tcEjerNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("Asignado nombre a base de datos de EJERCICIO a crear: " + _DbEjerGrNuevo);
                }
            }

            // Unlike the origin check, this one fails when the database already exists, so an
            // existing database is not overwritten.
            if (DB._SQLExisteBBDD(_DbEjerGrNuevo))
            { // comprobar que tanto la base de datos de origen y destino de ejercicios existan o no existan respectivamente
                _Error_Message = "La base de datos " + _DbEjerGrNuevo + " correspondiente al ejercicio nuevo a crear en el grupo (" + tcGrupoOrigen + ") ya existe en el servidor, imposible crear ejercicio.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("La base de datos de EJERCICIO " + _DbEjerGrNuevo + " que se creará para el nuevo ejercicio no existe en el servidor SQL: OK");
                }
            }

            // carpeta de backup de SQL
            _CarpetaBackupServidorSql = DB._SQLRutaBackup();
            // The backup folder reported by the server is needed later. An empty answer stops the
            // process.
            if (string.IsNullOrWhiteSpace(_CarpetaBackupServidorSql))
            {
                _Error_Message = "No se ha podido averiguar la carpeta de Backup del servidor SQL.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("Obtenida ruta de Backup en el servidor SQL " + _CarpetaBackupServidorSql + ": OK");
                }
            }

            // obtener anchura de campos ligados a la base de datos comunes de grupo
            // CUENTA, MARCA, FAMILIA, VENDEDOR, ALMACEN
            if (_Log)
            {
                Guardar_Mensaje("Obteniendo nº de dígitos anchura de campos CUENTA, MARCA, FAMILIA, VENDEDOR, ALMACEN según base de datos de ejercicio origen.");
            }
            // Widths are measured in the origin exercise database. Account codes get a minimum of
            // 8 characters and marca, familia, vendedor and almacen a minimum of 2. These calls
            // never fail the check; they only fall back to the minimum.
            _LenCuenta = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "cuentas", "cuenta contable", 8);
            _LenMarca = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "marcas", "marca", 2);
            _LenFamilia = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "familias", "familia", 2);
            _LenVendedor = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "vendedor", "vendedor", 2);
            _LenAlmacen = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "almacen", "almacén", 2);

            // detectar ejercicio por defecto en grupo origen
            if (_Log)
            {
                Guardar_Mensaje("Detectando ejercicio predeterminado en grupo origen.");
            }
            // The origin exercise row is read again to get its period. No row means failure, and
            // with several rows only the first is used.
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "ejercici") + " where [any]=" + DB.SQLString(tcEjerOrigen), ref dt);
            if (dt.Rows.Count == 0)
            {
                _Error_Message = "No se ha detectado ejercicio origen en la tabla de ejercicios del grupo " + _GrupoOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            // fechas de inicio y fin del EJERCICIO origen
            _FechaIniEjerOrigen = Convert.ToDateTime(dt.Rows[0]["periodoini"]);
            _FechaFinEjerOrigen = Convert.ToDateTime(dt.Rows[0]["periodofin"]);

            // obtener prefijos de las cuentas contables de clientes, proveedores, acreedores, bancos, compras y ventas
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "codcom"), ref dt);
            // Only the first codcom row is used. Each prefix is the first three characters of its
            // column, e.g. "4300000" gives "430". A value shorter than three characters makes
            // Substring throw.
            if (dt.Rows.Count > 0)
            { // obtener prefijos
                _PrefijoCli3 = Convert.ToString(dt.Rows[0]["cliente"]).Substring(0, 3);
                _PrefijoPro3 = Convert.ToString(dt.Rows[0]["proveed"]).Substring(0, 3);
                _PrefijoAcr3 = Convert.ToString(dt.Rows[0]["acreed"]).Substring(0, 3);
                _PrefijoBan3 = Convert.ToString(dt.Rows[0]["banco"]).Substring(0, 3);
                _PrefijoCaj3 = Convert.ToString(dt.Rows[0]["caja"]).Substring(0, 3);
                _PrefijoCom3 = Convert.ToString(dt.Rows[0]["compra"]).Substring(0, 3);
                _PrefijoVen3 = Convert.ToString(dt.Rows[0]["venta"]).Substring(0, 3);
                _PrefijoDeudor3 = Convert.ToString(dt.Rows[0]["deudor"]).Substring(0, 3);
                // Catches values whose first three characters are blank. Every one of the eight
                // prefixes, including caja and deudor, must have content.
                if (string.IsNullOrWhiteSpace(_PrefijoCli3) || string.IsNullOrWhiteSpace(_PrefijoPro3) || string.IsNullOrWhiteSpace(_PrefijoAcr3) || string.IsNullOrWhiteSpace(_PrefijoBan3) || string.IsNullOrWhiteSpace(_PrefijoCom3) || string.IsNullOrWhiteSpace(_PrefijoVen3) || string.IsNullOrWhiteSpace(_PrefijoCaj3) || string.IsNullOrWhiteSpace(_PrefijoDeudor3))
                {
                    _Error_Message = "No se ha podido detectar los prefijos de 3 dígitos para alguna de las cuentas contables de clientes, deudores, proveedores, acreedores, bancos, compras o ventas en el grupo origen " + _GrupoOrigen + ", alguno de ellos está vacío.";
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
            }
            else
            {
                _Error_Message = "No se ha podido detectar los prefijos de 3 dígitos para alguna de las cuentas contables de clientes, deudores, proveedores, acreedores, bancos, compras o ventas. No hay registros en COMUNES.CODCOM en el grupo origen " + _GrupoOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // detectar empresa y nombre de empresa del ejercicio origen
            DB.SQLExec("select codigo, nombre, cif from " + DB.SQLDatabaseReal(_DbEjerGrOrigen, "empresa") + " where codigo='01'", ref dt);
            // Company "01" is used when it exists. Otherwise the company with the lowest codigo in
            // the exercise's empresa table is used.
            if (dt.Rows.Count == 1 && Convert.ToString(dt.Rows[0]["codigo"]) == "01")
            {
                _EmpresaGrNuevo = "01";
            }
            else
            {
                // Fallback query. An empty empresa table is the only case that fails here.
                DB.SQLExec("select codigo,nombre,cif from " + DB.SQLDatabaseReal(_DbEjerGrOrigen, "empresa") + " order by codigo", ref dt);
                if (dt.Rows.Count == 0)
                {
                    _Error_Message = "No se ha detectado ningún registro en la tabla EMPRESA de la base de datos de ejercicio " + _DbEjerGrOrigen + " del grupo origen  " + _GrupoOrigen + ", no se creará el ejercicio.";
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
                _EmpresaGrNuevo = Convert.ToString(dt.Rows[0]["codigo"]);
            }
            // dt holds the result of whichever query ran last, so name and CIF always come from
            // the same row as the chosen code.
            _NombreEmpresa = Convert.ToString(dt.Rows[0]["nombre"]);
            _CifEmpresa = Convert.ToString(dt.Rows[0]["cif"]);

            // detectar user para ser propietario de la base de datos creada.
            if (string.IsNullOrWhiteSpace(_UserPropBdGrNuevo))
            {
                // A fixed login name is used as database owner only when no owner was set before
                // this method ran.
                _UserPropBdGrNuevo = "Sage50";
            }

            // Collects the names of every empty field, not just the first, so one message lists
            // them all separated by spaces.
            string lcMessage = "";
            // comprobar que no hay nada vacío
            if (string.IsNullOrWhiteSpace(_GrupoOrigen)) { lcMessage += "_GrupoOrigen "; }
            if (string.IsNullOrWhiteSpace(_DbComunesGrOrigen)) { lcMessage += "_DbComunesGrOrigen "; }
            if (string.IsNullOrWhiteSpace(_DbComunesGrNuevo)) { lcMessage += "_DbComunesGrNuevo "; }
            if (string.IsNullOrWhiteSpace(_DbEjerGrOrigen)) { lcMessage += "_DbEjerGrOrigen "; }
            if (string.IsNullOrWhiteSpace(_DbEjerGrNuevo)) { lcMessage += "_DbEjerGrNuevo "; }
            if (string.IsNullOrWhiteSpace(_CarpetaBackupServidorSql)) { lcMessage += "_CarpetaBackupServidorSql "; }
            if (string.IsNullOrWhiteSpace(_EmpresaGrNuevo)) { lcMessage += "_EmpresaGrNuevo "; }
            if (string.IsNullOrWhiteSpace(_SufiBdEjerGrNuevo)) { lcMessage += "_SufiBdEjerGrNuevo "; }
            // Any collected name fails the check. Most of these were already checked above, so
            // this mainly guards the final state as a whole.
            if (!string.IsNullOrWhiteSpace(lcMessage))
            {
                _Error_Message = "Al finalizar las comprobaciones previas a la creación del ejercicio se han detectado propiedades internas sin valor: " + lcMessage;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // comprobar que coinciden las bases de datos de COMUNES de origen y destino
            if (_DbComunesGrOrigen != _DbComunesGrNuevo)
            {
                // Origin and new common database names must match for a new exercise, since the
                // exercise is added to the same group.
                _Error_Message = "Al finalizar las comprobaciones previas a la creación del ejercicio se ha detectado diferente valor para los nombres de la base de datos de COMUNES de grupo origen y destino que para la creación de un nuevo ejercicio deberían coincidir: " + _DbComunesGrOrigen + " " + _DbComunesGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // comprobar que no tienen valor igual ciertas propiedades
            if (_DbEjerGrOrigen == _DbEjerGrNuevo)
            {
                // The new exercise database name must differ from the origin name, otherwise the
                // copy would target the source database.
                _Error_Message = "Al finalizar las comprobaciones previas a la creación del ejercicio se ha detectado identico valor en los nombres de bases de datos de EJERCICIO del ejercicio origen y del ejercicio nuevo a crear: " + _DbEjerGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            // Comprobar que la base de datos comunes del grupo origen compruebe tabla TABSYS con todos sus campos necesarios y tenga datos
            if (_Log)
            {
                Guardar_Mensaje("Verificando la existencia de la tabla TABSYS en las bases de datos COMUNES y ADDOns del grupo origen.");
            }
            // Only the origin COMUNES database is checked for tabsys here. Its failure message is
            // already set and logged by the helper, so this just returns false.
            if (!CrearGrupo_Comprobar_TabSys("COMUNES", _DbComunesGrOrigen, ""))
            {
                return false;
            }
            else
            {
                if (_Log)
                {
                    Guardar_Mensaje("Existe la tabla TABSYS en la bases de datos COMUNES (" + _DbComunesGrOrigen.Trim() + ") del grupo origen para la creación de nuevo ejercicio: OK.");
                }
            }

            if (_Log)
            {
                Guardar_Mensaje("Comprobaciones previas a la creación del ejercicio satisfactorias: OK." + Environment.NewLine);
                Guardar_Mensaje("FIN PROCESO COMPROBACIONES PREVIAS ANTES DE PROCEDER A LA CREACION DEL NUEVO EJERCICIO" + Environment.NewLine);
            }

            // Reached only when every check passed and all the fields above have been filled.
            return true;
        }
    }
}
