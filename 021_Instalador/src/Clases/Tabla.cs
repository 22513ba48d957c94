/*
 * Describes one table to be copied from an origin database into a destination database, and builds
 * and runs the SQL that does the copy. A Tabla is filled either from a control DataRow or from
 * explicit values. Its column metadata (_Columnas, a list of Columna name and primary-key pairs)
 * must be assigned before any method that reads keys or the REGBASE50 column. The copy methods
 * build INSERT…SELECT or UPDATE…JOIN text through DB and run it. The _CopiarContenido overloads
 * and _EjecutarSql report failures by invoking _Error and returning false rather than throwing.
 * _ComprobarTabla then compares row counts and logs the origin rows whose keys are missing in the
 * destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Instalador.Clases
{
    /// <summary>
    /// Name and primary-key flag of one column; the DataRow constructor reads the COLUMN_NAME and
    /// PRIMARY fields of a column-metadata row.
    /// </summary>
    public class Columna
    {
        public string _cNombre;
        public bool _bEsClavePrincipal;
        public string _Nombre { get => _cNombre; set => _cNombre = value; }
        public bool _EsClavePrincipal { get => _bEsClavePrincipal; set => _bEsClavePrincipal = value; }

        public Columna(DataRow toRow)
        {
            _bEsClavePrincipal = Convert.ToBoolean(toRow["PRIMARY"]);
            _cNombre = Convert.ToString(toRow["COLUMN_NAME"]);
        }

        public Columna(string tcNombre, bool tlPrincipal)
        {
            _bEsClavePrincipal = tlPrincipal;
            _cNombre = tcNombre;
        }

    }
    public class Tabla
    {
        /// <summary>
        /// Signature of the _Error callback; the _CopiarContenido overloads and _EjecutarSql catch
        /// their exceptions and pass them here instead of rethrowing.
        /// </summary>
        public delegate void OnError(object sender, Exception toEx);

        /// <summary>
        /// Destination database name; with _Tabla it is passed to DB.SQLDatabaseReal to qualify
        /// every destination reference.
        /// </summary>
        public string _DBReal = "";
        public string _Tabla = "";
        public bool _Estructura = false;
        public bool _Indices = false;
        /// <summary>
        /// Of these options, only _Contenido is read in this class, where it gates the first
        /// _CopiarContenido overload.
        /// </summary>
        public bool _Contenido = false;
        public bool _EsNueva = false;
        public bool _CreateBd = false;
        public StringBuilder _SqlCrear = new StringBuilder();
        public StringBuilder _SqlInsert = new StringBuilder();

        /// <summary>
        /// Optional values, set only when the source row's table has the matching column; otherwise
        /// they keep empty strings and DateTime.MinValue.
        /// </summary>
        public string _NewEstructura = "";
        public string _NewIndices = "";
        public string _NewContenido = "";
        public DateTime _NewModified = DateTime.MinValue;
        /// <summary>
        /// Column metadata; no constructor here sets it, so it stays null until assigned.
        /// _TieneRegBase, the key lookups and GetColumnas all read it.
        /// </summary>
        internal List<Columna> _Columnas = null;
        public OnError _Error;

        /// <summary>
        /// True when any column is named REGBASE50, compared in upper case so that a lower-case
        /// regbase50 also matches; such tables get their flagged rows replaced on copy.
        /// </summary>
        public bool _TieneRegBase => _Columnas.Where(loCol => loCol._Nombre.ToUpper() == "REGBASE50").Count() > 0;

        public Tabla()
        {
        }

        /// <summary>
        /// The columns dbreal, tabla, estructura, indices, contenido and nueva must exist in the
        /// row, while the new_* columns are optional; names are right-trimmed so padded values
        /// format as bare names.
        /// </summary>
        public Tabla(DataRow tdDataRow)
        {
            _DBReal = Convert.ToString(tdDataRow["dbreal"]).TrimEnd();
            _Tabla = Convert.ToString(tdDataRow["tabla"]).TrimEnd();
            _Estructura = Convert.ToBoolean(tdDataRow["estructura"]);
            _Indices = Convert.ToBoolean(tdDataRow["indices"]);
            _Contenido = Convert.ToBoolean(tdDataRow["contenido"]);
            _EsNueva = Convert.ToBoolean(tdDataRow["nueva"]);

            if (tdDataRow.Table.Columns.Contains("new_estructura"))
            {
                _NewEstructura = Convert.ToString(tdDataRow["new_estructura"]).TrimEnd();
            }

            if (tdDataRow.Table.Columns.Contains("new_indices"))
            {
                _NewIndices = Convert.ToString(tdDataRow["new_indices"]).TrimEnd();
            }

            if (tdDataRow.Table.Columns.Contains("new_contenido"))
            {
                _NewContenido = Convert.ToString(tdDataRow["new_contenido"]).TrimEnd();
            }

            if (tdDataRow.Table.Columns.Contains("new_modified"))
            {
                _NewModified = Convert.ToDateTime(tdDataRow["new_modified"]);
            }
        }

        public Tabla(string tcBdReal, string tcTabla, bool tlEstructura, bool tlIndices, bool tlContenido,
                     bool tlEsNueva)
        {
            _DBReal = tcBdReal;
            _Tabla = tcTabla;
            _Estructura = tlEstructura;
            _Indices = tlIndices;
            _Contenido = tlContenido;
            _EsNueva = tlEsNueva;
        }

        /// <summary>
        /// Copies origin rows into the destination inside a transaction. With tlForzarCopiado, the
        /// destination is truncated and refilled in full. Otherwise, only origin rows whose primary
        /// key has no match are inserted; for REGBASE50 tables, the destination's REGBASE50-true
        /// rows are deleted first, and only origin rows with REGBASE50 true are inserted. The
        /// method returns true when _Contenido is false and nothing is copied. It returns false
        /// after calling _Error on an empty name or an SQL failure.
        /// </summary>
        public virtual bool _CopiarContenido(string tcDbOrigen, bool tlForzarCopiado = false)
        {
            try
            {
                StringBuilder loSql = new StringBuilder();
                DataTable ldatos = new DataTable();

                if (string.IsNullOrEmpty(tcDbOrigen.Trim()) == false)
                {
                    if (string.IsNullOrEmpty(_DBReal.Trim()) == false && string.IsNullOrEmpty(_Tabla.Trim()) == false)
                    {
                        if (_Contenido || tlForzarCopiado)
                        {

                            if (tlForzarCopiado)
                            {
                                loSql.AppendFormat("TRUNCATE TABLE {0}; ", DB.SQLDatabaseReal(_DBReal, _Tabla));
                                loSql.AppendFormat("INSERT INTO {0} ({1}) SELECT {1} FROM {2} ", DB.SQLDatabaseReal(_DBReal, _Tabla), _GetStringCampos(), DB.SQLDatabaseReal(tcDbOrigen, _Tabla));
                            }
                            else
                            {
                                // Primary-key names in column order; with no key column, First()
                                // below throws, and the catch reports it through _Error.
                                var clavePrincipal = _Columnas.Where(f => f._EsClavePrincipal)?.Select(f => f._Nombre).ToList();
                                
                                if (_TieneRegBase)
                                {
                                    // Deleting first makes base rows get replaced by the origin's
                                    // current ones, because the anti-join insert below would skip
                                    // any key still present.
                                    loSql.AppendFormat("DELETE FROM {0} WHERE REGBASE50  = {1}; ", DB.SQLDatabaseReal(_DBReal, _Tabla), DB.SQLTrue() );
                                }

                                // For keys id and linea, this yields ON a.id = b.id AND a.linea =
                                // b.linea WHERE a.REGBASE50 = DB.SQLTrue() AND b.id is null.
                                // Testing only the first key works because an unmatched LEFT JOIN
                                // leaves every b column null. The column lists come from
                                // _GetStringCampos, so guid_id, created and modified are not
                                // copied.
                                loSql.AppendFormat("INSERT INTO {0} ({4}) SELECT {5} FROM {1} a LEFT JOIN {0} b ON {2} WHERE {6} b.{3} is null ", DB.SQLDatabaseReal(_DBReal, _Tabla), DB.SQLDatabaseReal(tcDbOrigen, _Tabla), string.Join(" AND ", clavePrincipal.Select(f => string.Format("a.{0} = b.{0}", f))), clavePrincipal.First(), _GetStringCampos(), _GetStringCampos("a"), _TieneRegBase ? $"a.REGBASE50 = {DB.SQLTrue()} AND " : "");
                            }
                            
                            // The truncate or delete and the insert run as one batch in one
                            // transaction, so a failed insert also undoes the truncate or delete.
                            DB.SQLBegin();
                            if (DB.SQLExec(loSql.ToString(),ref ldatos , 0, false))
                            {
                                DB.SQLCommit();
                            }
                            else
                            {
                                DB.SQLRollback();
                                // The exception only carries DB's message into the catch below,
                                // which hands it to _Error.
                                throw new Exception(DB.Error_Message);
                            }
                            
                        }
                        return true;
                    }
                    else
                    {
                        throw new Exception("El nombre de la tabla y/o la base de datos no pueden estar vacios ");
                    }
                }
                else
                {
                    throw new Exception("El nombre de la base de datos de origen no puede estar vacio");
                }
            }
            catch (Exception ex)
            {
                _Error?.Invoke(this, ex);               
            }
            return false;
        }

        /// <summary>
        /// Builds a bracketed column list, optionally alias-prefixed. For example, columns id,
        /// nombre and created with alias a give "a.[id], a.[nombre]". Without column metadata it
        /// returns *.
        /// </summary>
        private string _GetStringCampos(string tcAlias = "")
        {
            if (_Columnas != null && _Columnas.Count > 0)
            {
                List<Columna> loColumnas = this.GetColumnas();

                List<string> loList = string.IsNullOrEmpty(tcAlias) ? loColumnas.Select((f) => $"[{f._Nombre}]").ToList() : loColumnas.Select(f => $"{tcAlias}.[{f._Nombre}]").ToList();

                return string.Join(", ", loList);
            }
            else
            {
                return "*";                
            }
        }

        /// <summary>
        /// Names are lower case because GetColumnas lowercases each column name before comparing
        /// against this list.
        /// </summary>
        private List<string> _GetCamposInternos()
        {
            List<string> loLista = new List<string>();

            loLista.Add("guid_id");
            loLista.Add("created");
            loLista.Add("modified");
            return loLista;
        }

        /// <summary>
        /// Returns _Columnas minus the internal columns, matched case-insensitively, in their
        /// original order; it returns an empty list when there is no metadata.
        /// </summary>
        private List<Columna> GetColumnas()
        {
            List<Columna> loRetorno = new List<Columna>();
            List<string> loListInternos = _GetCamposInternos();

            if (_Columnas != null && _Columnas.Count > 0)
            {
                loRetorno = _Columnas.Where(a => loListInternos.Contains(a._Nombre.ToLower()) == false).ToList();
            }

            return loRetorno;
        }
        /// <summary>
        /// Runs the same anti-join insert as the first overload, but with caller-supplied key names
        /// and without a transaction, truncation or REGBASE50 handling. An empty key list is
        /// reported through _Error.
        /// </summary>
        public virtual bool _CopiarContenido(string tcDbOrigen, List<string> toClaves)
        {
            try
            {
                if (string.IsNullOrEmpty(tcDbOrigen.Trim()) == false)
                {
                    if (toClaves.Count > 0)
                    {
                        string lcSql = string.Format("INSERT INTO {0} ({4}) SELECT {5} FROM {1} a LEFT JOIN {0} b ON {2} WHERE b.{3} is null ", DB.SQLDatabaseReal(_DBReal, _Tabla), DB.SQLDatabaseReal(tcDbOrigen, _Tabla), string.Join(" AND ", toClaves.Select(f => string.Format("a.{0} = b.{0}", f))), toClaves.First(), _GetStringCampos(), _GetStringCampos("a"));

                        if (!DB.SQLExec(lcSql))
                        {
                            throw new Exception(DB.Error_Message);
                        }
                    }
                    else
                    {
                        throw new Exception("Debe informar las claves de la tabla '" + _Tabla + "' de la base de datos '" + _DBReal + "'");
                    }
                }
                else
                {
                    throw new Exception("El nombre de la base de datos de origen no puede estar vacio");
                }

                return true;
            }
            catch (Exception ex)
            {
                _Error?.Invoke(this, ex);
            }
            return false;
        }

        /// <summary>
        /// Copies every origin row that tcCondicion lets through, with no key matching. The
        /// condition is appended verbatim after the FROM clause, so it must be a complete clause
        /// such as a WHERE, or empty to copy all rows.
        /// </summary>
        public virtual bool _CopiarContenido(string tcDbOrigen, string tcCondicion)
        {
            try
            {
                if (string.IsNullOrEmpty(tcDbOrigen.Trim()) == false)
                {
                    string lcCampos = this._GetStringCampos();
                    string lcSql = @"
                                INSERT INTO " + DB.SQLDatabaseReal(_DBReal, _Tabla) + " (" + lcCampos + @")
                                SELECT " + lcCampos + " FROM " + DB.SQLDatabaseReal(tcDbOrigen, _Tabla) + @"  
                                " + tcCondicion;

                    if (!DB.SQLExec(lcSql))
                    {
                        throw new Exception(DB.Error_Message);
                    }
                }
                else
                {
                    throw new Exception("El nombre de la base de datos de origen no puede estar vacio");
                }

                return true;
            }
            catch (Exception ex)
            {
                _Error?.Invoke(this, ex);
            }
            return false;
        }

        /// <summary>
        /// Runs the given SQL as is and turns a DB failure into an _Error call plus a false result.
        /// </summary>
        public virtual bool _EjecutarSql(string tcSql)
        {
            try
            {
                if (!DB.SQLExec(tcSql))
                {
                    throw new Exception(DB.Error_Message);
                }

                return true;
            }
            catch (Exception ex)
            {
                _Error?.Invoke(this, ex);
            }

            return false;
        }

        /// <summary>
        /// Overwrites destination columns with origin values for rows matched on the keys; the
        /// defaults are the primary keys and the non-internal columns. For example, keys [id] and
        /// campos [nombre] give UPDATE dest set nombre = b.nombre FROM dest a INNER JOIN origin b
        /// ON a.id = b.id. Rows present on only one side are untouched.
        /// </summary>
        public virtual bool _CopiarTablaCampos(string tcDbOrigen, List<string> tlstClaves, List<string> tlstCampos)
        {
            if (tlstClaves == null || tlstClaves.Count == 0)
            {
                tlstClaves = _Columnas.Where(f => f._EsClavePrincipal)?.Select(f => f._Nombre).ToList();
            }

            if (tlstCampos == null || tlstCampos.Count == 0)
            {
                tlstCampos = GetColumnas().Select(f => f._Nombre).ToList();
            }

            string lcSql = "UPDATE " + DB.SQLDatabaseReal(_DBReal, _Tabla) + " set " + string.Join(" , ", tlstCampos.Select(f => string.Format("{0} = b.{0}", f))) + " FROM " + DB.SQLDatabaseReal(_DBReal, _Tabla) + " a "
                + " INNER JOIN " + DB.SQLDatabaseReal(tcDbOrigen, _Tabla) + " b "
                + " ON  " + string.Join(" AND ", tlstClaves.Select(f => string.Format("a.{0} = b.{0}", f)));

            // The result of _EjecutarSql is not checked here; a failure is visible only through
            // _Error.
            _EjecutarSql(lcSql);

            return true;
        }



        /// <summary>
        /// Does nothing unless the TablaCopiar asks for a check and the destination has fewer rows
        /// than the origin; only then does it log the missing rows.
        /// </summary>
        public void _ComprobarTabla(TablaCopiar toTablaCopiar, string tcBdOrigen)
        {
            if (!toTablaCopiar._Comprobar)
            {
                return;
            }

            if(!RegistrosDiferentes(tcBdOrigen))
            {
                return;
            }

            PresentarRegistros(tcBdOrigen, toTablaCopiar);
        }


        /// <summary>
        /// Counts both tables in one query. Each UNION branch puts its count in one column and 0 in
        /// the other, all under numero 1, so grouping yields one row: origin 120 and destination
        /// 118 give origen 120 and destino 118. UNION removes a duplicate only when both counts are
        /// zero, which leaves the sums unchanged.
        /// </summary>
        private bool RegistrosDiferentes(string tcBdOrigen)
        {
            int lnOrigen = 0;
            int lnDestino = 0;

            string lcSql = "\r\n" +
                    "                        select sum(a.origen) as origen, sum(a.destino) as destino from\r\n" +
                    "                              (select 1 as numero, count(*) as origen, 0 as destino from " + DB.SQLDatabaseReal(tcBdOrigen, _Tabla) + " \r\n" +
                    "                               union\r\n" +
                    "                               select 1 as numero, 0 as origen, count(*) as destino from " + DB.SQLDatabaseReal(_DBReal, _Tabla) + ") as a\r\n" +
                    "                               group by numero";
            DataTable ldatos = new DataTable();

            // If the query fails or returns nothing, both counts stay 0, and the comparison below
            // reports no difference.
            if (DB.SQLExec(lcSql, ref ldatos, 0, false) && ldatos != null && ldatos.Rows.Count > 0)
            {
                lnOrigen = Convert.ToInt32(ldatos.Rows[0]["origen"]);
                lnDestino = Convert.ToInt32(ldatos.Rows[0]["destino"]);
            }

            Functions._DisposeDatatable(ldatos);

            // Only a shortfall counts; a destination with as many rows or more is treated as
            // matching even if its content differs.
            if (lnDestino >= lnOrigen)
            {
                return false;
            }

            Functions._SaveLog(Params._LogFile, "En la tabla " + _Tabla + " se han detectado diferencia en el número de registros, origen:" + lnOrigen.ToString().Trim() + " destino:" + lnDestino.ToString().Trim() + "  ", false, true, eTiposAviso.Aviso);

            return true;
        }
        /// <summary>
        /// For each origin row whose first primary key has no match in the destination, logs the
        /// configured _Campos values, with a header line before the first row. Nothing happens when
        /// no fields are configured.
        /// </summary>
        private void PresentarRegistros(string tcBdOrigen, TablaCopiar toTablaCopiar)
        {
            if (toTablaCopiar._Campos == null || toTablaCopiar._Campos.Count == 0)
            {
                return;
            }

            var loClaves = _Columnas.Where(f => f._EsClavePrincipal)?.Select(f => f._Nombre).ToList();

            // The fields are qualified with alias a in the SELECT but read back by bare name
            // below, since the result columns carry no alias.
            string lcListaCampos = string.Join(" , ", toTablaCopiar._Campos.Select(f => string.Format("a.{0}", f)));
            string lcRelaciones = string.Join(" AND ", loClaves.Select(f => string.Format("a.{0} = b.{0}", f)));

            string lcSql = @"
                      select " + lcListaCampos + @" from " + DB.SQLDatabaseReal(tcBdOrigen, _Tabla) + @" a
                      left join " + DB.SQLDatabaseReal(_DBReal, _Tabla) + " b on " + lcRelaciones + @"
                      where b." + loClaves.First() + " is null";

            DataTable ldatos = new DataTable();
            if (DB.SQLExec(lcSql, ref ldatos, 0, false) && ldatos != null && ldatos.Rows.Count > 0)
            {
                bool lbPrimero = true;
                foreach (DataRow loRow in ldatos.Rows)
                {
                    string lcTexto = string.Empty;

                    foreach (string lcCampo in toTablaCopiar._Campos)
                    {
                        lcTexto += (string.IsNullOrWhiteSpace(lcTexto) ? "" : ", ");
                        // Each row becomes text like "campo id : 5, campo nombre : X", with values
                        // trimmed and DBNull converted to an empty string.
                        lcTexto += "campo " + lcCampo + " : " + Convert.ToString(loRow[lcCampo]).Trim();
                    }

                    if (!string.IsNullOrWhiteSpace(lcTexto))
                    {
                        if (lbPrimero)
                        {
                            Functions._SaveLog(Params._LogFile, "Lista de registros no copiados de la tabla " + _Tabla + ": ", false, true, eTiposAviso.Aviso);
                        }

                        Functions._SaveLog(Params._LogFile, lcTexto, false, true, eTiposAviso.Aviso);
                    }

                    // Cleared after the first row so that the header line is written only once per
                    // table.
                    lbPrimero = false;
                }
            }

            Functions._DisposeDatatable(ldatos);
        }


    
    }
}
