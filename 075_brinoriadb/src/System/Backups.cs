/*
 * Backs up and restores the SQL Server databases of a group: a common database named "COMU" plus
 * the group code, one database per row of its EJERCICI table (each row has a year in [any]), and
 * one per row of its MODULOS table. A restore runs in a fixed order: it removes the current
 * group's databases, restores the source group's common database under the current name, then
 * restores the years and the modules. Each year and module database is renamed by replacing the
 * last two characters of its stored name with _Sufijo, and the new names are written back into the
 * common tables. Progress goes out through the _ActualizarEstado event; failures go out through
 * _ErrorMessage, a false result or an exception. The file also holds a string extension that joins
 * an exception's chain of messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;

namespace System
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Collects the message of the exception and of each inner exception, outermost first, one
        /// per line; a null exception gives an empty string.
        /// </summary>
        public static string MensajeCompleto(this Exception toEx)
        {
            System.Text.StringBuilder l_Mensaje = new System.Text.StringBuilder();

            while (toEx != null)
            {
                l_Mensaje.AppendFormat("{0}{1}", toEx.Message, Environment.NewLine);
                toEx = toEx.InnerException;
            }
            return l_Mensaje.ToString();
        }

    }
}

namespace brinoria.db
{
    public class Backups
    {

        #region Properties
        /// <summary>
        /// Group code appended to "COMU" to form the name of the common database.
        /// </summary>
        private string _cGrupo = String.Empty;
        public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }

        private string _cRutaLocal = String.Empty;
        public string _RutaLocal { get { return _cRutaLocal; } set { _cRutaLocal = value; } }

        private string _cEjercicio = String.Empty;
        public string _Ejercicio { get { return _cEjercicio; } set { _cEjercicio = value; } }

        private string _cErrorMessage = String.Empty;
        public string _ErrorMessage { get { return _cErrorMessage; } set { _cErrorMessage = value; } }

        /// <summary>
        /// Group whose common database backup is restored in place of the current one.
        /// </summary>
        private string _c_GrupoOrigenBackup = String.Empty;
        public string _GrupoOrigenBackup { get { return _c_GrupoOrigenBackup; } set { _c_GrupoOrigenBackup = value; } }

        /// <summary>
        /// Replaces the last two characters of each year and module database name during a restore.
        /// </summary>
        private string _cSufijo = String.Empty;
        public string _Sufijo { get { return _cSufijo; } set { _cSufijo = value; } }

        /// <summary>
        /// Widens what LimpiarGrupoActual removes; the rules are described there.
        /// </summary>
        public bool _LimpiarEjercicios { get; set; }

        /// <summary>
        /// Filled during a restore with each database name produced, including year entries skipped
        /// because they are not in _EjerciciosCopiados.
        /// </summary>
        public List<string> _ListaDBRestauradas = new List<string>();
        public List<string> _EjerciciosMantener { get; set; } = new List<string>();
        public List<string> _EjerciciosCopiados { get; set; } = new List<string>();
        #endregion

        #region Constructor
        public Backups()
        {

        }

        public Backups(string tcGrupo, string tcRutaLocal, string tcEjercicio, string tcGrupoBackup = "", string tcSufijoDB = "",
                        bool tbLimpiarEjercicios = false, List<string> toEjerciciosMantener = null)
        {
            _Grupo = tcGrupo;
            _RutaLocal = tcRutaLocal;
            _Ejercicio = tcEjercicio;
            _GrupoOrigenBackup = tcGrupoBackup;
            _Sufijo = tcSufijoDB;
            _LimpiarEjercicios = tbLimpiarEjercicios;
            _EjerciciosMantener = toEjerciciosMantener;
            _ListaDBRestauradas = new List<string>();
        }
        #endregion

        /// <summary>
        /// Creates the target folder if needed, and throws with DB.Error_Message when DB._DbBackup
        /// returns false for "ZALLAVIASYS".
        /// </summary>
        public void _BackupSageSys()
        {
            if (!Directory.Exists(_RutaLocal))
            {
                Directory.CreateDirectory(_RutaLocal);
            }

            if (!DB._DbBackup("ZALLAVIASYS", _RutaLocal))
            {
                _ErrorMessage = DB.Error_Message;
                throw new Exception("Error al ejecutar la copia de los datos: " + _ErrorMessage);
            }
        }

        public void _BackupBasesDatosGrupo()
        {
            DataTable loTable = new DataTable();
            DataTable loModulo = new DataTable();
            String lcConexion = String.Empty;

            if (!Directory.Exists(_RutaLocal))
            {
                Directory.CreateDirectory(_RutaLocal);
            }

            string lcComunes = "COMU" + _Grupo;

            if (!DB._DbBackup(lcComunes, _RutaLocal))
            {
                _ErrorMessage = DB.Error_Message;
                throw new Exception("Error al ejecutar la copia de los datos: " + _ErrorMessage);
            }

            // The year list is read from the EJERCICI table of the common database, whose
            // reference comes from DB.SQLDatabaseReal.
            DB.SQLExec("select conexion, [any] as anyo from " + DB.SQLDatabaseReal(lcComunes, "EJERCICI"), ref loTable, 0, false);

            if (loTable != null && loTable.Rows.Count > 0)
            {
                foreach (DataRow row in loTable.Rows)
                {
                    if (_Ejercicio != "Todos")
                    {
                        if (Convert.ToString(row["anyo"]).Trim() == _Ejercicio.Trim())
                        {
                            if (!DB._DbBackup(Convert.ToString(row["conexion"]).Trim(), _RutaLocal))
                            {
                                _ErrorMessage = DB.Error_Message;
                                throw new Exception("Error al ejecutar la copia de los datos: " + _ErrorMessage);
                            }

                            break;
                        }
                    }
                    else
                    {
                        if (DB.SQLDatabaseExistStrict(Convert.ToString(row["anyo"]).Trim()))
                        {
                            if (!DB._DbBackup(Convert.ToString(row["conexion"]).Trim(), _RutaLocal))
                            {
                                _ErrorMessage = DB.Error_Message;
                                throw new Exception("Error al ejecutar la copia de los datos: " + _ErrorMessage);
                            }
                            _EjerciciosCopiados.Add(Convert.ToString(row["anyo"]).Trim());
                        }
                    }
                }
            }

            DB.SQLExec("select nom_conex from " + DB.SQLDatabaseReal(lcComunes, "MODULOS"), ref loModulo, 0, false);

            if (loModulo != null && loModulo.Rows.Count > 0)
            {
                foreach (DataRow loFila in loModulo.Rows)
                {
                    if (!DB._DbBackup(Convert.ToString(loFila["nom_conex"]).Trim(), _RutaLocal))
                    {
                        _ErrorMessage = DB.Error_Message;
                        throw new Exception("Error al ejecutar la copia de los datos: " + _ErrorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false with _ErrorMessage set when the common database or any year or module
        /// fails to restore. Progress is reported at 20 for cleanup and the common database, 50 for
        /// years, 80 for modules and 100 at the end.
        /// </summary>
        public bool _RestoreBasesDatosGrupo()
        {
            DataTable loTable = new DataTable();
            DataTable loModulo = new DataTable();
            String lcConexion = String.Empty;

            string lcComunesGrupo = "COMU" + _Grupo;
            string lcComunesGrupoOrigen = "COMU" + _GrupoOrigenBackup;

            _ActualizarMensajeProgreso("Limpiar bases de datos actuales", 20);
            // Cleanup reads the year and module lists from the current common database before
            // removing it, so it has to run before the source copy is restored under that name.
            LimpiarGrupoActual(lcComunesGrupo);

            //Base de datos de Comunes
            _ActualizarMensajeProgreso("Restaurando Comunes: " + lcComunesGrupo + " ... ", 20);
            if (!RestaurarComunes(lcComunesGrupoOrigen, lcComunesGrupo))
            {
                _ErrorMessage = DB.Error_Message;
                return false;
            }


            //Bases de datos de Ejercicios
            // 50% para archivos de ejercicios	
            if (!RestaurarEjercicios(lcComunesGrupo))
            {
                // RestaurarEjercicios sets _ErrorMessage itself before returning false.
                return false;
            }



            //Bases de datos de Módulos
            // 30% para archivos de módulos

            bool lResultado = RestaurarModulos(lcComunesGrupo);

            // The final 100 is reported whether or not the module restore succeeded.
            _ActualizarMensajeProgreso("", 100);

            return lResultado;
        }

        private bool LimpiarGrupoActual(string tcComunesGrupo)
        {
            DataTable loTable = new DataTable();
            DataTable loModulo = new DataTable();

            DB.SQLExec("select conexion, [any] as anyo from " + DB.SQLDatabaseReal(tcComunesGrupo, "EJERCICI"), ref loTable, 0, false);

            if (loTable != null && loTable.Rows.Count > 0)
            {
                foreach (DataRow row in loTable.Rows)
                {
                    if (_Ejercicio != "Todos")
                    {
                        if ((Convert.ToString(row["anyo"]).Trim() == _Ejercicio) ||
                            (_LimpiarEjercicios && Convert.ToInt32(row["anyo"]) > Convert.ToInt32(_Ejercicio)))
                        {
                            _ActualizarMensajeProgreso("Eliminando Ejercicio: " + Convert.ToString(row["conexion"]).Trim() + " ... ", 20);
                            // Each removal receives a new SqlConnection built from DB.Conexion.
                            DB._DBRemove(new SqlConnection(DB.Conexion), Convert.ToString(row["conexion"]).Trim());
                        }
                    }
                    else
                    {
                        if (_LimpiarEjercicios ||
                            (!_LimpiarEjercicios && !_EjerciciosMantener.Contains(Convert.ToString(row["anyo"]).Trim())))
                        {
                            _ActualizarMensajeProgreso("Eliminando Ejercicio: " + Convert.ToString(row["conexion"]).Trim() + " ... ", 20);
                            DB._DBRemove(new SqlConnection(DB.Conexion), Convert.ToString(row["conexion"]).Trim());
                        }
                    }
                }
            }

            DB.SQLExec("select nom_conex from " + DB.SQLDatabaseReal(tcComunesGrupo, "MODULOS"), ref loModulo, 0, false);

            if (loModulo != null && loModulo.Rows.Count > 0)
            {
                foreach (DataRow loFila in loModulo.Rows)
                {
                    _ActualizarMensajeProgreso("Eliminando Módulo: " + Convert.ToString(loFila["nom_conex"]).Trim() + " ... ", 20);
                    DB._DBRemove(new SqlConnection(DB.Conexion), Convert.ToString(loFila["nom_conex"]).Trim());
                }
            }

            return DB._DBRemove(new SqlConnection(DB.Conexion), tcComunesGrupo);
        }

        /// <summary>
        /// Restores the source group's common backup under the current group's common name, and
        /// records that name only when the restore succeeds.
        /// </summary>
        private bool RestaurarComunes(string tcDbComunesOrigen, string tcDbComunes)
        {
            bool resultado = _DbRestore(tcDbComunesOrigen, tcDbComunes, this._RutaLocal, GrupoempTools._UserPropBdGrNuevo);

            if (resultado)
            {
                _ListaDBRestauradas.Add(tcDbComunes);
            }

            return resultado;
        }

        private bool RestaurarEjercicios(string tcDbComunes)
        {
            bool lResultado = true;
            String lcEjercicio = String.Empty;
            String lcConexion = String.Empty;
            DataTable loTable = new DataTable();

            DB.SQLExec("select conexion, [any] as anyo from " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI"), ref loTable, 0, false);

            if (loTable != null && loTable.Rows.Count > 0)
            {
                foreach (DataRow row in loTable.Rows)
                {
                    if (_Ejercicio != "Todos")
                    {
                        // Función para coger la conexión del Ejercicio
                        if (Convert.ToString(row["conexion"]).Trim().Length > 2)
                        {
                            // Renaming example: with _Sufijo "XY", a stored name "EJ2020AB"
                            // becomes "EJ2020XY".
                            lcConexion = Convert.ToString(row["conexion"]).Trim().Substring(0, Convert.ToString(row["conexion"]).Trim().Length - 2) + _Sufijo;
                        }

                        if (Convert.ToString(row["anyo"]).Trim() == _Ejercicio.Trim())
                        {
                            // Función para coger la conexión del Ejercicio
                            if (Convert.ToString(row["conexion"]).Trim().Length > 2)
                            {
                                lcConexion = Convert.ToString(row["conexion"]).Trim().Substring(0, Convert.ToString(row["conexion"]).Trim().Length - 2) + _Sufijo;
                            }
                            else
                            {
                                _ErrorMessage = "Error en la conexión de ejercicio";
                                return false;
                            }

                            _ActualizarMensajeProgreso("Restaurando Ejercicio: " + lcConexion + " ... ", 50);
                            lResultado = _DbRestore(Convert.ToString(row["conexion"]).Trim(), lcConexion, _RutaLocal, GrupoempTools._UserPropBdGrNuevo);

                            if (!lResultado)
                            {
                                _ErrorMessage = DB.Error_Message;
                                return false;
                            }
                            else
                            {
                                // Actualiza el nombre de la conexión en los comunes
                                DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI") + " SET ruta = " + DB.SQLString(lcConexion, 0, ' ', false) +
                                        ", rutaser = " + DB.SQLString(lcConexion, 0, ' ', false) + ", conexion = " + DB.SQLString(lcConexion, 0, ' ', false) +
                                        " WHERE [any] = " + DB.SQLString(Convert.ToString(row["anyo"]).Trim(), 0, ' ', false));

                                // Every row is cleared first, so only rows of the restored year
                                // remain marked as default.
                                DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI") + " SET predet = 0 ");

                                DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI") + " SET predet = 1 " +
                                            " WHERE [any] = " + DB.SQLString(_Ejercicio, 0, ' ', false));
                            }
                        }
                        else
                        {
                            //Si no existe la base de datos en el grupo, elimina el registro en Eiercici. Esto puede pasar si se guardan menos conexiones que las que hay en el eiercici actualmente.
                            if (!DB._SQLExisteBBDD(lcConexion))
                            {
                                DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI") +
                                            " WHERE [any] = " + DB.SQLString(Convert.ToString(row["anyo"]).Trim(), 0, ' ', false));
                            }
                        }
                    }
                    else
                    {
                        // Función para coger la conexión del Ejercicio
                        if (Convert.ToString(row["conexion"]).Trim().Length > 2)
                        {
                            lcConexion = Convert.ToString(row["conexion"]).Trim().Substring(0, Convert.ToString(row["conexion"]).Trim().Length - 2) + _Sufijo;
                        }
                        else
                        {
                            _ErrorMessage = "Error en la conexión de ejercicio";
                            return false;
                        }

                        // A null or empty copied list means every year is restored.
                        if (_EjerciciosCopiados == null || _EjerciciosCopiados.Count == 0 || _EjerciciosCopiados.Contains(Convert.ToString(row["anyo"]).Trim()))
                        {
                            _ActualizarMensajeProgreso("Restaurando Ejercicio: " + lcConexion + " ... ", 50);
                            lResultado = _DbRestore(Convert.ToString(row["conexion"]).Trim(), lcConexion, _RutaLocal, GrupoempTools._UserPropBdGrNuevo);
                        }
                        else
                        {
                            // A skipped year counts as success and is still renamed in EJERCICI.
                            lResultado = true;
                        }

                        _ListaDBRestauradas.Add(lcConexion);

                        if (!lResultado)
                        {
                            _ErrorMessage = DB.Error_Message;
                            return false;
                        }
                        else
                        {
                            // Actualiza el nombre de la conexión en los comunes
                            DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(tcDbComunes, "EJERCICI") + " SET ruta = " + DB.SQLString(lcConexion, 0, ' ', false) +
                                        ", rutaser = " + DB.SQLString(lcConexion, 0, ' ', false) + ", conexion = " + DB.SQLString(lcConexion, 0, ' ', false) +
                                        " WHERE [any] = " + DB.SQLString(Convert.ToString(row["anyo"]).Trim(), 0, ' ', false));
                        }
                    }
                }
            }
            return lResultado;
        }

        /// <summary>
        /// Restores every module listed in MODULOS under its renamed name and writes that name into
        /// nom_conex and tablas. The first failure stops the loop with _ErrorMessage set; a stored
        /// name of two characters or fewer uses the same error text as the year connections.
        /// </summary>
        public bool RestaurarModulos(string tcDbComunes)
        {
            bool lResultado = true;
            String lcModulo = String.Empty;
            DataTable loTable = new DataTable();
            String lcConexion = String.Empty;

            DB.SQLExec("select nombre, nom_conex from " + DB.SQLDatabaseReal(tcDbComunes, "MODULOS"), ref loTable, 0, false);

            if (loTable != null && loTable.Rows.Count > 0)
            {
                foreach (DataRow row in loTable.Rows)
                {
                    // Función para coger la conexión del Módulo
                    if (Convert.ToString(row["nom_conex"]).Trim().Length > 2)
                    {
                        lcConexion = Convert.ToString(row["nom_conex"]).Trim().Substring(0, Convert.ToString(row["nom_conex"]).Trim().Length - 2) + _Sufijo;
                    }
                    else
                    {
                        _ErrorMessage = "Error en la conexión de ejercicio";
                        return false;
                    }

                    _ActualizarMensajeProgreso("Restaurando Módulo: " + lcConexion + " ... ", 80);
                    lResultado = _DbRestore(Convert.ToString(row["nom_conex"]).Trim(), lcConexion, _RutaLocal, GrupoempTools._UserPropBdGrNuevo);
                    // The name is recorded before the result is checked, so a module that failed
                    // also appears in _ListaDBRestauradas.
                    _ListaDBRestauradas.Add(lcConexion);

                    if (!lResultado)
                    {
                        _ErrorMessage = DB.Error_Message;
                        return false;
                    }
                    else
                    {
                        // Actualiza el nombre de la conexión en los comunes
                        DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(tcDbComunes, "MODULOS") + " SET nom_conex = " + DB.SQLString(lcConexion, 0, ' ', false) + ", tablas = " + DB.SQLString(lcConexion, 0, ' ', false) +
                                    " WHERE nombre = " + DB.SQLString(Convert.ToString(row["nombre"]).Trim(), 0, ' ', false));
                    }
                }
            }

            return lResultado;
        }


        /// <summary>
        /// Calls DB.DbRutaBaseDatos, takes the folder of DB._RutaBaseDatos and passes it to
        /// DB._DbRestore; on failure it prefixes DB.Error_Message and returns false. Being static,
        /// it needs no instance.
        /// </summary>
        public static bool _DbRestore(string tcNombreBak, string tcNombreNuevo, string tcCarpetaBackup, string tcPropietario)
        {
            string lcRutaBD = string.Empty;

            if (!DB.DbRutaBaseDatos())
            {
                DB.Error_Message = "No se ha podido averiguar la ruta física de los archivos de la base de datos. Error: " + DB.Error_Message;
                return false;
            }

            lcRutaBD = System.IO.Path.GetDirectoryName(DB._RutaBaseDatos);

            return DB._DbRestore(tcNombreBak, tcNombreNuevo, tcCarpetaBackup, tcPropietario, lcRutaBD);
        }

        /// <summary>
        /// Progress callback signature: a status text and a percentage.
        /// </summary>
        public delegate void _ActualizarEstadoProgreso(string tcEstado, int tnPorcentaje);

        public event _ActualizarEstadoProgreso _ActualizarEstado;
        /// <summary>
        /// Raises the event only when a handler is attached; with none, progress reports are
        /// dropped.
        /// </summary>
        private void _ActualizarMensajeProgreso(string tcMensaje, int tnPorcentaje)
        {
            if (_ActualizarEstado != null) _ActualizarEstado(tcMensaje, tnPorcentaje);
        }
    }

}
