/*
 * Generic SQL repository for entities that describe their own storage. _DataBase and _Table name
 * the table, _keys lists the key property names, and _Fields holds the names of properties to
 * write. Public properties whose names do not start with "_" are treated as columns. Statements
 * are built as text, with values rendered by FormatValue, and run through DB.SQLExec. Delete and
 * Update filter on the keys listed in _Fields, while Find and InsertOrUpdate use keys holding
 * non-empty values. Update clears _Fields, so _Fields must be refilled before the entity is
 * written again.
 */
using gardenix.offline.DataAccess.Interfaz;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace gardenix.offline.DataAccess.Clases
{
    public class RepositoryDA<TEntity> : IRepositoryDA<TEntity>
       where TEntity : IEntity
    {
        /// <summary>
        /// Returns false without touching the table when no key is listed in _Fields, so this
        /// overload never deletes without a condition.
        /// </summary>
        public bool Delete(TEntity entity)
        {
            Validate(entity);
            string where = GetWhere(entity, true);
            if (string.IsNullOrEmpty(where))
            {
                return false;
            }
            return Delete(entity, where);
        }

        /// <summary>
        /// An empty where removes every row of the entity's table.
        /// </summary>
        public bool Delete(TEntity entity, string where)
        {
            string sql = $@"DELETE 
                              FROM {DB.SQLDatabase(entity._DataBase, entity._Table)}";

            if (!string.IsNullOrEmpty(where))
            {
                sql += $" WHERE {where}";
            }
            return DB.SQLExec(sql);
        }

        /// <summary>
        /// Returns true if at least one row matches. When no where is given, the condition is built
        /// from the keys that hold non-empty values.
        /// </summary>
        public bool Find(TEntity entity, string where = "")
        {
            Validate(entity);
            DataTable dt = new DataTable();
            string sql = $@"SELECT 1 FROM
                              {DB.SQLDatabase(entity._DataBase, entity._Table)}
                              WHERE ";

            if (string.IsNullOrEmpty(where))
            {
                sql += GetWhere(entity);
            }
            else
            {
                sql += where;
            }

            // The success flag is ignored; a failed query leaves dt empty, so the result is false.
            DB.SQLExec(sql, ref dt);

            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Columns default to every public property not starting with "_". The table is aliased A,
        /// so the joins and where text can qualify columns with it.
        /// </summary>
        public DataTable GetDataTable(TEntity entity, string[] columns,
            string where = "", string joins = "", string orderby = "")
        {
            DataTable toData = new DataTable();
            List<string> tcColumns = new List<string>();

            Validate(entity);

            if (columns == null)
            {
                foreach (var field in entity.GetType().GetProperties().Where(e => !e.Name.StartsWith("_")))
                {
                    tcColumns.Add(field.Name);
                }
            }
            else
            {
                foreach (var field in columns)
                {
                    tcColumns.Add(field);
                }
            }

            string tcCampos = string.Join(", ", tcColumns);
            string sql = $@"SELECT {tcCampos}
                              FROM {DB.SQLDatabase(entity._DataBase, entity._Table)} A";

            if (!string.IsNullOrEmpty(joins))
            {
                // The joins text follows the alias directly, so it needs its own leading space.
                sql += joins;
            }

            if (!string.IsNullOrEmpty(where))
            {
                sql += $" where {where}";
            }

            if (!string.IsNullOrEmpty(orderby))
            {
                sql += $" ORDER BY {orderby}";
            }

            DB.SQLExec(sql, ref toData);

            return toData;
        }

        /// <summary>
        /// Writes only the properties listed in _Fields, plus any DateTime property whose value is
        /// not DateTime.MinValue.
        /// </summary>
        public virtual bool Insert(TEntity entity)
        {
            Validate(entity);
            var fields = GetNamesValues(entity);

            string tcSql = "INSERT INTO " + DB.SQLDatabase(entity._DataBase, entity._Table) +
                           " (" + fields.Item1 + ") VALUES (" + fields.Item2 + ")";

            return DB.SQLExec(tcSql);
        }

        /// <summary>
        /// Updates when the non-empty keys already match a row; otherwise inserts. The update
        /// itself filters on the keys listed in _Fields, so those keys must be in _Fields as well.
        /// </summary>
        public bool InsertOrUpdate(TEntity entity)
        {
            bool isOk = false;

            Validate(entity);

            string where = GetWhere(entity);

            // With no non-empty key, Exists is skipped and an insert is attempted.
            if (!string.IsNullOrEmpty(where) && Exists(entity, where))
            {
                if (!string.IsNullOrEmpty(where))
                {
                    isOk = Update(entity);
                }
            }
            else
            {
                isOk = Insert(entity);
            }
            return isOk;
        }

        /// <summary>
        /// Column names are upper-cased to find the property, so only upper-case property names are
        /// filled. DBNull columns keep the property's current value, and every other value is
        /// converted to the property's type.
        /// </summary>
        public void Load(TEntity entity, DataRow row)
        {
            foreach (DataColumn col in row.Table.Columns)
            {

                PropertyInfo field = entity.GetType().GetProperty(col.ColumnName.ToUpper());
                if (field != null && row[col.ColumnName] != DBNull.Value)
                {

                    var value = Convert.ChangeType(row[col.ColumnName], field.PropertyType);
                    field.SetValue(entity, value, null);
                }
            }
        }

        /// <summary>
        /// Returns the current maximum of field plus inc. Example: a maximum of 41 with inc 1 gives
        /// 42, and an empty table returns inc, here 1.
        /// </summary>
        public int NewId(TEntity entity, string field, int inc = 1, string where = "")
        {
            int iSiguienteId = inc;

            Validate(entity);

            string tcSql = $@"Select max({field}) as maximo 
                              from {DB.SQLDatabase(entity._DataBase, entity._Table)}";

            if (!string.IsNullOrEmpty(where))
            {
                tcSql += $" WHERE {where}";
            }

            DataTable toData = new DataTable();

            DB.SQLExec(tcSql, ref toData);

            if (toData.Rows.Count > 0)
            {
                if (toData.Rows[0]["maximo"] == DBNull.Value)
                {
                    iSiguienteId = inc;
                }
                else
                {
                    iSiguienteId += Convert.ToInt32(toData.Rows[0]["maximo"]);
                }
            }

            return iSiguienteId;
        }

        /// <summary>
        /// The filter comes from the keys listed in _Fields, which must therefore include at least
        /// one key.
        /// </summary>
        public bool Update(TEntity entity)
        {
            Validate(entity);

            return Update(entity, GetWhere(entity, true));
        }

        public BindingList<TEntity> ToBindingList(TEntity entity,
            string[] columns = null, string where = "", string join = "")
        {
            return new BindingList<TEntity>(ToLista(entity, columns, where, join));
        }

        private bool Update(TEntity entity, string where)
        {
            string sql = "UPDATE " + DB.SQLDatabase(entity._DataBase, entity._Table) + @"
                              SET %%CAMPOSVALORES%%
                              WHERE " + where;
            string fields = GetCamposValor(entity);

            string tcSql = sql.Replace("%%CAMPOSVALORES%%", fields.ToString());
            // _Fields is emptied before the statement runs, so it is empty afterwards even if the
            // update fails.
            entity._Fields.Clear();
            
            return DB.SQLExec(tcSql);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null entity or an empty _DataBase or _Table, before
        /// any SQL is built.
        /// </summary>
        private void Validate(TEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("objeto entity no puede estar vacío");
            }

            if (string.IsNullOrEmpty(entity._DataBase))
            {
                throw new ArgumentNullException("Campo _DataBase no puede estar vacío");
            }

            if (string.IsNullOrEmpty(entity._Table))
            {
                throw new ArgumentNullException("Campo _Table no puede estar vacío");
            }
        }

        /// <summary>
        /// Returns the comma-joined column names and the comma-joined values in matching order,
        /// ready for the INSERT column and VALUES lists.
        /// </summary>
        private Tuple<string, string> GetNamesValues(TEntity entity)
        {
            List<string> Names = new List<string>();
            List<string> Values = new List<string>();

            var fields = entity.GetType().GetProperties().Where(p => !p.Name.StartsWith("_"));

            foreach (var pr in fields)
            {
                var val = pr.GetValue(entity, null);
                if (entity._Fields.Contains(pr.Name))
                {
                    Names.Add(pr.Name);
                    Values.Add(FormatValue(pr.PropertyType.ToString().ToLower(), val));
                }
                else if (pr.PropertyType.Name == "DateTime")
                {
                    // A DateTime left at its default is omitted, so the INSERT leaves that column
                    // to the database.
                    var r = new DateTime(1, 1, 1, 0, 0, 0);
                    if (r.CompareTo(Convert.ToDateTime(val)) != 0)
                    {
                        Names.Add(pr.Name);
                        Values.Add(FormatValue(pr.PropertyType.ToString().ToLower(), val));
                    }
                }
            }

            string NamesSeparated = string.Join(",", Names);
            string ValuesSeparated = string.Join(",", Values);

            return new Tuple<string, string>(NamesSeparated, ValuesSeparated);
        }

  
        /// <summary>
        /// propertyType arrives as a lower-cased full type name such as "system.int32"; removing
        /// "system." leaves "int32".
        /// </summary>
        private string FormatValue(string propertyType, object propertyValue)
        {
            string values = "";

            propertyType = propertyType.Replace("system.", "");

            if (propertyType == "int" || propertyType == "int32" ||
                propertyType == "decimal" || propertyType == "numeric")
            {
                // Under a culture that writes decimals with a comma, 12.5 prints as "12,5", and
                // the replace turns it into "12.5".
                values = propertyValue.ToString().Replace(",", ".");
            }
            else if (propertyType == "string" || propertyType == "datetime" ||
                     propertyType == "char" || propertyType == "smalldatetime" ||
                     propertyType == "text" || propertyType == "ntext")
            {
                values = DB.SQLString(propertyValue);
            }
            else if (propertyType == "bool" || propertyType == "boolean" || propertyType == "bit")
            {
                // true becomes 1 and false becomes 0.
                values = Convert.ToBoolean(propertyValue) ? "1" : "0";
            }

            // Any type not listed, such as double or a nullable type, produces an empty string.
            return values;
        }

        /// <summary>
        /// Builds the SET list, for example NOMBRE = &lt;value&gt;, CANTIDAD = 3, from the
        /// properties listed in _Fields only.
        /// </summary>
        private string GetCamposValor(TEntity entity)
        {
            var fields = entity.GetType().GetProperties().Where(e => !e.Name.StartsWith("_"));
            List<string> lst = new List<string>();

            foreach (var pr in fields)
            {
                var val = pr.GetValue(entity, null);
                if (entity._Fields.Contains(pr.Name))
                {
                    lst.Add((pr.Name + " = " + FormatValue(pr.PropertyType.ToString().ToLower(), val)));
                }
            }

            string NamesValues = string.Join(",", lst);
            return NamesValues.ToString();
        }

        /// <summary>
        /// With IsFld true, a key is used when it is listed in _Fields; otherwise it is used when
        /// its value is not null, "" or DateTime.MinValue. Conditions are joined with " and ".
        /// Example: keys EMPRESA and NUMERO with NUMERO = "" and IsFld false give only "EMPRESA =
        /// ...". With no keys at all, the result is an empty string.
        /// </summary>
        private string GetWhere(TEntity entity, bool IsFld = false)
        {
            var keys = entity._keys;
            List<string> lst = new List<string>();

            if (keys.Length == 0)
            {
                return "";
            }

            foreach (var key in keys)
            {
                // Key names are trimmed before matching. A key that names no public property
                // leaves fields null, and GetValue then throws.
                var fields = entity.GetType().GetProperties()
                    .Where(p => p.Name == key.Trim() && !p.Name.StartsWith("_"))
                    .FirstOrDefault();

                var val = fields.GetValue(entity, null);
                bool add = false;

                if (IsFld)
                {
                    add = entity._Fields.Contains(fields.Name);
                }
                else
                {
                    add = !ObjectExtension.IsNullOrEmpty(val);
                }

                if (add)
                {
                    lst.Add(fields.Name + " = " + FormatValue(fields.PropertyType.ToString().ToLower(), val));
                }
            }
            string strLst = string.Join(" and ", lst);
            return strLst;
        }

        /// <summary>
        /// Reads count(*) from the first result row.
        /// </summary>
        private bool Exists(TEntity entity, string where)
        {
            DataTable dt = new DataTable();

            DB.SQLExec($@"SELECT count(*) as existe
                              FROM {DB.SQLDatabase(entity._DataBase, entity._Table)} 
                              WHERE {where}", ref dt);
            return Convert.ToInt32(dt.Rows[0]["existe"]) > 0;
        }

        /// <summary>
        /// Maps the GetDataTable result to new TEntity objects, matching columns to properties by
        /// exact name.
        /// </summary>
        private List<TEntity> ToLista(TEntity entity,
            string[] columns = null, string where = "", string join = "")
        {
            return ObjectExtension.ToLista<TEntity>(GetDataTable(entity, columns, where, join));
        }
    }
}
