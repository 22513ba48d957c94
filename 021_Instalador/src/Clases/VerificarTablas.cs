/*
 * Works out which tables of a database need structure, index or content updates by comparing the
 * hashes in acttables.json with those recorded in the ACTTABLES table of ZALLAVIASYS, and then
 * rewrites those ACTTABLES rows. The JSON is loaded into a work table named ##tempActTable_ plus a
 * GUID, which is created on first use. DB._Persist is switched on around the calls that use that
 * table, so that the same connection, and with it the table, lives between statements.
 * _UpdateTables returns the tables that differ. _UpdateSageSYS copies their rows from the work
 * table, while _UpdateSageSYSTabla writes them from the Tabla objects without touching the work
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases

{
    public class VerificarTablas : VerificarBase
    {
        #region Private Var
        /// <summary>
        /// Value of DB._Persist saved by DBActivarPersistencia and put back by
        /// DBRestaurarPersistencia.
        /// </summary>
        private bool _lDBPersist;
        /// <summary>
        /// True once the work table has been created in the current persistent connection; it lets
        /// a later UploadTempActTable call skip the reload.
        /// </summary>
        private bool _lUploadedJSON;
        /// <summary>
        /// Set in the constructor from ComprobacionTablas; when false, ExisteTablaACTTABLES blocks
        /// every operation that needs the work table.
        /// </summary>
        private bool _lTablasOk;
        /// <summary>
        /// Work-table name, built once in the constructor; ValidarUpdateSageSys refuses to run
        /// while it is empty.
        /// </summary>
        private string _cTablaTemporal = "";
        /// <summary>
        /// Decides whether the name gets the ## prefix; it starts as true, so the name built in the
        /// constructor begins with ##.
        /// </summary>
        private bool _lTemporal = true;
        #endregion

        #region Constructor Destructor
        //Constructor de la clase
        public VerificarTablas()
        {
            // Only the work-table name is built here; the table itself is not created until
            // UploadTempActTable runs.
            _lTablasOk = ComprobacionTablas();
        }

        //Destructor de la clase
        ~VerificarTablas()
        {
            // The explicit drop happens only for a name built without the ## prefix.
            if (!_lTemporal)
                DropTempActTable();
        }
        #endregion

        #region "Metodos publicos"
        /// <summary>
        /// Método para obtener las tablas que se tienen que actualizar
        /// </summary>
        /// <param name="DBAlias"></param>
        /// <param name="DBReal"></param>
        public List<Tabla> _UpdateTables(string DBAlias, string DBReal)
        {
            _Incidencias.Clear();
            // Lowercased to match the dbreal values this class writes into ACTTABLES.
            DBReal = DBReal.ToLower();

            // Returns null when ACTTABLES is unavailable or the comparison query fails, but an
            // empty list when the JSON could not be loaded.
            if (!ExisteTablaACTTABLES()) return null;

            var ActuaList = new List<Tabla>();

            DBAlias = DBAlias.ToLower();

            // Must come before UploadTempActTable, so the work table is created on a connection
            // that stays open for the query below.
            DBActivarPersistencia();

            if (UploadTempActTable())
            {
                // Left join: a table in the JSON with no ACTTABLES row for this DBReal gets ' ' in
                // each *_actual column, which makes nueva true.
                var lcSql = "select te.dbalias, te.tabla, te.estructura, te.indices, te.contenido, te.modified, " + Environment.NewLine +
                           DB.SQLNvl("ta.estructura", "' '") + " AS estructura_actual, " + Environment.NewLine +
                           DB.SQLNvl("ta.indices", "' '") + " AS indices_actual, " + Environment.NewLine +
                           DB.SQLNvl("ta.contenido", "' '") + " AS contenido_actual  " + Environment.NewLine +
                           " from " + DB.SQLDatabase("ZALLAVIASYS", _cTablaTemporal) + " te " + Environment.NewLine +
                           " left join " + DB.SQLDatabase("ZALLAVIASYS", "acttables") + " ta ON te.tabla = ta.tabla AND ta.dbreal = " + DB.SQLString(DBReal) + Environment.NewLine +
                           " where te.dbalias = " + DB.SQLString(DBAlias);

                var lcCrsTablas = new DataTable();

                if (!DB.SQLExec(lcSql, ref lcCrsTablas))
                {
                    NotificarError("Se ha producido un error al consultar la relación de tablas a actualizar de la base de datos " + DBReal + "." + Environment.NewLine + DB.Error_Message);
                    return null;
                }

                if (lcCrsTablas != null && lcCrsTablas.Rows.Count > 0)
                {
                    // Flags per row: nueva when no structure is recorded; estructura, indices and
                    // contenido when the JSON hash differs from the recorded one, or always in a
                    // Total update. Example: an equal structure hash with a different index hash
                    // gives nueva false, estructura false and indices true, so the table is kept.
                    var dtC = (from gacttables in lcCrsTablas.AsEnumerable()
                               orderby gacttables.Field<string>("dbalias"),
                                       gacttables.Field<string>("tabla")
                               select new
                               {
                                   dbalias = gacttables.Field<string>("dbalias"),
                                   dbreal = DBReal,
                                   tabla = gacttables.Field<string>("tabla"),
                                   nueva = string.IsNullOrWhiteSpace(gacttables.Field<string>("estructura_actual")),
                                   estructura = (_TipoActualizacion == TipoActualizacion.Total ||
                                              (!(gacttables.Field<string>("estructura") == gacttables.Field<string>("estructura_actual")))),
                                   indices = (_TipoActualizacion == TipoActualizacion.Total ||
                                              (!(gacttables.Field<string>("indices") == gacttables.Field<string>("indices_actual")))),
                                   contenido = (_TipoActualizacion == TipoActualizacion.Total ||
                                             (!(gacttables.Field<string>("contenido") == gacttables.Field<string>("contenido_actual")))),
                                   new_estructura = gacttables.Field<string>("estructura"),
                                   new_indices = gacttables.Field<string>("indices"),
                                   New_Contenido = gacttables.Field<string>("contenido"),
                                   New_Modified = gacttables.Field<DateTime>("modified")
                               });

                    var dataTableNew = Functions.__CopyToDataTable(dtC);
                    // Keeps only rows with at least one flag set; rows identical to ACTTABLES drop
                    // out.
                    var lotabaList = dataTableNew.AsEnumerable().Where(row => (row.Field<bool>("nueva") || row.Field<bool>("estructura") || row.Field<bool>("indices") || row.Field<bool>("contenido"))).ToList();

                    lotabaList.ForEach(row =>
                    {
                        ActuaList.Add(new Tabla(row));
                    });

                    Functions._DisposeDatatable(dataTableNew);
                }

                Functions._DisposeDatatable(lcCrsTablas);

                if (ActuaList.Count == 0)
                    NotificarProgreso("No hay tablas para actualizar en la base de datos real " + DBReal + ".");
                else
                    NotificarProgreso("Hay " + ActuaList.Count.ToString() + " tablas para actualizar en la base de datos real " + DBReal + ".");
            }

            // Also reached when the upload failed, so the persistence setting is put back in that
            // case too.
            DBRestaurarPersistencia();

            return ActuaList;
        }

        /// <summary>
        /// Método que actualiza la tabla acttables.
        /// </summary>
        /// <returns></returns>
        public bool _UpdateSageSYS(string DBAlias, string DBReal, List<Tabla> actuaTablas)
        {
            bool ok = true;
            string tcIn = string.Empty;
            string tcWhereIn = string.Empty;
            _Incidencias.Clear();

            // This recopies the rows straight from the temporary table, so it loads it again
            // when the connection that held it has been closed.
            if (!ValidarUpdateSageSys()) return false;

            // When this follows _UpdateTables on a connection that was not persistent,
            // _lUploadedJSON has been reset, so the work table is created and filled again under
            // the same name.
            DBActivarPersistencia();

            // A failed upload restores persistence here, since the normal exit at the end is
            // skipped.
            if (!UploadTempActTable())
            {
                DBRestaurarPersistencia();
                return false;
            }

            DBAlias = DBAlias.ToLower();
            DBReal = DBReal.ToLower();

            // An empty actuaTablas makes BorrarTablas delete every ACTTABLES row of DBReal, and
            // the insert below then copies every work-table row of DBAlias.
            ok = BorrarTablas(DBReal, actuaTablas, ref tcIn, ref tcWhereIn);

            if (ok)
            {
                // The same list of names, qualified with the te alias for the SELECT.
                if (!string.IsNullOrWhiteSpace(tcIn))
                    tcWhereIn = " AND te.tabla IN (" + tcIn + ")";

                // The literal is aliased dbalias but lands in the dbreal column, because INSERT
                // ... SELECT matches columns by position. The modified value is the time the JSON
                // was loaded into the work table.
                ok = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "acttables") + Environment.NewLine +
                                " (dbreal, tabla, estructura, indices, contenido, modified) " + Environment.NewLine +
                                " SELECT " + DB.SQLString(DBReal) + " As dbalias, te.tabla, te.estructura, te.indices, te.contenido, te.modified  " + Environment.NewLine +
                                " from " + DB.SQLDatabase("ZALLAVIASYS", _cTablaTemporal) + " te " + Environment.NewLine +
                                " where te.dbalias = " + DB.SQLString(DBAlias) + Environment.NewLine +
                                tcWhereIn);

                if (!ok)
                    NotificarError("No se ha podido actualizar el contenido de la tabla ACTTABLES de la base de datos " + DBAlias + "." + Environment.NewLine + DB.Error_Message);
            }

            if (ok)
                NotificarProgreso("Se han actualizado correctamente los registros de la tabla ACTTABLES de la base de datos " + DBReal + ".");
            else
                NotificarProgreso("No se han actualizado los registros de la tabla ACTTABLES de la base de datos " + DBReal + ".");

            DBRestaurarPersistencia();
            return ok;
        }

        /// <summary>
        /// Método que actualiza la tabla acttables.
        /// </summary>
        /// <returns></returns>
        public bool _UpdateSageSYSTabla(string DBReal, List<Tabla> actuaTablas)
        {
            bool ok = true;
            string cIn = string.Empty;
            string tcWhereIn = string.Empty;
            StringBuilder sbSQL = new StringBuilder();

            // Unlike _UpdateSageSYS, an empty list returns before BorrarTablas, so no rows are
            // deleted.
            if (actuaTablas == null || actuaTablas.Count == 0) return true;

            _Incidencias.Clear();
            DBReal = DBReal.ToLower();

            // Needs neither the work table nor a persistent connection, because the new values
            // come from the Tabla objects.
            ok = BorrarTablas(DBReal, actuaTablas, ref cIn, ref tcWhereIn);

            if (ok)
            {
                // One INSERT per table, all sent as a single batch; table names are lowercased in
                // the inserted rows.
                foreach (var Tab in actuaTablas)
                {
                    sbSQL.Append($@"
                               INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "acttables") + @"
                               (dbreal, tabla, estructura, indices, contenido, modified)
                               values 
                               (" + DB.SQLString(DBReal) + @", 
                                " + DB.SQLString(Tab._Tabla.ToLower()) + @",
                                " + DB.SQLString(Tab._NewEstructura) + @",
                                " + DB.SQLString(Tab._NewIndices) + @",
                                " + DB.SQLString(Tab._NewContenido) + @",
                                " + DB.SQLString(Tab._NewModified) + ")");
                }

                if (!String.IsNullOrWhiteSpace(sbSQL.ToString()))
                    ok = DB.SQLExec(sbSQL.ToString());

                if (!ok)
                    NotificarError("No se ha podido actualizar el contenido de la tabla ACTTABLES de la base de datos " + DBReal + "." + Environment.NewLine + DB.Error_Message);
            }

            if (ok)
                NotificarProgreso("Se han actualizado correctamente los registros de la tabla ACTTABLES de la base de datos " + DBReal + ".");
            else
                NotificarProgreso("No se han actualizado los registros de la tabla ACTTABLES de la base de datos " + DBReal + ".");

            return ok;
        }

        /// <summary>
        /// Método para eliminar los registros de la tabla de acttables correspondientes a las tablas que se van a actualizador
        /// </summary>
        /// <param name="tcBDReal"></param>
        /// <param name="actuaTablas"></param>
        /// <param name="tcIn"></param>
        /// <param name="tcWhereIn"></param>
        /// <returns></returns>
        private bool BorrarTablas(string tcBDReal, List<Tabla> actuaTablas, ref string tcIn, ref string tcWhereIn)
        {
            bool ok = false;
            string lcIn = string.Empty;
            // Both ref strings are reset first, so any values passed in by the caller are
            // discarded.
            tcIn = string.Empty;
            tcWhereIn = string.Empty;
            // Builds a comma-separated list of quoted names; two tables give their two SQLString
            // values joined by ", ".
            actuaTablas.AsEnumerable().ToList().ForEach(tab =>
            {
                InTabla(tab, ref lcIn);
            });

            tcIn = lcIn;

            // With no names the filter stays empty, and the DELETE covers every row of tcBDReal.
            if (!string.IsNullOrWhiteSpace(tcIn))
                tcWhereIn = " AND tabla IN (" + tcIn + ")";

            ok = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "acttables") + @"
                              where dbreal = " + DB.SQLString(tcBDReal) + @"
                             " + tcWhereIn + " ");

            if (!ok)
                NotificarError("No se ha podido borrar los registros de la tabla ACTTABLES de la base de datos " + tcBDReal + "." + Environment.NewLine + DB.Error_Message);

            return ok;
        }

        /// <summary>
        /// Método que agrega las tablas a un string para actualizar la tabla actualtables.
        /// </summary>
        /// <param name="toTabla"></param>
        /// <param name="tcIn"></param>
        private void InTabla(Tabla toTabla, ref string tcIn)
        {
            // A separator is added only once the list already has an entry, so there is no leading
            // comma.
            tcIn += (string.IsNullOrWhiteSpace(tcIn) ? "" : ", ");
            tcIn += DB.SQLString(toTabla._Tabla);
        }
        #endregion

        #region "Metodos privados para actualizar las tablas"
        /// <summary>
        /// Método de la clase que genera el nombre de la tabla temporal.
        /// </summary>
        /// <returns></returns>
        private bool ComprobacionTablas()
        {
            // Builds the name and returns true in every case, so _lTablasOk starts as true.
            BuscarNombreTablaTemporal();

            return true;
        }

        /// <summary>
        /// Método que comprueba si existe la tabla ACTTABLES en la base de datos zallaviasys.
        /// </summary>
        /// <returns></returns>
        private bool ExisteTablaACTTABLES()
        {
            if (!_lTablasOk)
            {
                NotificarError("No se pueden instalar los instalables/ejecutables si no existe la tabla ACTTABLES.");
                return false;
            }

            return true;
        }

        private bool ValidarUpdateSageSys()
        {
            // Checks the work-table name first, then the ACTTABLES gate.
            if (string.IsNullOrWhiteSpace(_cTablaTemporal))
            {
                NotificarError("No se ha configurado el nombre de la tabla relacionada con el fichero tables.json." + Environment.NewLine);
                return false;
            }

            if (!ExisteTablaACTTABLES()) return false;

            return true;
        }
        #endregion

        #region Métodos para actualizar la tabla de estructura de tablas

        #region Tabla Temporal
        /// <summary>
        /// Método que genera el nombre de la tabla para actualizar la tabla acttables de sage (versiones/estado tablas)
        /// Inicialmente será temporal pero si se tiene que insertar en la tabla sage 50 se creara con el # al inicio
        /// </summary>
        private void BuscarNombreTablaTemporal()
        {
            // Example: with _lTemporal true the result is "##tempActTable_" followed by the GUID's
            // 32 hexadecimal digits once the dashes are removed, 47 characters in all. A fresh
            // GUID gives each instance its own work table.
            _cTablaTemporal = (_lTemporal ? @"##" : "") + "tempActTable_" + Guid.NewGuid().ToString();
            _cTablaTemporal = _cTablaTemporal.Replace("-", "");
        }

        /// <summary>
        /// Método que crear la tabla temporal en el servidor sql zallaviasys
        /// </summary>
        /// <returns></returns>
        private bool CreateTableTempActTable()
        {
            // Fixed-width char columns: DBALIAS 20, TABLA 50 and 64 for each of the three hashes;
            // the CS_AI collation compares case-sensitively and ignores accents. Creating a table
            // that already exists fails, which is why UploadTempActTable skips this step once
            // _lUploadedJSON is set.
            var lok = DB.SQLExec(" CREATE TABLE " + DB.SQLDatabase("ZALLAVIASYS", _cTablaTemporal) + " ( " + Environment.NewLine +
                                                " [DBALIAS] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine +
                                                " [TABLA] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine +
                                                " [ESTRUCTURA] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine +
                                                " [INDICES] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine +
                                                " [CONTENIDO] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL,  [MODIFIED] [datetime] NOT NULL ) ");

            if (!lok)
                NotificarError("No se ha podido crear la tabla temporal del fichero de estructura de tablas en la base de datos ZALLAVIASYS." + Environment.NewLine + DB.Error_Message);

            if (lok)
            {
                // A newly created table is empty, so the flag stays cleared until
                // UploadTempActTable sets it.
                _lUploadedJSON = false;
                NotificarProgreso("Se ha creado la tabla temporal del fichero de estructura de tablas en base de datos ZALLAVIASYS.");

                return lok;
            }

            NotificarProgreso("No se ha creado la tabla temporal del fichero de estructura de tablas en base de datos ZALLAVIASYS.");

            return lok;
        }

        /// <summary>
        /// Método que actualiza en la tabla temporal los registros del fichero acttables.json.
        /// </summary>
        /// <returns></returns>
        private bool UploadTempActTable()
        {
            bool ok = true;
            string cFichero    = "acttables.json";
            // The file is read on every call, even when the upload is skipped below; a blank
            // result makes the call fail.
            var cTablas        = FileReadAllText(cFichero, eTipoEncoding.SinEncoding);
            var lstRegistros   = new System.Collections.Generic.List<Registro>();

            if (string.IsNullOrWhiteSpace(cTablas)) return false;

            // The table is loaded once while the connection stays open. A second call reuses the
            // rows already there instead of creating the table again.
            if (_lUploadedJSON) return true;

            try
            {
                // A deserialization error is caught and reported before the work table is created.
                lstRegistros = Deserialize<Registro>(cFichero, cTablas);   
            }
            catch (Exception ex)
            {
                NotificarError("No se han podido obtener los registros de la tabla temporal del fichero tables.json." + Environment.NewLine + "Mensaje: " + ex.Message);

                return false;
            }

            // The table is only created when the JSON yields at least one record; an empty list
            // returns false.
            if (lstRegistros != null && lstRegistros.Count > 0 && CreateTableTempActTable())
            {
                // Marked as loaded as soon as the table exists, before the rows are inserted.
                _lUploadedJSON = true;
                ok =  InsertRowsTempActTable(lstRegistros);
            }
            else
                ok = false;

            return ok;
        }

        /// <summary>
        /// Método que realiza el insert a la tabla temporal del fichero acttables.json.
        /// </summary>
        /// <param name="tlstRegistros"></param>
        /// <returns></returns>
        private bool InsertRowsTempActTable(List<Registro> tlstRegistros)
        {
            string lcSql          = string.Empty;
            bool ok               = true;
            bool llSigue          = true;
            int i                 = 0;
			// Batch size: each SQLExec sends at most 100 INSERT statements.
			int nTamGrupo         = 100;
            var updReg            = 0;

            try
            {
                do
                {
                    lcSql = string.Empty;
                    // Example with 250 records: the passes take records 0-99, 100-199 and 200-249.
                    // The fourth pass gets none, so lcSql stays empty and the loop stops.
                    var selTablist = tlstRegistros.Select(p => p).Skip(i).Take(nTamGrupo).ToList();

                    if (selTablist.Count > 0)
                    {
                        selTablist.AsEnumerable().ToList().ForEach(reg =>
                        {
                            InsertTempActTable(reg, ref lcSql);
                        });
                    };

                    if (!String.IsNullOrEmpty(lcSql))
                    {
                        // A failed batch sets ok to false, which ends the loop after this pass; i
                        // only advances after a batch has been sent.
                        ok = DB.SQLExec(lcSql, out updReg);
                        i = i + nTamGrupo;
                    }
                    else
                        llSigue = false;

                } while (llSigue & ok);
            }
            catch (Exception ex)
            {
                NotificarError("No se han podido actualizar los registros de la tabla temporal del fichero tables.json en el servidor SQL." + Environment.NewLine + "Mensaje: " + ex.Message + Environment.NewLine + "Error DB: " + DB.Error_Message);
                return false;
            }

            if (ok)
                NotificarProgreso("Se han actualizado los registros de la tabla temporal del fichero tables.json en el servidor SQL.");
            else
                NotificarError("No se han podido actualizar los registros de la tabla temporal del fichero tables.json en el servidor SQL." + Environment.NewLine + DB.Error_Message);

            return ok;
        }

        /// <summary>
        /// Método que inserta un registro en la tabla temporal.
        /// </summary>
        /// <param name="toRegistro"></param>
        /// <param name="tcSql"></param>
        private void InsertTempActTable(Registro toRegistro, ref string tcSql)
        {
            // modified is the load time, not a value from the JSON; _UpdateSageSYS copies it into
            // ACTTABLES.
            tcSql += "INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", _cTablaTemporal) + Environment.NewLine +
                          "(dbalias, tabla, estructura ,indices, contenido, modified ) " + Environment.NewLine +
                          "VALUES (" + Environment.NewLine +
                          DB.SQLString(toRegistro.DBAlias) + ", " + Environment.NewLine +
                          DB.SQLString(toRegistro.Tabla) + ", " + Environment.NewLine +
                          DB.SQLString(toRegistro.Estructura) + ", " + Environment.NewLine +
                          DB.SQLString(toRegistro.Indices) + ", " + Environment.NewLine +
                          DB.SQLString(toRegistro.Contenido) + ", " + Environment.NewLine +
                          DB.SQLString(DateTime.Now) + Environment.NewLine + ") ";
        }

        /// <summary>
        /// Función que realiza drop de la tabla temporal que contiene la estructura.
        /// </summary>
        /// <returns></returns>
        private bool DropTempActTable()
        {
            var ok = true;

            // Existence is checked first, so a table that is already gone is not dropped again and
            // the result stays true.
            if (DB._SQLExisteTabla(_cTablaTemporal, "ZALLAVIASYS"))
                ok = DB.SQLExec("DROP TABLE " + DB.SQLDatabase("ZALLAVIASYS", _cTablaTemporal));

            return ok;
        }

        /// <summary>
        /// Método que activa la persistencia de la conexión a DB.
        /// Valida el valor de la variable DB._Persist.
        /// Si DB._Persist = false localmente se almacenará el valor con el fín de realizar la restauración a su valor original al final del método.
        /// </summary>
        private void DBActivarPersistencia()
        {
            // Keeps the caller's setting so that DBRestaurarPersistencia can put it back.
            _lDBPersist = DB._Persist;

            if (!_lDBPersist)
                DB._Persist = true;
        }

        /// <summary>
        /// Método que restaura la persistencia de la conexión a DB.
        /// Restablece a su valor original antes de empezar la ejecución del método la variable DB._Persist.
        /// </summary>
        private void DBRestaurarPersistencia()
        {
            // When the connection was not persistent before, the loaded flag is cleared, so the
            // next upload creates and fills the ## table again.
            DB._Persist = _lDBPersist;

            if (!_lDBPersist)
                _lUploadedJSON = false;
        }
        #endregion

        #endregion
    }
}
