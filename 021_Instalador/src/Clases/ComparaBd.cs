/*
 * Compares the schema of a source database with a destination database and applies the differences
 * to the destination. _CompareBds stores both database names, then CargarInformacion loads
 * indexes, default constraints, column differences, index differences and the list of tables
 * missing from the destination into instance fields. CompararBds then walks each requested table
 * that already exists, and CrearTablasNuevas creates the missing ones from their stored creation
 * SQL. Per-table state (_oTabla, _lstCampos, _lstCamposMod) is overwritten for every table, so the
 * per-table helpers only work after CargarInformacion has run and with _oTabla set. Changes are
 * recorded in the InfoBd through _AddModif and reported through NotificarProgreso and
 * NotificarError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases
{
    /// <summary>
    /// Funciones y metodos de las bd a nivel compartidas que utiliza las herramientas del producto
    /// </summary>
    public class ComparaBd : VerificarBase
    {
        #region Variables y Propiedades

        /// <summary>
        /// Reference database whose schema is copied; taken from the explicit argument of
        /// _CompareBds or, when that is blank, from InfoBd._bdOrigen.
        /// </summary>
        private string _bdOrigen = string.Empty;
        /// <summary>
        /// Database that receives the changes; always set from InfoBd._bd.
        /// </summary>
        private string _bdDestino = string.Empty;
        /// <summary>
        /// Source index rows; ObtenerDiferenciasIndices replaces this with a copy in which unique
        /// index names carry the destination database name instead of the source one, and later
        /// index scripts are built from that copy.
        /// </summary>
        private DataTable _dtIndicesOrigen;
        private DataTable _dtIndicesDestino;
        /// <summary>
        /// Source index columns with no matching destination row: non-primary indexes are matched
        /// by name, primary keys by indice_id. Only rows with an empty columnadestino are kept.
        /// </summary>
        private DataTable _dtIndicesDiferent;
        /// <summary>
        /// Source columns that are missing in the destination, differ in type, nullability or
        /// default, or have a larger length, precision or scale. column_name2 is empty for a
        /// missing column. Set to null if the comparison query throws.
        /// </summary>
        private DataTable _dtCamposDiferent;
        /// <summary>
        /// Default-constraint rows read by tabla, campo and constr_nombre; only the destination
        /// table is used to drop defaults of columns that are altered.
        /// </summary>
        private DataTable _dtDefOrigen;
        private DataTable _dtDefDestino;

        private InfoBd _oInfoBd;
        private CreateBd _oCreateBd;
        private Tabla _oTabla;
        /// <summary>
        /// Upper-cased, trimmed names of the current table's columns that are altered or belong to
        /// a missing index; these decide which indexes are dropped and recreated. Reset for each
        /// table by CamposModificados.
        /// </summary>
        private List<string> _lstCampos = new List<string>();
        /// <summary>
        /// Subset of _lstCampos holding only altered columns, not created ones; their default
        /// constraints are dropped before the ALTER.
        /// </summary>
        private List<string> _lstCamposMod = new List<string>();
        /// <summary>
        /// Tables present in the source but not the destination; CompararBds skips them and
        /// CrearTablasNuevas creates them.
        /// </summary>
        private List<string> _lstTablasNuevas = new List<string>();

        #endregion Variables y Propiedades

        #region Métodos Públicos

        /// <summary>
        /// Runs the comparison and, if a "timeout" message was recorded or
        /// DBController._ComprobarTablas was raised during the run, clears the messages and runs it
        /// once more. There is at most one retry.
        /// </summary>
        public bool _CompareBds(InfoBd toInfoBd, CreateBd toCreateBd, List<Tabla> tstTablas)
        {
            // Reset before the first pass so that only a request raised during this pass triggers
            // the retry.
            DBController._ComprobarTablas = false;

            bool lbRes = this._CompareBds(toInfoBd, toCreateBd, tstTablas, "");
            Mensaje loMensaje = null;
            if (GestionMensajes._ExisteMensaje("timeout", ref loMensaje) || DBController._ComprobarTablas)
            {
                // Messages from the first pass are discarded so only the second pass's outcome
                // remains.
                GestionMensajes._ClearMensajes();
                lbRes = this._CompareBds(toInfoBd, toCreateBd, tstTablas, "");
                DBController._ComprobarTablas = false;
            }

            return lbRes;
        }

        /// <summary>
        /// Always returns true; failures surface only through notifications and the InfoBd records.
        /// </summary>
        public bool _CompareBds(InfoBd toInfoBd, CreateBd toCreateBd, List<Tabla> tstTablas, string tcBdOrigen)
        {
            this._oInfoBd = toInfoBd;
            this._oCreateBd = toCreateBd;
            this._bdOrigen = string.IsNullOrWhiteSpace(tcBdOrigen) ? toInfoBd._bdOrigen : tcBdOrigen;
            this._bdDestino = toInfoBd._bd;

            // Loading must come first because CompararBds filters on _lstTablasNuevas, which is
            // filled here.
            this.CargarInformacion();

            this.CompararBds(tstTablas);

            // Runs after the comparison; new tables were left out of it and are created whole from
            // their SQL.
            this.CrearTablasNuevas(tstTablas);

            return true;
        }

        #endregion Métodos Públicos

        #region Métodos Privados

        private bool CompararBds(List<Tabla> tstTablas)
        {
            // Only existing tables that are flagged for structure or index checks are compared.
            // CompararTabla's result is not checked, so one failing table does not stop the
            // others.
            foreach (Tabla lstTabla in (from a in tstTablas.AsEnumerable()
                                        where !_lstTablasNuevas.Contains(a._Tabla) && (a._Estructura || a._Indices)
                                        select a).ToList())
            {
                // _oTabla is the current table read by every per-table helper below, so it must be
                // assigned before CompararTabla.
                this._oTabla = lstTabla;
                this.CompararTabla();
            }

            return true;
        }

        private bool CrearTablasNuevas(List<Tabla> tstTablas)
        {
            // Without a CreateBd no table is created and the step counts as successful.
            if (this._oCreateBd == null)
            {
                return true;
            }

            StringBuilder lcSql = new StringBuilder();
            foreach (string lcTabla in this._lstTablasNuevas)
            {
                lcSql.Clear();
                // The first Tabla whose _Tabla matches supplies _SqlCrear; if none matches or its
                // SQL is empty, the table is skipped without a message.
                lcSql.Append((from a in tstTablas
                              where a._Tabla == lcTabla
                              select a._SqlCrear).FirstOrDefault());

                if (!string.IsNullOrEmpty(lcSql.ToString()))
                {
                    this.NotificarProgreso("Crear tabla " + lcTabla + " en la base de datos " + this._bdDestino);
                    // The modification is recorded before execution, so it appears in InfoBd even
                    // when the creation then fails.
                    this._oInfoBd._AddModif(lcTabla, TipoModifBd.CrearTabla, "");

                    if (!this._oCreateBd._EjecutarSql(this._bdDestino, lcSql))
                    {
                        this.NotificarError("Se ha producido una incidencia al crear la tabla " + lcTabla + " en la base de datos " + this._bdDestino + "." +
                                            Environment.NewLine + DB.Error_Message, lcTabla);

                        // Stops at the first failed creation; the remaining new tables are not
                        // attempted.
                        return false;
                    }

                    this.NotificarProgreso("Se ha creado la tabla correctamente.");
                }
            }

            return true;
        }

        private List<string> ListaTablasNuevas()
        {
            List<string> lstTablasNuevas = new List<string>();
            DataTable dt = new DataTable();

            // Left join of the source INFORMATION_SCHEMA.TABLES onto the destination's, comparing
            // names case- and accent-insensitively; source rows with no match are the missing
            // tables.
            bool lcRespuesta = DB.SQLExec("SELECT origen.TABLE_NAME FROM[" + this.IdentificadorSql(this._bdOrigen) + "].INFORMATION_SCHEMA.TABLES origen " + Environment.NewLine +
                                         " left join[" + this.IdentificadorSql(this._bdDestino) + " ].INFORMATION_SCHEMA.TABLES destino " + Environment.NewLine +
                                         " on origen.TABLE_NAME collate Modern_Spanish_CI_AI = destino.TABLE_NAME collate Modern_Spanish_CI_AI " + Environment.NewLine +
                                         " WHERE destino.TABLE_NAME is NULL", ref dt);
            // On failure the error is reported and an empty list is returned, so every requested
            // table is treated as existing.
            if (!lcRespuesta)
            {
                NotificarError("Se ha producido una incidencia al consultar las tablas nuevas: " + DB.Error_Message);
            }

            if (lcRespuesta && dt != null && dt.Rows.Count > 0)
            {
                // DataRow lookup by column name falls back to a case-insensitive match, so
                // "table_name" finds the TABLE_NAME column.
                dt.AsEnumerable().ToList().ForEach(row => lstTablasNuevas.Add(Convert.ToString(row["table_name"])));
            }

            return lstTablasNuevas;
        }

        /// <summary>
        /// Realiza la comparativa de las tablas de la base de datos original y la bd destino.
        /// </summary>
        /// <returns></returns>
        private bool CompararTabla()
        {
            StringBuilder lcSql = new StringBuilder();

            string lcSqlFinal = string.Empty;
            string lcDefConstraintTabla = string.Empty;
            string lcDefCampoTabla = string.Empty;
            string lcSqlDropInd;
            string lcSqlCrearInd;
            string lcSqlDeleteConstr;

            // RevisarDiferencias resets and fills _lstCampos and _lstCamposMod, so the three
            // script builders below must run after it.
            if (!this.RevisarDiferencias(ref lcDefConstraintTabla, ref lcDefCampoTabla))
            {
                return true;
            }

            // Nothing changed for this table: no columns to create or alter and no missing
            // indexes.
            if (string.IsNullOrWhiteSpace(lcDefConstraintTabla) && string.IsNullOrWhiteSpace(lcDefCampoTabla) && this._lstCamposMod.Count == 0 && this._lstCampos.Count == 0)
            {
                return true;
            }

            // Drop statements are built from the destination tables, create statements from the
            // source; all are restricted to the columns collected for this table.
            lcSqlDeleteConstr = this.ObtenerDeleteConstraint(this._dtDefDestino, this._lstCamposMod);
            lcSqlDropInd = this.ObtenerDeleteIndice(_dtIndicesDestino, _dtIndicesOrigen, _lstCampos);
            lcSqlCrearInd = this.ObtenerCrearIndice(_dtIndicesOrigen, _lstCampos);

            // The order matters in SQL Server: an ALTER COLUMN fails while an index, key or
            // default constraint references the column. So indexes and defaults are dropped first,
            // columns are then created or altered, and indexes and defaults are recreated last.
            lcSqlFinal = string.IsNullOrWhiteSpace(lcSqlDropInd) ? "" : "/*Eliminar indices y claves*/" + Environment.NewLine + lcSqlDropInd + Environment.NewLine;
            lcSqlFinal += string.IsNullOrWhiteSpace(lcSqlDeleteConstr) ? "" : "/*Eliminar valores por defecto*/" + Environment.NewLine + lcSqlDeleteConstr + Environment.NewLine;
            lcSqlFinal += string.IsNullOrWhiteSpace(lcDefCampoTabla) ? "" : "/*Crear o modificar campos*/" + Environment.NewLine + lcDefCampoTabla + Environment.NewLine;
            lcSqlFinal += string.IsNullOrWhiteSpace(lcSqlCrearInd) ? "" : "/*Crear indices y claves*/" + Environment.NewLine + lcSqlCrearInd + Environment.NewLine;
            lcSqlFinal += string.IsNullOrWhiteSpace(lcDefConstraintTabla) ? "" : "/*Crear valores por defecto*/" + Environment.NewLine + lcDefConstraintTabla + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(lcSqlFinal))
            {
                return true;
            }

            this.NotificarProgreso("Se actualiza la estructura de la tabla: " + this._oTabla._Tabla);
            // USE switches to the destination so the statements that name only [dbo].[table], such
            // as DROP CONSTRAINT and DROP INDEX, resolve there.
            lcSql.Append("USE [" + this.IdentificadorSql(this._bdDestino) + "]" + Environment.NewLine + Environment.NewLine + lcSqlFinal);

            // The script is logged before execution, so it is kept even when execution fails.
            Functions._SaveLogFile(Params._LogFileSql, "/*Tabla: " + this._oTabla._Tabla + "*/" + Environment.NewLine + lcSql.ToString());

            bool lcRespuesta = DBController.SQLExec(lcSql.ToString(), this._bdOrigen, this._oTabla._Tabla, this._oInfoBd);
            if (!lcRespuesta)
            {
                this.NotificarError("Se ha producido una incidencia al actualizar estructura de la tabla " + this._oTabla._Tabla + Environment.NewLine + DB.Error_Message, _oTabla._Tabla);
                // On failure the whole script is reported as well, so it can be rerun by hand.
                this.NotificarError("/*Sentencia SQL para actualizar tabla " + this._oTabla._Tabla + "*/" + Environment.NewLine + lcSql.ToString());
            }
            else
            {
                this.NotificarProgreso("Se ha actualizado la estructura de la tabla " + this._oTabla._Tabla);
            }

            return lcRespuesta;
        }


        private bool CargarInformacion()
        {
            this.NotificarProgreso("Cargar información base de datos: " + this._bdOrigen);
            // The destination loads below also receive the source name, next to the destination's
            // own name.
            this._dtIndicesOrigen = this.ObtenerIndices(this._bdOrigen);
            this._dtDefOrigen = this.ObtenerValoresDefecto(this._bdOrigen);

            this.NotificarProgreso("Cargar información base de datos: " + this._bdDestino);
            this._dtIndicesDestino = this.ObtenerIndices(this._bdDestino, this._bdOrigen);
            this._dtDefDestino = this.ObtenerValoresDefecto(this._bdDestino, this._bdOrigen);

            // The difference steps read the tables loaded above, so they must come after them.
            this.ObtenerDiferenciasCampos();
            this.ObtenerDiferenciasIndices();

            this._lstTablasNuevas = this.ListaTablasNuevas();

            return true;
        }

        /// <summary>
        /// Obtiene las diferencias de campos de estructura entre dos bases de datos.
        /// </summary>
        /// <returns>true si se han encontrado diferencias.</returns>
        private bool ObtenerDiferenciasCampos()
        {
            this._dtCamposDiferent = new DataTable();

            DataTable dtEstructuraOrigen = new DataTable();
            // If either structure cannot be read, _dtCamposDiferent stays an empty table and no
            // column changes are produced.
            if (!this.ObtenerEstructuraBd(this._bdOrigen, ref dtEstructuraOrigen))
            {
                return false;
            }

            DataTable dtEstructuraDestino = new DataTable();
            if (!this.ObtenerEstructuraBd(this._bdDestino, ref dtEstructuraDestino))
            {
                return false;
            }

            try
            {
                // Left join on table and column name, both normalized to one case by
                // ObtenerEstructuraBd. A row is kept when the column is missing, or its type,
                // nullability or default text differs, or the destination's length, precision or
                // scale is smaller. A larger destination value is left alone: source varchar(50)
                // against destination varchar(30) is kept, against varchar(80) it is not.
                var query = (from origen in dtEstructuraOrigen.AsEnumerable()
                             join destino in dtEstructuraDestino.AsEnumerable()
                                 on new { A = origen.Field<string>("table_name"), B = origen.Field<string>("column_name") }
                                 equals new { A = destino.Field<string>("table_name"), B = destino.Field<string>("column_name") } into leftJoin
                             from columna in leftJoin.DefaultIfEmpty()
                             where columna == null || columna.Field<string>("data_type") != origen.Field<string>("data_type")
                                                   || columna.Field<string>("is_nullable") != origen.Field<string>("is_nullable")
                                                   || columna.Field<int>("character_maximum_length") < origen.Field<int>("character_maximum_length")
                                                   || columna.Field<string>("column_default") != origen.Field<string>("column_default")
                                                   || columna.Field<int>("numeric_precision") < origen.Field<int>("numeric_precision")
                                                   || columna.Field<int>("numeric_scale") < origen.Field<int>("numeric_scale")

                             select new
                             {
                                 // All values come from the source row, because they describe the
                                 // target definition of the column.
                                 table_name = origen.Field<string>("table_name"),
                                 column_name = origen.Field<string>("column_name"),
                                 data_type = origen.Field<string>("data_type"),
                                 is_nullable = origen.Field<string>("is_nullable"),
                                 character_maximum_length = origen.Field<int>("character_maximum_length"),
                                 column_default = origen.Field<string>("column_default"),
                                 numeric_precision = origen.Field<int>("numeric_precision"),
                                 numeric_scale = origen.Field<int>("numeric_scale"),
                                 ordinal_position = origen.Field<int>("ordinal_position"),
                                 collation_name = origen.Field<string>("collation_name"),
                                 column_name2 = columna != null ? columna.Field<string>("column_name") : ""
                             });

                this._dtCamposDiferent = Functions.__CopyToDataTable(query);
            }
            catch (Exception ex)
            {
                NotificarError("Se ha producido una incidencia al consultar las diferencias de estructura: " + ex.Message);
                this._dtCamposDiferent = null;
            }
            // Both structure tables are only needed for the join and are disposed whether or not
            // it succeeded.
            Functions._DisposeDatatable(dtEstructuraOrigen);
            Functions._DisposeDatatable(dtEstructuraDestino);

            if (this._dtCamposDiferent != null && this._dtCamposDiferent.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        private bool ObtenerEstructuraBd(string tcBd, ref DataTable dtEstructura)
        {
            dtEstructura = new DataTable();
            // Reads every column of tcBd with the table name lower-cased and the column name
            // upper-cased, so the join in ObtenerDiferenciasCampos matches regardless of case; the
            // size and collation columns are wrapped so they can be read as numbers and strings.
            bool lcRespuesta = DB.SQLExec("\r\n                            select lower(a.table_name) as table_name, upper(a.column_name) as column_name, a.data_type, a.is_nullable,  \r\n                            " + DB.SQLNvl("a.character_maximum_length", "0") + " as character_maximum_length,\r\n                            a.column_default, \r\n                            " + DB.SQLNvl("a.numeric_precision", "0") + " as numeric_precision, \r\n                            " + DB.SQLNvl("a.numeric_scale", "0") + " as numeric_scale, a.ordinal_position, \r\n                            " + DB.SQLNvl("a.collation_name", "''") + " as collation_name \r\n                            from \r\n                            [" + this.IdentificadorSql(tcBd) + "].INFORMATION_SCHEMA.COLUMNS a  \r\n                            order by a.table_name, a.column_name"
                                          , ref dtEstructura);
            // An empty result counts as a failure, since every database being compared is expected
            // to have columns.
            if (!lcRespuesta || dtEstructura == null || dtEstructura.Rows.Count == 0)
            {
                NotificarError("Se ha producido una incidencia al consultar la estructura de la base de datos '" + tcBd + "': " + DB.Error_Message);
                Functions._DisposeDatatable(dtEstructura);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each differing column of the current table, passes the row to
        /// DB.ObtenerDefinicionCampo with mode 1 (create) or 2 (modify) and appends the returned
        /// column and constraint text to the two ref strings, each ended with ";" and a newline.
        /// </summary>
        private bool RevisarDiferencias(ref string tcDefConstraintTabla, ref string tcDefCampoTabla)
        {
            string lcSqlCampo = "";
            string lcConstraint = "";
            string lcDefecto = "";
            string lcError;
            DataTable ldt = new DataTable();

            // Starts the current table with empty column lists.
            this.CamposModificados(false);

            // ObtenerDiferenciasTabla also adds index columns to _lstCampos, so even with no
            // column differences the lists may hold columns for CompararTabla to rebuild indexes.
            if (!this.ObtenerDiferenciasTabla(ref ldt))
            {
                return true;
            }

            foreach (DataRow ldr in ldt.Rows)
            {
                lcSqlCampo = "";
                lcConstraint = "";
                lcDefecto = "";

                DB.Campo lStrCampo = new DB.Campo();
                lStrCampo = DB.DatosCampo(ldr, this._bdDestino, this._oTabla._Tabla);

                //Column_Name tiene valor y column_name2 es NULL
                int lnSqlModifCampo = string.IsNullOrWhiteSpace(Convert.ToString(ldr["column_name2"])) ? 1 : 2;
                // A definition failure is reported but the loop continues, and the modification
                // below is still recorded.
                if (!DB.ObtenerDefinicionCampo(lnSqlModifCampo, lStrCampo, ref lcSqlCampo, ref lcConstraint, ref lcDefecto, out lcError))
                {
                    this.NotificarError("No se puede definir la estructura del campo " + lStrCampo.nombre + " " + Environment.NewLine + lcError, _oTabla._Tabla);
                }

                // The same 1 or 2 is cast to TipoModifBd for the record.
                this._oInfoBd._AddModif(this._oTabla._Tabla, (TipoModifBd)lnSqlModifCampo, lStrCampo.nombre);
                this.NotificarProgreso("En la tabla " + this._oTabla._Tabla + " se ha " + (lnSqlModifCampo == 1 ? "creado" : "modificado") + " el campo " + lStrCampo.nombre.ToString().Trim() + ".");

                if (lnSqlModifCampo == 2)
                {
                    // Only modified columns go to _lstCamposMod; a newly created column has no
                    // default constraint to drop.
                    this.CamposModificados(true, lStrCampo.nombre);
                }

                if (!string.IsNullOrEmpty(lcConstraint))
                {
                    tcDefConstraintTabla = tcDefConstraintTabla + lcConstraint + ";" + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(lcSqlCampo))
                {
                    tcDefCampoTabla = tcDefCampoTabla + lcSqlCampo + ";" + Environment.NewLine;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the current table has column differences; missing indexes are
        /// recorded and their columns collected as a side effect, without affecting the result.
        /// </summary>
        private bool ObtenerDiferenciasTabla(ref DataTable tdtDif)
        {
            // Table names are compared case-insensitively, since the structure rows hold
            // lower-cased names.
            if (this._dtCamposDiferent != null)
            {
                //Obtenemos el listado de campos que tienen diferencias
                var query = from r in this._dtCamposDiferent.AsEnumerable()
                            where string.Compare(r.Field<string>("table_name"), this._oTabla._Tabla, true) == 0
                            select r;

                if (query.Any())
                {
                    tdtDif = query.CopyToDataTable();
                }
            }

            if (this._dtIndicesDiferent != null)
            {
                //Obtenemos el listado de indices que tienen diferencias
                var query = from r in this._dtIndicesDiferent.AsEnumerable()
                            where string.Compare(r.Field<string>("tabla"), this._oTabla._Tabla, true) == 0 && string.IsNullOrWhiteSpace(r.Field<string>("columnadestino"))
                            select r;

                if (query.Any())
                {
                    foreach (DataRow ldr in query.CopyToDataTable().Rows)
                    {
                        this._oInfoBd._AddModif(this._oTabla._Tabla, TipoModifBd.ModifificarIndice, Convert.ToString(ldr["indice"]));
                        // Index columns go only to _lstCampos, so their indexes are dropped and
                        // recreated but their defaults are left alone.
                        this.CamposModificados(false, Convert.ToString(ldr["columna"]).Trim());
                    }
                }
            }

            if (tdtDif != null && tdtDif.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Two left joins from the source index rows to the destination's, each on table,
        /// lower-cased column and column position. Non-primary indexes also match on name, primary
        /// keys on indice_id instead, so a primary key with another name but the same id and
        /// columns counts as present. Both results are merged into _dtIndicesDiferent.
        /// </summary>
        private bool ObtenerDiferenciasIndices()
        {
            // With source "prod" and destination "test", a unique index "ix_prod_cli" becomes
            // "ix_test_cli" and can then match the destination's index by name.
            _dtIndicesOrigen = CopiarTablaIndices(_dtIndicesOrigen, _bdOrigen, _bdDestino);

            var query = (from indOrigen in _dtIndicesOrigen.AsEnumerable()
                         join indDestino in _dtIndicesDestino.AsEnumerable()
                             on new {tabla = indOrigen.Field<string>("tabla"), indice = indOrigen.Field<string>("indice"), columna = indOrigen.Field<string>("columna").ToLower(), indice_orden = indOrigen.Field<byte>("indice_orden") }
                             equals new {tabla = indDestino.Field<string>("tabla"), indice = indDestino.Field<string>("indice"), columna = indDestino.Field<string>("columna").ToLower(), indice_orden = indDestino.Field<byte>("indice_orden") } into leftJoin
                         where indOrigen.Field<bool>("indice_primario") == false
                         from indice in leftJoin.DefaultIfEmpty()
                         select new
                         {
                             tabla = indOrigen.Field<string>("tabla"),
                             indice = indOrigen.Field<string>("indice"),
                             columna = indOrigen.Field<string>("columna"),
                             indice_primario = indOrigen.Field<bool>("indice_primario"),
                             columnadestino = indice != null ? indice.Field<string>("columna") : ""
                         }
                         into row
                         where string.IsNullOrWhiteSpace(row.columnadestino)
                         select row);

            this._dtIndicesDiferent = Functions.__CopyToDataTable(query);

            var query2 = (from indOrigen in _dtIndicesOrigen.AsEnumerable()
                          join indDestino in _dtIndicesDestino.AsEnumerable()
                          on new { tabla = indOrigen.Field<string>("tabla"), indice = indOrigen.Field<int>("indice_id"), columna = indOrigen.Field<string>("columna").ToLower(), indice_orden = indOrigen.Field<byte>("indice_orden") }
                          equals new { tabla = indDestino.Field<string>("tabla"), indice = indDestino.Field<int>("indice_id"), columna = indDestino.Field<string>("columna").ToLower(), indice_orden = indDestino.Field<byte>("indice_orden") } into leftJoin
                          where indOrigen.Field<bool>("indice_primario") == true
                          from indice in leftJoin.DefaultIfEmpty()
                          select new
                          {
                              tabla = indOrigen.Field<string>("tabla"),
                              indice = indOrigen.Field<string>("indice"),
                              columna = indOrigen.Field<string>("columna"),
                              indice_primario = indOrigen.Field<bool>("indice_primario"),
                              columnadestino = indice != null ? indice.Field<string>("columna") : ""
                          }
                        into row
                          where string.IsNullOrWhiteSpace(row.columnadestino)
                          select row);

            DataTable ldtPrimarios = Functions.__CopyToDataTable(query2);
            // Merge appends the primary-key rows to the non-primary ones, so one table holds every
            // missing index.
            _dtIndicesDiferent.Merge(ldtPrimarios);
            Functions._DisposeDatatable(ldtPrimarios);

            return true;
        }

        /// <summary>
        /// Works on a copy so the original table is left unchanged; the Replace is case-sensitive.
        /// </summary>
        private DataTable CopiarTablaIndices(DataTable dtIndices, string tcBdOrigen, string tcBd)
        {
            DataTable ldt = dtIndices.Copy();

            foreach (DataRow ldr in ldt.Select("indice_unico = true"))
            {
                ldr["indice"] = Convert.ToString(ldr["indice"]).Replace(tcBdOrigen, tcBd);
            }

            // Marks the edited rows as unchanged, so later copies and merges treat them as plain
            // rows.
            ldt.AcceptChanges();

            return ldt;
        }

        /// <summary>
        /// Builds one ALTER TABLE ... DROP CONSTRAINT per default constraint of the current table
        /// whose column is in the given list; returns an empty string when there is nothing to
        /// match.
        /// </summary>
        private string ObtenerDeleteConstraint(DataTable tdtDef, List<string> tlsCampos)
        {
            string lcSql = "";

            if (tlsCampos == null || tlsCampos.Count == 0 || tdtDef == null || tdtDef.Rows.Count == 0)
            {
                return ("");
            }

            var query = (from r in tdtDef.AsEnumerable()
                         where string.Compare(r.Field<string>("tabla"), this._oTabla._Tabla, true) == 0 && this.ExisteCampo(r.Field<string>("campo"), tlsCampos)
                         select r).Distinct();

            if (query.Any())
            {
                foreach (DataRow ldr in query.CopyToDataTable().Rows)
                {
                    lcSql = lcSql + " ALTER TABLE [dbo].[" + this._oTabla._Tabla + "] DROP CONSTRAINT " + Convert.ToString(ldr["constr_nombre"]).Trim() + ";" + Environment.NewLine;
                }
            }

            return lcSql;
        }

        /// <summary>
        /// For every index of the current table that touches a listed column, rebuilds its full
        /// definition from all of its rows, so a multi-column index is recreated with every column
        /// and not only the changed one.
        /// </summary>
        private string ObtenerCrearIndice(DataTable tdtIndice, List<string> tlsCampos)
        {

            string lcSql = "";

            if (tlsCampos == null || tlsCampos.Count == 0 || tdtIndice == null || tdtIndice.Rows.Count == 0)
            {
                return ("");
            }

            // Grouped by index name; the first row of each group supplies the id used to fetch all
            // of that index's rows.
            var Grupo = (from r in tdtIndice.AsEnumerable()
                         where string.Compare(r.Field<string>("tabla"), this._oTabla._Tabla, true) == 0 && this.ExisteCampo(r.Field<string>("columna"), tlsCampos)
                         select r).GroupBy(a => a.Field<string>("indice")).ToList();

            if (Grupo.Any())
            {
                foreach (var g in Grupo)
                {
                    // indice_id goes through Convert.ToInt32, so every int index id is kept.
                    int indId = Convert.ToInt32(g.First()["indice_id"]);
                    lcSql = lcSql + this.ObtenerDefinicionIndice(tdtIndice, indId) + Environment.NewLine;
                }
            }

            return lcSql;
        }

        /// <summary>
        /// An empty name resets both lists; otherwise the name is stored upper-cased and trimmed in
        /// _lstCampos, and also in _lstCamposMod when tlCampoModif is true.
        /// </summary>
        private void CamposModificados(bool tlCampoModif, string tcNombre = "")
        {
            if (string.IsNullOrWhiteSpace(tcNombre))
            {
                this._lstCampos = new List<string>();
                this._lstCamposMod = new List<string>();
                return;
            }

            if (tlCampoModif)
            {
                this._lstCampos.Add(tcNombre.ToUpper().Trim());
                this._lstCamposMod.Add(tcNombre.ToUpper().Trim());
                return;
            }

            this._lstCampos.Add(tcNombre.ToUpper().Trim());
        }

        /// <summary>
        /// Takes the current table's rows with the given indice_id in column order and turns each
        /// run of rows with the same name into one statement. Primary keys become ALTER TABLE ...
        /// ADD CONSTRAINT PRIMARY KEY CLUSTERED, other indexes CREATE NONCLUSTERED INDEX, each with
        /// the ON clause given in its literal.
        /// </summary>
        public string ObtenerDefinicionIndice(DataTable tdtIndices, int tnId)
        {
            bool lcPrimario = false;
            string lcSql = "";
            string lcNombre = "";
            string lcCampos = "";

            var DataRows = tdtIndices.Select("tabla='" + this._oTabla._Tabla + "' and indice_id = " + tnId.ToString(), "indice_orden asc");

            int i = 0;
            while (i < DataRows.GetLength(0))
            {
                //Obtenemos el valor de cada columna del registro
                lcNombre = Convert.ToString(DataRows[i]["indice"]).Trim();
                lcPrimario = Convert.ToBoolean(DataRows[i]["indice_primario"]);

                lcCampos = "";
                // The inner loop advances i, so the outer loop resumes at the first row of the
                // next name.
                while (i < DataRows.GetLength(0) && Convert.ToString(DataRows[i]["indice"]).Trim() == lcNombre)
                {
                    lcCampos = lcCampos + " [" + Convert.ToString(DataRows[i]["columna"]).Trim() + "] ASC, ";

                    i++;
                }

                // Columns A and B give " [A] ASC,  [B] ASC, "; Trim and dropping the last
                // character leave "[A] ASC,  [B] ASC".
                if (!string.IsNullOrWhiteSpace(lcCampos))
                {
                    lcCampos = lcCampos.Trim();
                    lcCampos = lcCampos.Substring(0, lcCampos.Length - 1);
                }

                // Source "Prod" and destination "Test" turn "ix_prod" into "ix_test" and "IX_PROD"
                // into "IX_test"; a mixed-case "Prod" inside a name is left as is.
                lcNombre = lcNombre.Replace(this._bdOrigen.ToLower(), this._bdDestino.ToLower());
                lcNombre = lcNombre.Replace(this._bdOrigen.ToUpper(), this._bdDestino.ToLower());

                if (lcPrimario)
                {
                    lcSql = lcSql + " ALTER TABLE [" + this._bdDestino + "].[dbo].[" + this._oTabla._Tabla + "] ADD CONSTRAINT [" + lcNombre + "]  " +
                            "PRIMARY KEY CLUSTERED ( " + lcCampos + ")  WITH ( STATISTICS_NORECOMPUTE = OFF,  IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)  ON [zallaviad]; ";
                }
                else
                {
                    lcSql = lcSql + "CREATE NONCLUSTERED INDEX [" + lcNombre + "] ON [" + this._bdDestino + "].[dbo].[" + this._oTabla._Tabla + "] " +
                            "(" + lcCampos + ") WITH (STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [zallaviai]; ";
                }

                lcSql += Environment.NewLine;
            }

            // Returns an empty string when no rows matched the id.
            return (String.IsNullOrEmpty(lcSql.Trim())) ? "" : lcSql;
        }

        /// <summary>
        /// Drops destination indexes of the current table that include a listed column or whose
        /// name matches a source index over such a column. A destination primary key is also
        /// dropped when any such source index is primary. Keys are dropped with ALTER TABLE DROP
        /// CONSTRAINT, other indexes with DROP INDEX.
        /// </summary>
        private string ObtenerDeleteIndice(DataTable tdtIndice, DataTable tdtIndiceOrigen, List<string> tlsCampos)
        {
            string lcSql = "";
            string lcNombre = "";
            DataTable ldtIndices = new DataTable();

            if (tlsCampos == null || tlsCampos.Count == 0 || tdtIndice == null || tdtIndice.Rows.Count == 0)
            {
                return "";
            }

            // The source rows here come from the renamed copy, so their unique index names already
            // use the destination database name.
            var queryOrigen = (from r in tdtIndiceOrigen.AsEnumerable()
                               where string.Compare(r.Field<string>("tabla"), this._oTabla._Tabla, true) == 0 && this.ExisteCampo(r.Field<string>("columna"), tlsCampos)
                               select r);

            if (queryOrigen.Any())
            {
                // Stays an empty table when no source index touches the listed columns; then only
                // the column test below applies.
                ldtIndices = Functions.__CopyToDataTable(queryOrigen);
            }

            var Grupo = (from r in tdtIndice.AsEnumerable()
                         where string.Compare(r.Field<string>("tabla"), this._oTabla._Tabla, true) == 0 && (this.ExisteCampo(r.Field<string>("columna"), tlsCampos) || this.ExisteIndiceOrigen(r.Field<string>("indice"), r.Field<bool>("indice_primario"), ldtIndices))
                         select r).GroupBy(a => a.Field<string>("indice")).ToList();

            if (Grupo.Any())
            {
                foreach (var g in Grupo)
                {
                    DataRow ldr = g.First();
                    lcNombre = Convert.ToString(ldr["indice"]).Trim();

                    if (Convert.ToBoolean(ldr["indice_primario"]))
                    {
                        lcSql = lcSql + "ALTER TABLE [" + this._bdDestino + "].dbo.[" + this._oTabla._Tabla + "] DROP CONSTRAINT [" + lcNombre + "] ;" + Environment.NewLine;
                    }
                    else
                    {
                        lcSql = lcSql + "DROP INDEX [dbo].[" + this._oTabla._Tabla + "].[" + lcNombre + "];" + Environment.NewLine;
                    }
                }
            }

            return lcSql;
        }

        /// <summary>
        /// Matches case-insensitively because the lists hold upper-cased, trimmed names.
        /// </summary>
        private bool ExisteCampo(string tcColumna, List<string> tlsCampos)
        {
            if (tlsCampos.Contains(tcColumna.ToUpper().Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Name matching ignores case. For a primary key any primary source row is enough, since a
        /// table has at most one primary key.
        /// </summary>
        private bool ExisteIndiceOrigen(string tcIndice, bool tlPrimario, DataTable tdtIndicesOrigen)
        {
            if ((from r in tdtIndicesOrigen.AsEnumerable()
                 where string.Compare(r.Field<string>("indice"), tcIndice, true) == 0
                 select r).Count() > 0)
            {
                return true;
            }

            if (tlPrimario)
            {
                if ((from r in tdtIndicesOrigen.AsEnumerable()
                     where r.Field<bool>("indice_primario") == true
                     select r).Count() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        private DataTable ObtenerValoresDefecto(string tcBd, string tcBdOrigen = "")
        {
            DataTable ldt = new DataTable();
            // On failure or a null result an empty table is returned, so callers can query it
            // without null checks.
            if (!DB._DbValoresDefectoCampos(tcBd, tcBdOrigen, ref ldt) || ldt == null)
            {
                return new DataTable();
            }

            return ldt;
        }

        private DataTable ObtenerIndices(string tcBd, string tcBdOrigen = "")
        {
            DataTable ldt = new DataTable();
            // Same fallback as ObtenerValoresDefecto: an empty table instead of null.
            if (!DB._DbIndicesCampos(tcBd, tcBdOrigen, ref ldt) || ldt == null)
            {
                return new DataTable();
            }

            return ldt;
        }

        /// <summary>
        /// Escapa un nombre para usarlo entre corchetes en una sentencia SQL.
        /// </summary>
        private string IdentificadorSql(string tcNombre)
        {
            // For example "a]b" becomes "a]]b"; a null name is returned unchanged.
            return tcNombre == null ? tcNombre : tcNombre.Replace("]", "]]");
        }

        #endregion Métodos Privados
    }
}
