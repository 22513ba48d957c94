using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Linq;

namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        //Comprobar la existencia masiva de las bases de datos previo a la creación del grupo
        /// <summary>
        /// Función que comprueba que se pueda crear el nuevo grupo.
        /// </summary>
        /// Se comprueba si ya existe la base de datos del ejercicio, si existe alguna base de datos de gestión
        /// con el mismo sufijo entre 15 ejercicios anteriores y 15 posteriores, y si existe alguna de las bases
        /// de datos de los addons.
        /// 
        /// Si hay alguna base de datos en el servidor se devuelve true, false en caso contrario.
        /// <param name="tcEjerNuevo">Ejercicio a crear</param>
        /// <param name="tcSufijo">Sufijo de las bases de datos</param>
        /// <returns>True si encuentra alguna base de datos, false en caso contrario</returns>
        private static Boolean CrearGrupo_Comprobar_Existencia_BdNuevas(string tcEjerNuevo, string tcSufijo)
        {
            // The checks run in order: the exact exercise database, then other exercises within
            // ±15 years with the same suffix, then each source addon. The first hit returns true,
            // so later checks are skipped and only that hit is logged.
            Boolean lbResultado = false;
            //Parametros de entrada.
            string lcBbddNueva = tcEjerNuevo + tcSufijo;
            lbResultado = DB._SQLExisteBBDD(lcBbddNueva);
            if (lbResultado)//Si existe la BBDD del ejercicio
            {
                if (_Log)
                {
                    Guardar_Mensaje("La base de datos " + lcBbddNueva + " para el ejercicio a crear en el grupo ya existe en el servidor SQL.");
                }
                return true;
            }
            //CASO DE Comprobación de ejercicios en otras instalaciones. 
            int liEjerNuevo = Convert.ToInt16(tcEjerNuevo);
            // The year is parsed as a 16-bit integer, so a non-numeric year throws a
            // FormatException and a value outside the Int16 range throws an OverflowException. The
            // window spans 15 years either side and is built as text: year 2024 with suffix "AB"
            // gives the bounds "2009AB" and "2039AB".
            string lcEjerciciosMin = Convert.ToString(liEjerNuevo - 15) + tcSufijo;//La variable decimal la ponemos por defecto a 15 años anteriores.
            string lcEjerciciosMax = Convert.ToString(liEjerNuevo + 15) + tcSufijo;//La variable decimal la ponemos por defecto a 15 años posterior.
            lbResultado = CrearGrupo_ExistenBdsGestion(lcEjerciciosMin, lcEjerciciosMax);
            if (lbResultado)//Si Existe la BBDD de la gestión 
            {
                if (_Log)
                {
                    Guardar_Mensaje("La base de datos " + lcBbddNueva + " para el ejercicio a crear en el grupo ya está asignada en otra instalación.");
                }
                return true;
            }

            //No deben de existir las bases de datos


            //ADDONS
            string lcNombreAddon = "";
            foreach (DataRow dr in _dtBdAddonsGrOrigen.Rows)
            {
                lcNombreAddon = Convert.ToString(dr["nombre"]).Trim().ToUpper();
                //Comprobar que la bd de ADDON no existe
                //Obtener nombre bd
                lcBbddNueva = lcNombreAddon.Trim();//Recogemos el nombre de la base datos, ya puede tener sufijo 
                // Addon database names are normalised to exactly six characters before the suffix
                // is added. Longer names are cut and shorter ones are padded with '0', so "ZHA"
                // becomes "ZHA000" plus the suffix.
                if (lcBbddNueva.Length > 6)//Nos quedamos solo con las 6 primeras
                {
                    lcBbddNueva = lcBbddNueva.Substring(0, 6);// "ZHA_000"
                }
                //Dar formato
                lcBbddNueva = lcBbddNueva.PadRight(6, '0') + tcSufijo;
                lbResultado = DB._SQLExisteBBDD(lcBbddNueva);
                if (lbResultado)//Si Existe la BBDD de ADDON
                {
                    if (_Log)
                    {
                        Guardar_Mensaje("La base de datos " + lcBbddNueva + " a crear en el grupo correspondiente al Addon de " + lcNombreAddon + " ya existe en el servidor SQL.");
                    }
                    return true;
                }
            }

            return false;//Si no ha encontrado ninguna BBDD
        }

        //Ver si existen en el servidor SQL al menos una de las bdd del grupo en cuestión, si es así devuelve Verdadero, sino Falso
        //Mirar el conflicto con el resto de grupos
        public static Boolean CrearGrupo_ExistenBdsGestion(string tcNombreBBDDMin, string tcNombreBBDDMax)
        {
            Boolean resul = false;
            string lcResul = string.Empty;
            DataTable ldtSQLResul = new DataTable();

            //Comprobamos que existan los parámetros
            tcNombreBBDDMin = tcNombreBBDDMin.Trim();
            tcNombreBBDDMax = tcNombreBBDDMax.Trim();
            if (string.IsNullOrWhiteSpace(tcNombreBBDDMin) || string.IsNullOrWhiteSpace(tcNombreBBDDMax))
            {
                //Si no lo están devolvemos False
                return resul;
            }
            

            //Luego buscamos si ya existe la base de datos y si es así salimos de la función
            String lcSufiEjerNuevo = "";
            //La función debe ejecutarse o con sufijos iguales o desde la consola, comprobar esta parte de código
            if (tcNombreBBDDMin.Length == tcNombreBBDDMax.Length)
            {
                int liLength = tcNombreBBDDMin.Length;
                lcSufiEjerNuevo = tcNombreBBDDMin.Substring(liLength - 2, 2);
            }
            //Nueva select de todas las Bases de Datos posibles
            resul = DB.SQLExec("IF EXISTS (SELECT 1 FROM [master].sys.databases " +
                " WHERE name >= " + DB.SQLString(tcNombreBBDDMin) +
                " and name <= " + DB.SQLString(tcNombreBBDDMax) +
                " and right(name,2)=" + DB.SQLString(lcSufiEjerNuevo) + ")" +
                "  SELECT 1 AS ExisteBBDD ELSE SELECT 0 AS ExisteBBDD ", ref ldtSQLResul);

            // If the query fails, SQLExec returns false and that false is returned as "no database
            // found", so a failed check does not block group creation.
            if (resul && ldtSQLResul.Rows.Count > 0)
            {
                resul = Convert.ToBoolean(ldtSQLResul.Rows[0]["ExisteBBDD"]);
            }
            return resul;
        }

        private static void Proc_Adicional_ComunesGrNuevo()
        {
            // Only the first four characters of RUTA, RUTASER and CONEXION are kept, and '@@' is
            // appended to each. In modulos, NOM_CONEX and TABLAS keep six characters. Every row in
            // both tables is updated, with no WHERE clause.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_DbComunesGrNuevo, "ejercici") +
            " SET RUTA=LEFT(RUTA,4)+'@@', RUTASER=LEFT(RUTASER,4)+'@@', CONEXION=LEFT(CONEXION,4)+'@@'");

            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_DbComunesGrNuevo, "modulos") + " SET NOM_CONEX=LEFT(NOM_CONEX,6)+'@@', TABLAS=LEFT(TABLAS,6)+'@@'");
        }

        //Devolver si se ha realizado la copia de todas las BBDD
        private static Boolean CrearGrupo_RestoreBds()
        {
            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO DE RESTAURACIÓN DE BASES DE DATOS." + Environment.NewLine);
            }

            //COMUNES
            if (!Restore_Bd(_DbComunesGrOrigen, _DbComunesGrNuevo, "COMUNES"))
            {
                return false;
            }
            // This runs right after COMUNES is restored and before EJERCICIO, so the restored
            // COMUNES copy is rewritten even if a later restore fails.
            Proc_Adicional_ComunesGrNuevo();

            //EJERCICIO
            if (!Restore_Bd(_DbEjerGrOrigen, _DbEjerGrNuevo, "EJERCICIO"))
            {
                return false;
            }

            //ADDONS
            string lcBbddOrigenAddon = "";
            string lcBbddDestinoAddon = "";
            string lcAddon = "";
            // The addon targets follow the source rows, each taking the new exercise suffix.
            foreach (DataRow dr in _dtBdAddonsGrOrigen.Rows)
            {
                lcAddon = Convert.ToString(dr["nombre"]).Trim();
                lcBbddOrigenAddon = Convert.ToString(dr["nom_conex"]).Trim();

                //Nombre bd destino: [Nombre Conexión-2Primeros caracteres del ejercicio]+ nuevo sufijo
                lcBbddDestinoAddon = lcBbddOrigenAddon.Substring(0, lcBbddOrigenAddon.Length - 2);
                lcBbddDestinoAddon += _SufiBdEjerGrNuevo;

                if (!Restore_Bd(lcBbddOrigenAddon, lcBbddDestinoAddon, "el módulo del Add-On de " + lcAddon))
                {
                    return false;
                }
            }

            if (_Log)
            {
                Guardar_Mensaje("Proceso de restauración de base de datos finalizado correctamente." + Environment.NewLine);
                Guardar_Mensaje("FIN PROCESO DE RESTAURACIÓN DE BASES DE DATOS." + Environment.NewLine);
            }

            return true;
        }

        //Devolver si el borrado es satisfactorio
        private static Boolean CrearGrupo_BorrarBdsNuevas()
        {
            // Cleanup tries every database even after a failed removal, and the combined result is
            // false if any removal failed. A database is removed only if its name is set and it
            // exists, so cleanup can run at any stage of creation.
            Boolean lbResul = true;
            Boolean lbLocalResul = false;
            //Si la bdd existe, la borramos
            if (!string.IsNullOrWhiteSpace(_DbComunesGrNuevo) && DB._SQLExisteBBDD(_DbComunesGrNuevo))
            {
                if (_Log)
                {
                    Guardar_Mensaje("Proceso de creación de grupo no se pudo ejecutar correctamente, eliminando base de datos de COMUNES del nuevo grupo que se pretendía crear " + _DbComunesGrNuevo + " debido a un fallo en el proceso.");
                }
                // Each removal is given its own new connection built from DB.Conexion.
                lbLocalResul = DB._DBRemove(new SqlConnection(DB.Conexion), _DbComunesGrNuevo);
                //Si lbLocalResul es falso, lbResul pasa a falso siempre
                lbResul = lbLocalResul & lbResul;
                if (_Log)
                {
                    if (lbLocalResul)
                    {
                        Guardar_Mensaje("Base de datos de COMUNES " + _DbComunesGrNuevo + "  eliminada correctamente.");
                    }
                    else
                    {
                        Guardar_Mensaje("Base de datos de COMUNES " + _DbComunesGrNuevo + " no se pudo eliminar correctamente.");
                    }
                }

            }

            if (!string.IsNullOrWhiteSpace(_DbEjerGrNuevo) && DB._SQLExisteBBDD(_DbEjerGrNuevo))
            {
                if (_Log)
                {
                    Guardar_Mensaje("Proceso de creación de grupo no se pudo ejecutar correctamente, eliminando base de datos de EJERCICIO del nuevo grupo que se pretendía crear " + _DbEjerGrNuevo + " debido a un fallo en el proceso.");
                }
                lbLocalResul = DB._DBRemove(new SqlConnection(DB.Conexion), _DbEjerGrNuevo);
                //Si lbLocalResul es falso, lbResul pasa a falso siempre
                lbResul = lbLocalResul & lbResul;
                if (_Log)
                {
                    if (lbLocalResul)
                    {
                        Guardar_Mensaje("Base de datos de EJERCICIO " + _DbEjerGrNuevo + "  eliminada correctamente.");
                    }
                    else
                    {
                        Guardar_Mensaje("Base de datos de EJERCICIO " + _DbEjerGrNuevo + " no se pudo eliminar correctamente.");
                    }
                }
            }

            // The new addon table may be null or empty if the process failed before it was filled.
            // In that case addon removal is skipped.
            if (_dtBdAddonsGrNuevo != null && _dtBdAddonsGrNuevo.Rows.Count > 0)
            {
                string lcBbddAddon = "";
                string lcNombreAddon = "";
                foreach (DataRow dr in _dtBdAddonsGrNuevo.Rows)
                {
                    lcBbddAddon = Convert.ToString(dr["nom_conex"]).Trim();
                    lcNombreAddon = Convert.ToString(dr["nombre"]).Trim();
                    //Si la bdd existe, la borramos
                    if (!string.IsNullOrWhiteSpace(lcBbddAddon) && DB._SQLExisteBBDD(lcBbddAddon))
                    {
                        if (_Log)
                        {
                            Guardar_Mensaje("Proceso de creación de grupo no se pudo ejecutar correctamente, eliminando base de datos del ADDON del " + lcNombreAddon + " " + lcBbddAddon + " debido a un fallo en el proceso.");
                        }
                        lbLocalResul = DB._DBRemove(new SqlConnection(DB.Conexion), lcBbddAddon);
                        //Si lbLocalResul es falso, lbResul pasa a falso siempre
                        lbResul = lbLocalResul & lbResul;
                        if (_Log)
                        {
                            if (lbLocalResul)
                            {
                                Guardar_Mensaje("Base de datos de AddOn de " + lcNombreAddon + " " + lcBbddAddon + " eliminada correctamente.");
                            }
                            else
                            {
                                Guardar_Mensaje("Base de datos de Addon de " + lcNombreAddon + " " + lcBbddAddon + " no se pudo eliminar correctamente.");
                            }
                        }
                    }
                }
            }

            return lbResul;
        }

        //Devolver si se ha realizado la copia de todas las BBDD
        private static Boolean CrearGrupo_BackupsBds()
        {
            ActualizarBarraProgreso();

            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO COPIA DE BASES DE DATOS." + Environment.NewLine);
            }

            //COMUNES
            bool lbResBackup = Backup_Bd(_DbComunesGrOrigen, "COMUNES");
            ActualizarBarraProgreso();

            if (!lbResBackup)
            {
                return false;
            }

            //EJERCICIO
            Boolean lbBackup = Backup_Bd(_DbEjerGrOrigen, "EJERCICIO");
            ActualizarBarraProgreso();
            if (!lbBackup)
            {
                return false;
            }


            //ADDON
            string lcBbdd = "";
            string lcNombreAddon = "";

            // Addon backups take their names from nom_conex as stored, without the six-character
            // normalisation used in the existence check.
            foreach (DataRow dr in _dtBdAddonsGrOrigen.Rows)
            {
                //Nombre bd
                lcBbdd = Convert.ToString(dr["nom_conex"]).Trim();
                lcNombreAddon = Convert.ToString(dr["nombre"]).Trim().ToUpper();
                if (!Backup_Bd(lcBbdd, "Add-On " + lcNombreAddon))
                {
                    return false;
                }
            }
            ActualizarBarraProgreso();

            if (_Log)
            {
                Guardar_Mensaje("Proceso de copia de bases de datos del grupo origen finalizado correctamente." + Environment.NewLine);
                Guardar_Mensaje("FIN PROCESO COPIA DE BASES DE DATOS." + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            return true;
        }

        //Creación del nuevo grupo

        /// <summary>
        /// Devolver si la creación de las bases de datos del ejercicio es correcta. 
        /// </summary>
        /// <returns>True si la creación es correcta, false en caso contrario</returns>
        /// 
        private static Boolean CrearEjercicio_CrearTablasBd()
        {
            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO CREACION DE TABLAS EN LA BASES DE DATOS DEL NUEVO EJERCICIO." + Environment.NewLine);
            }

            //Crear tablas en la bd del gestión

            if (!CrearGrupoEjer_CrearTablasBd("GESTION"))
            {
                return false;
            }

            if (_Log)
            {
                Guardar_Mensaje("FIN PROCESO CREACION DE TABLAS EN LA BASES DE DATOS DEL NUEVO EJERCICIO." + Environment.NewLine);
            }

            return true;
        }

        /// <summary>
        /// Creates only the exercise database of the new group and refuses an existing one. On
        /// success, ownership goes to _UserPropBdGrNuevo.
        /// </summary>
        private static Boolean CrearEjercicio_CrearBd()
        {
            if (_Log)
            {
                Guardar_Mensaje("Creando base de datos de EJERCICIO " + _DbEjerGrNuevo);
            }

            //Crear base datos de Ejercicio, si existe devolver error.
            if (DB._SQLExisteBBDD(_DbEjerGrNuevo))
            {
                _Error_Message = "La base de datos de EJERCICIO que se pretende crear " + _DbEjerGrNuevo + " ya existe, imposible crear base de datos de EJERCICIO.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            //Proceso de creación de la base de datos de EJERCIICIO.
            Boolean lbResul = DB._DBCreate(_DbEjerGrNuevo.Trim());
            if (!lbResul)
            {
                _Error_Message = "Se produjo un error al crear la base de datos de EJERCICIO " + _DbEjerGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return lbResul;
            }
            else
            {
                // Ownership is handed to the new group's owner only after a successful create. The
                // result of ALTER AUTHORIZATION is not checked.
                DB.SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + _DbEjerGrNuevo + "] TO " + _UserPropBdGrNuevo);
            }

            if (_Log)
            {
                Guardar_Mensaje("Base de datos de EJERCICIO " + _DbEjerGrNuevo + " creada correctamente.");
            }

            return lbResul;
        }

        /// <summary>
        /// Devuelve si ha cresdo correctamente las bases de datos del nuevo grupo
        /// </summary>
        /// <returns></returns>
        private static Boolean CrearGrupo_CrearBds()
        {
            string lcBbdd = "";
            string lcNombreAddon = "";
            //Crear base datos de COMUNES, si existe devolver error.
            if (_Log)
            {
                Guardar_Mensaje("Creando base de datos de COMUNES " + _DbComunesGrNuevo);
            }


            // Creating over an existing database is refused, so cleanup never removes a database
            // this run did not create. A refusal after COMUNES was created still leaves COMUNES in
            // place.
            if (DB._SQLExisteBBDD(_DbComunesGrNuevo.Trim()))
            {
                _Error_Message = "La base de datos de COMUNES " + _DbComunesGrNuevo + " ya existe, imposible crear base de datos.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            //Proceso de creación de la base de datos de COMUNES.
            Boolean lbResul = DB._DBCreate(_DbComunesGrNuevo.Trim());
            if (!lbResul)
            {
                _Error_Message = "Se produjo un error al crear la base de datos de COMUNES " + _DbComunesGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
            }
            else
            {
                DB.SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + _DbComunesGrNuevo + "] TO " + _UserPropBdGrNuevo);
            }

            // The first failure returns false. Databases already created by this method remain in
            // place until CrearGrupo_BorrarBdsNuevas removes them.
            if (!lbResul)
            {
                return false;
            }

            //Crear base datos de Ejercicio, si existe devolver error.
            if (_Log)
            {
                Guardar_Mensaje("Creando base de datos de EJERCICIO " + _DbEjerGrNuevo);
            }

            if (DB._SQLExisteBBDD(_DbEjerGrNuevo.Trim()))
            {
                _Error_Message = "La base de datos de EJERCICIO " + _DbEjerGrNuevo + " ya existe, imposible crear base de datos.";
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }
            //Proceso de creación de la base de datos de EJERCIICIO.
            lbResul = DB._DBCreate(_DbEjerGrNuevo.Trim());
            if (!lbResul)
            {
                _Error_Message = "Se produjo un error al crear la base de datos de EJERCICIO " + _DbEjerGrNuevo;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
            }
            else
            {
                DB.SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + _DbEjerGrNuevo + "] TO " + _UserPropBdGrNuevo);
            }

            if (!lbResul)
            {
                return false;
            }

            //Al no necesitar una conexión de comunes associada a las bdd de los addons ya no se creará esta bdd

            //ADDON(S)
            foreach (DataRow dr in _dtBdAddonsGrNuevo.Rows)
            {
                lcBbdd = Convert.ToString(dr["nom_conex"]).Trim();
                lcNombreAddon = Convert.ToString(dr["nombre"]).Trim();
                //Crear base datos de Conexión, si existe devolver error.
                if (_Log)
                {
                    Guardar_Mensaje("Creando base de datos de ADDON " + lcNombreAddon + " " + lcBbdd);
                }
                

                // Each addon database is checked and created in row order. A clash on a later
                // addon leaves the earlier addon databases in place.
                if (DB._SQLExisteBBDD(lcBbdd))
                {
                    _Error_Message = "La base de datos de ADDON " + lcNombreAddon + " " + lcBbdd + " ya existe, imposible crear base de datos.";
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
                else
                {
                    //Proceso de creación de la base de datos de Conexión.
                    lbResul = DB._DBCreate(lcBbdd);
                    if (!lbResul)
                    {
                        _Error_Message = "Se produjo un error al crear la base de datos del ADDON " + lcNombreAddon + " " + lcBbdd;
                        if (_Log)
                        {
                            Guardar_Mensaje(_Error_Message);
                        }
                    }
                    else
                    {
                        DB.SQLExec("ALTER AUTHORIZATION ON DATABASE::[" + lcBbdd + "] TO " + _UserPropBdGrNuevo);
                    }
                    if (!lbResul)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        //Creación indices y valores padrones
        /// <summary>
        /// Devuelve verdadero si la creación de los indices y los valores por defecto es correcta.
        /// Indices: Primario y secundario
        /// Valores por defecto: El contenido en "constr_defin"
        /// </summary>
        /// <param name="tcBdOrigen">Nombre de la Base de datos de origen</param> 
        /// <param name="tcBdNueva">Nombre de la Base de datos Destino</param>
        /// <param name="tcTabla">Nombre de la tabla en minusculas</param>
        /// <param name="tdtIndices">DataTable con la información de los Indices</param>
        /// <param name="tdtValsDefecto">Datable con la información de los Valores por Defecto</param>
        /// <returns></returns>
        private static Boolean CrearGrupoEjer_CrearIndices_ValsDefecto_Tabla(string tcBdOrigen, string tcBdNueva, string tcTabla, DataTable tdtIndices, DataTable tdtValsDefecto)
        {
            Boolean lbEsPrimario = false;
            string lcCode = ""; //Código que se ejecuta en la bd nueva
            string lcIndice = "";
            string lcColumnas = "";
            string lcValDefectoContenido = "";
            String lcCampoDefec = "";
            String lcTablaNombre = "";
            String lcWhere = "";

            //Inicializar variables
            tcTabla = tcTabla.ToLower().Trim();
            tcBdNueva = tcBdNueva.ToLower().Trim();
            tcBdOrigen = tcBdOrigen.ToLower().Trim();

            //Filtro por tabla
            lcWhere = string.IsNullOrEmpty(tcTabla.Trim()) ? "" : "tabla='" + tcTabla + "'";

            //Control de flujo de indices
            DataRow[] ldrIndice = tdtIndices.Select(lcWhere, "tabla, indice asc, indice_orden asc");
            // Grouping relies on the sort by tabla, indice and indice_orden. All columns of one
            // index must be adjacent and in key order, and the inner loop consumes rows until the
            // index name changes. The outer loop only advances through the inner loop, so each
            // pass consumes at least one row.
            int i = 0;

            while (i < ldrIndice.GetLength(0))
            {
                lcIndice = Convert.ToString(ldrIndice[i]["indice"]).Trim();
                lbEsPrimario = Convert.ToBoolean(ldrIndice[i]["indice_primario"]);
                lcTablaNombre = Convert.ToString(ldrIndice[i]["tabla"]).Trim();
                lcColumnas = "";

                //Recorerm el conjunto de datos para extraer los valores que sean uguales al indicador
                while (i < ldrIndice.GetLength(0) && Convert.ToString(ldrIndice[i]["indice"]).Trim() == lcIndice)
                {
                    //Añadimos la columna
                    lcColumnas += " [" + Convert.ToString(ldrIndice[i]["columna"]).Trim() + "] ASC, ";
                    i++;
                }
                //Eliminamos la coma sobrante
                if (!string.IsNullOrWhiteSpace(lcColumnas))
                {
                    // The columns are joined as " [a] ASC,  [b] ASC, ". Trim removes the trailing
                    // space and Substring drops the final comma, giving "[a] ASC,  [b] ASC".
                    lcColumnas = lcColumnas.Trim();
                    lcColumnas = lcColumnas.Substring(0, lcColumnas.Length - 1);
                }

                //Concateanreamos
                if (lbEsPrimario)
                {
                    // The source database name is used as a regular-expression pattern,
                    // case-insensitively, so primary-key names that embed the source database name
                    // take the new name. Non-primary index names are kept as they are.
                    lcIndice = Regex.Replace(lcIndice, tcBdOrigen, tcBdNueva, RegexOptions.IgnoreCase);

                    // Primary keys are created on filegroup [zallaviad] and nonclustered indexes on
                    // [zallaviai]. Both filegroups must exist in the new database or the whole
                    // batch fails.
                    lcCode += " ALTER TABLE [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "] ADD CONSTRAINT [" + lcIndice + "]" +
                        "  PRIMARY KEY CLUSTERED ( " + lcColumnas + ")  WITH ( STATISTICS_NORECOMPUTE = OFF,  IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)  ON [zallaviad]; ";
                }
                else
                {
                    lcCode += "CREATE NONCLUSTERED INDEX [" + lcIndice + "] ON [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "] " +
                         "(" + lcColumnas + ") WITH (STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [zallaviai]; ";
                }
            }


            //Agregamos los indices
            if (!string.IsNullOrWhiteSpace(lcCode) && !DB.SQLExec(lcCode))
            {
                if (string.IsNullOrEmpty(tcTabla))
                {
                    _Error_Message = "Error al crear los índices de la base de datos " + tcBdNueva;
                }
                else
                {
                    _Error_Message = "Error al crear los índices para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                }
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            //Agregamos los valores por defecto
            ldrIndice = tdtValsDefecto.Select(lcWhere);
            i = 0;
            lcCode = "";

            foreach (DataRow dr in ldrIndice)
            {
                lcValDefectoContenido = Convert.ToString(dr["constr_nombre"]).Trim();
                lcCampoDefec = Convert.ToString(dr["constr_defin"]).Trim();
                lcColumnas = Convert.ToString(dr["campo"]).Trim();
                lcTablaNombre = Convert.ToString(dr["tabla"]).Trim();
                lcValDefectoContenido = Regex.Replace(lcValDefectoContenido, tcBdOrigen, tcBdNueva, RegexOptions.IgnoreCase);
                // Each default keeps the source definition text verbatim. Only the constraint name
                // is rewritten from the source database name to the new one.
                lcCode += " ALTER TABLE [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "] ADD CONSTRAINT [" + lcValDefectoContenido + "] " +
                    " DEFAULT (" + lcCampoDefec + ") FOR [" + lcColumnas + "]; ";
            }
            //Agregamos los valores por defecto
            if (!string.IsNullOrWhiteSpace(lcCode) && !DB.SQLExec(lcCode))
            {
                if (string.IsNullOrEmpty(tcTabla))
                {
                    _Error_Message = "Error al crear los valores por defecto de la base de datos " + tcBdNueva;
                }
                else
                {
                    _Error_Message = "Error al crear los valores por defecto para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                }
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }


            return true;
        }

        private static Boolean CrearGrupoEjer_EliminarIndices_ValsDefecto_Tabla(string tcBdOrigen, string tcBdNueva, string tcTabla, DataTable tdtIndices, DataTable tdtValsDefecto)
        {
            //Quitar los indices y los valores por defecto
            Boolean lbEsPrimario = false;
            string lcCode = ""; //Código que se ejecuta en la bd nueva
            string lcIndice = "";
            string lcValDefectoContenido = "";
            string lcColumnas = "";
            string lcTablaNombre = "";
            String lcWhere = "";

            //Inicializar variables
            tcTabla = tcTabla.ToLower().Trim();
            tcBdNueva = tcBdNueva.ToLower().Trim();
            tcBdOrigen = tcBdOrigen.ToLower().Trim();

            //Borramos los indices de la base de datos Nueva
            lcWhere = string.IsNullOrEmpty(tcTabla.Trim()) ? "" : "tabla='" + tcTabla + "'";

            DataView ndvIndices = new DataView(tdtIndices);
            // The distinct projection on tabla, indice and indice_primario collapses the
            // per-column rows, so each index is dropped once.
            DataTable ldtIndices = ndvIndices.ToTable(true, new string[] { "tabla", "indice", "indice_primario" });

            foreach (DataRow dr in ldtIndices.Select(lcWhere, "tabla, indice asc"))
            {

                lbEsPrimario = Convert.ToBoolean(dr["indice_primario"]);
                lcIndice = Convert.ToString(dr["indice"]).Trim();
                lcTablaNombre = Convert.ToString(dr["tabla"]).Trim();
                if (lbEsPrimario)
                {
                    // String.Replace here is ordinal and case-sensitive, unlike the Regex.Replace
                    // used when creating. Because the source name has been lowercased, only
                    // lowercase occurrences in the constraint name are replaced.
                    lcIndice = lcIndice.Replace(tcBdOrigen, tcBdNueva);
                    lcCode += "ALTER TABLE [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "] DROP CONSTRAINT [" + lcIndice + "]; ";
                }
                else
                {
                    lcCode += "DROP INDEX [" + lcIndice + "] ON [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "]; ";
                }
            }
            if (!string.IsNullOrWhiteSpace(lcCode) && !DB.SQLExec(lcCode))
            {
                if (string.IsNullOrEmpty(tcTabla))
                {
                    _Error_Message = "Error al eliminar los índices de la base de datos " + tcBdNueva;
                }
                else
                {
                    _Error_Message = "Error al eliminar los índices para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                }
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            //Obtenemos los datos de los valores por defecto
            DataRow[] ldrResul = tdtValsDefecto.Select(lcWhere);
            lcCode = "";
            foreach (DataRow dr in ldrResul)
            {
                lcValDefectoContenido = Convert.ToString(dr["constr_nombre"]).Trim();
                lcValDefectoContenido = lcValDefectoContenido.Replace(tcBdOrigen, tcBdNueva);
                lcTablaNombre = Convert.ToString(dr["tabla"]).Trim();
                lcCode += " ALTER TABLE [" + tcBdNueva + "].[dbo].[" + lcTablaNombre + "] DROP CONSTRAINT [" + lcValDefectoContenido + "] ; ";
            }

            //Quitamos los valores por defecto
            if (!string.IsNullOrWhiteSpace(lcCode) && !DB.SQLExec(lcCode))
            {
                if (string.IsNullOrEmpty(tcTabla))
                {
                    _Error_Message = "Error al eliminar los valores por defecto de la base de datos " + tcBdNueva;
                }
                else
                {
                    _Error_Message = "Error al eliminar los valores por defecto para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                }
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }


            return true;
        }

        //Actualizar los nombres de los indices primarios
        internal static Boolean CrearGrupoEjer_Actualizar_Indices(string tcBdOrigen, string tcBdNueva, string tcTabla, DataTable tdtIndices)
        {
            string lcCode = "";
            string lcIndice = "";
            string lcIndiceNuevo = "";
            string lcWhere = "";

            //Inicializar variables
            tcTabla = tcTabla.ToLower().Trim();
            tcBdNueva = tcBdNueva.ToLower().Trim();
            tcBdOrigen = tcBdOrigen.ToLower().Trim();

            //Sólo los indices primarios
            lcWhere = "indice_primario " + (string.IsNullOrEmpty(tcTabla.Trim()) ? "" : " and tabla='" + tcTabla + "'");

            //Obtenemos los datos de renombrar los indxes 

            DataView ndvIndices = new DataView(tdtIndices);
            DataTable ldtIndices = ndvIndices.ToTable(true, new string[] { "tabla", "indice", "indice_primario" });

            foreach (DataRow dr in ldtIndices.Select(lcWhere, "tabla, indice asc"))
            {
                lcIndice = Convert.ToString(dr["indice"]).Trim();

                lcIndiceNuevo = Regex.Replace(lcIndice, tcBdOrigen, tcBdNueva, RegexOptions.IgnoreCase);

                // sp_rename with type 'object' renames constraints such as primary keys by their
                // current name in the database selected by USE.
                lcCode += " exec sp_rename '" + lcIndice + "', '" + lcIndiceNuevo + "', 'object'";
            }
            if (!string.IsNullOrWhiteSpace(lcCode))
            {
                //Forzamos el use antes de las ejecuciones porque sino no siempre realiza bien los renombres entre bd
                lcCode = "use [" + tcBdNueva + "]; " + lcCode;
                if (!DB.SQLExec(lcCode))
                {
                    if (string.IsNullOrEmpty(tcTabla))
                    {
                        _Error_Message = "Error al renombrar los índices de la base de datos " + tcBdNueva;
                    }
                    else
                    {
                        _Error_Message = "Error al renombrar los índices para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                    }
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
            }

            return true;
        }

        //Actualizar los nombres de los valores por defecto
        internal static Boolean CrearGrupoEjer_Actualizar_ValoresDefecto(string tcBdOrigen, string tcBdNueva, string tcTabla, DataTable tdtValsDefecto)
        {
            string lcCode = "";
            string lcValDefectoContenido = "";
            string lcWhere = "";
            string lcValDefecto = "";

            //Inicializar variables
            tcTabla = tcTabla.ToLower().Trim();
            tcBdNueva = tcBdNueva.ToLower().Trim();
            tcBdOrigen = tcBdOrigen.ToLower().Trim();

            lcWhere = string.IsNullOrEmpty(tcTabla.Trim()) ? "" : "tabla='" + tcTabla + "'";

            foreach (DataRow dr in tdtValsDefecto.Select(lcWhere))
            {
                lcValDefectoContenido = Convert.ToString(dr["constr_nombre"]).Trim();

                lcValDefecto = Regex.Replace(lcValDefectoContenido, tcBdOrigen, tcBdNueva, RegexOptions.IgnoreCase);

                // Every default constraint is renamed, even when the pattern does not match and
                // the new name equals the old one.
                lcCode += " exec sp_rename '" + lcValDefectoContenido + "', '" + lcValDefecto + "', 'object'";
            }
            if (!string.IsNullOrWhiteSpace(lcCode))
            {
                //Forzamos el use antes de las ejecuciones porque sino no siempre realiza bien los renombres entre bd
                lcCode = "use [" + tcBdNueva + "]; " + lcCode;
                if (!DB.SQLExec(lcCode))
                {
                    if (string.IsNullOrEmpty(tcTabla))
                    {
                        _Error_Message = "Error al renombrar los valores por defecto de la base de datos " + tcBdNueva;
                    }
                    else
                    {
                        _Error_Message = "Error al renombrar los valores por defecto para la tabla " + tcTabla + " de la base de datos " + tcBdNueva;
                    }
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// tcTipoBd must be "COMUNES", "GESTION" or "ADDON". Any other value leaves both database
        /// names empty, and the following queries run against empty names.
        /// </summary>
        private static Boolean CrearGrupoEjer_CrearTablasBd(string tcTipoBd, string tcNombreAddon = "", string tcBdAddonOri = "", string tcBdAddonNuevo = "")
        {
            string lcTabla = "";
            string lcBdOrigen = "";
            string lcBdNueva = "";

            switch (tcTipoBd)
            {
                case "COMUNES":
                    lcBdOrigen = _DbComunesGrOrigen;
                    lcBdNueva = _DbComunesGrNuevo;
                    break;
                case "GESTION":
                    lcBdOrigen = _DbEjerGrOrigen;
                    lcBdNueva = _DbEjerGrNuevo;
                    break;
                case "ADDON":
                    lcBdOrigen = tcBdAddonOri;
                    lcBdNueva = tcBdAddonNuevo;
                    break;
                default:
                    break;
            }


            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO DE CREACION DE TABLAS EN LA BASE DE DATOS DE " + tcTipoBd + " [" + lcBdNueva + "] " + tcNombreAddon + Environment.NewLine);
            }

            //Obtener los datos de la tabla de sistemas para que no los borre
            DataTable ldtTablasDatosCopyModulos = new DataTable();

            // For COMUNES and GESTION, the list of tables whose data is kept comes from tabsys in
            // the source COMUNES database, filtered by basedatos. For addons it comes from tabsys
            // in the source addon database, unfiltered.
            if (!DB.SQLExec("select tabla from " + DB.SQLDatabaseReal((tcTipoBd == "COMUNES" || tcTipoBd == "GESTION") ? _DbComunesGrOrigen : tcBdAddonOri, "tabsys") +
                " " + ((tcTipoBd == "COMUNES" || tcTipoBd == "GESTION") ? "where basedatos='" + tcTipoBd + "'" : ""), ref ldtTablasDatosCopyModulos, 0, false))
            {
                _Error_Message = "No se pudieron obtener las tablas de sistema de la base de datos de " + tcTipoBd + " " + lcBdOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }


            // Names are trimmed and uppercased so the Contains check below matches regardless of
            // case or padding.
            List<string> llTablasConDatos = (from x in ldtTablasDatosCopyModulos.AsEnumerable()
                                             select x[0].ToString().Trim().ToUpper()).ToList();

            if (_Log)
            {
                Guardar_Mensaje("Detectadas " + llTablasConDatos.Count + " tablas de sistema en la base de datos de " + tcTipoBd +
                    " (" + lcBdOrigen + ")" + tcNombreAddon + " cuyo contenido no debe borrarse.");
            }

            //Obtenemos las tablas especiales en cuyo caso sólo se creará la estructura
            List<string> llTablasEsp = null;
            llTablasEsp = CrearGrupoEjer_Tablas_Especiales(tcTipoBd, tcNombreAddon);

            if (_Log)
            {
                Guardar_Mensaje("Consultando tablas existentes en la base de datos  de " + tcTipoBd + " " + tcNombreAddon + " " + lcBdOrigen);
            }

            //Obtenemos los datos de las tablas a crear
            DataTable ldtTablasCrear = new DataTable();
            // This catch only fires if SQLExec throws. A failure reported through a false
            // return is handled inside the try.
            try
            {
                if (!DB.SQLExec("SELECT table_name as tabla " +
                    " FROM [" + lcBdOrigen + "].INFORMATION_SCHEMA.TABLES ORDER BY table_name ", ref ldtTablasCrear))
                {
                    _Error_Message = "No se pudieron obtener las tablas existentes en la base de datos de " + tcTipoBd + " " + lcBdOrigen;
                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                _Error_Message = "No se pudieron obtener las tablas existentes en la base de datos de " + tcTipoBd + " " + lcBdOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                    Guardar_Mensaje(ex.Message);
                }
                return false;
            }

            //Obtenemos los indices de las tablas
            DataTable ldtTablasIndices = new DataTable();
            if (!DB._DbIndicesCampos(lcBdOrigen, ref ldtTablasIndices))
            {
                _Error_Message = "No se pudieron obtener los índices de las tablas de la base de datos de " + tcTipoBd + " " + lcBdOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }

            //Obtenemos los valores por defecto de las tablas
            DataTable ldtTablasValoresDefecto = new DataTable();
            if (!DB._DbValoresDefectoCampos(lcBdOrigen, ref ldtTablasValoresDefecto))
            {
                _Error_Message = "No se pudieron obtener los valores por defecto de las tablas de la base de datos de " + tcTipoBd + " " + lcBdOrigen;
                if (_Log)
                {
                    Guardar_Mensaje(_Error_Message);
                }
                return false;
            }


            bool lbTablaConDatos = true;

            //Copiamos las tablas, con datos sólo las de sistema y las especiales
            foreach (DataRow dr in ldtTablasCrear.Rows)
            {
                lcTabla = Convert.ToString(dr["tabla"]).Trim().ToUpper();
                // Tables listed in tabsys or among the special tables are copied with their rows.
                // All others get structure only through TOP 0.
                lbTablaConDatos = llTablasConDatos.Contains(lcTabla) || (llTablasEsp!= null ? llTablasEsp.Contains(lcTabla) : false);

                if (_Log)
                {
                    Guardar_Mensaje("Creando tabla " + (lbTablaConDatos ? "con datos" : "sin datos") + lcBdNueva + "." + lcTabla);
                }

                try

                {
                    // SELECT INTO creates the table with columns and rows but without keys,
                    // indexes or defaults, which is why they are added right after, table by
                    // table. The new table name is lowercased.
                    DB.SQLExec("select " + (!lbTablaConDatos ? " top 0 " : "") + " * into " + DB.SQLDatabaseReal(lcBdNueva, lcTabla.ToLower()) +
                    " from " + DB.SQLDatabaseReal(lcBdOrigen, lcTabla));
                }
                catch (Exception ex)
                {
                    _Error_Message = "No se pudo crear la tabla " + lcTabla + " " + (lbTablaConDatos ? "con datos " : "sin datos ") +
                        " en la base de datos " + lcBdNueva + " a partir de la tabla " + lcTabla + " de la base de datos " + lcBdOrigen;

                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                        Guardar_Mensaje(ex.Message);
                    }
                    return false;
                }
                // The index and default tables were read once for the whole source database and
                // are filtered per table inside the call.
                if (!CrearGrupoEjer_CrearIndices_ValsDefecto_Tabla(lcBdOrigen, lcBdNueva, lcTabla,
                    ldtTablasIndices, ldtTablasValoresDefecto))
                {
                    //Ocurrio un error llamar a la función de error.
                    _Error_Message = "No se pudieron crear los índices y asignar los valores por defecto correspondientes en la tabla de la base de datos de "
                        + tcTipoBd + " " + lcBdNueva + " " + lcTabla;

                    if (_Log)
                    {
                        Guardar_Mensaje(_Error_Message);
                    }
                    return false;
                }
            }

            if (_Log)
            {
                Guardar_Mensaje(Environment.NewLine);
                Guardar_Mensaje("FIN PROCESO DE CREACION DE TABLAS EN LA BASE DE DATOS DE " + tcTipoBd + " [" + lcBdNueva + "] " + tcNombreAddon + Environment.NewLine);
            }

            return true;
        }

        /// <summary>
        ///   Funcion que realiza los procesos de creación de tablas
        /// </summary>
        private static Boolean CrearGrupo_CrearTablasBds()
        {
            Boolean lbRes = false;

            ActualizarBarraProgreso();

            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO CREACION DE TABLAS EN LAS BASES DE DATOS DEL NUEVO GRUPO." + Environment.NewLine);
            }

            //Crear tablas en la bd comunes
            lbRes = CrearGrupoEjer_CrearTablasBd("COMUNES");
            ActualizarBarraProgreso();

            // The order is COMUNES, then GESTION, then each addon. The first failure stops the
            // sequence and leaves earlier databases populated.
            if (!lbRes)
            {
                return false;
            }


            //Crear tablas en la bd del gestión
            lbRes = lbRes && CrearGrupoEjer_CrearTablasBd("GESTION");
            ActualizarBarraProgreso();

            if (!lbRes)
            {
                return false;
            }

            //Crear tablas de las bd de los addons
            string lcNombreAddon = "";
            string lcBbddNueva = "";
            string lcSufiEjerOri = "";
            string lcBbddAddonOri = "";

            // The two characters at positions 4 and 5 of the source exercise database name are
            // taken as its suffix. The name must be at least six characters long, or Substring
            // throws.
            lcSufiEjerOri = _DbEjerGrOrigen.Trim().Substring(4, 2);

            // The new addon rows in _dtBdAddonsGrNuevo drive the loop, so the source name is
            // derived from the new name and not read from _dtBdAddonsGrOrigen.
            foreach (DataRow dr in _dtBdAddonsGrNuevo.Rows)
            {
                lcNombreAddon = Convert.ToString(dr["nombre"]).Trim().ToUpper();
                lcBbddNueva = Convert.ToString(dr["nom_conex"]).Trim();
                //Obtenemos el nombre de la base datos anterior
                lcBbddAddonOri = lcBbddNueva.Substring(0, 6) + lcSufiEjerOri;

                lbRes = CrearGrupoEjer_CrearTablasBd("ADDON", lcNombreAddon, lcBbddAddonOri, lcBbddNueva);
                if (!lbRes)
                {
                    return false;
                }
            }
            ActualizarBarraProgreso();

            if (_Log)
            {
                Guardar_Mensaje("FIN PROCESO CREACION DE TABLAS EN LAS BASES DE DATOS DEL NUEVO GRUPO." + Environment.NewLine);
            }

            ActualizarBarraProgreso();
            return true;
        }
    }
}
