/*
 * Maps a table's columns to a dictionary of ewCampo keyed by upper-case column name, then saves it
 * back as one INSERT or UPDATE statement. The _CrearCargarCampos overloads read the column schema
 * and fill _OldVal and _NewVal from the current row, callers change _NewVal, and the _SaveLista
 * overloads rebuild the SQL from every entry, so loading must happen before saving. One pair
 * identifies the row by an EMPRESA code, the other by parallel arrays of filter fields and values.
 * A forced update that touches no rows falls back to the insert-or-update decision.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.Controls;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlClient;

using brinoria.images;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// All database work goes through the inherited _dataAccess object supplied by the
    /// constructors.
    /// </summary>
    public class ewManteExtended : ewMante
    {
        public ewManteExtended(brinoria.interficies.IBaseDA dataAccess) : base(dataAccess)
        {

        }

        /// <summary>
        /// Without an argument a new DataAccess.BaseDA is created and passed to the base class.
        /// </summary>
        public ewManteExtended() : base(new DataAccess.BaseDA())
        {

        }

        /// <summary>
        /// Returns the result of SQLExec, or false when listCampos is empty and tlUpdate is false.
        /// </summary>
        protected bool _SaveLista(string tcDataBase, string tcTabla, string tcCodigoEmpresa, ref Dictionary<string, ewCampo> listCampos, bool tlUpdate = false)
        {
            var resultado = false;
            string cSql = "";
            string cKeySql = "";
            string cValSql = "";
            string cDelimL = "";
            bool llCreateSql = false;
            int lnAffectedRows = 0;

            // tlUpdate skips the existence check; otherwise, with a company code, the row exists
            // when the EMPRESA lookup returns a non-blank value, and without one, when the table
            // has any rows at all.
            if (tlUpdate)
            {
                //Forzarlo para que haga directamente el update
                llCreateSql = true;
            }
            else if (listCampos.Count > 0 && !string.IsNullOrEmpty(tcCodigoEmpresa))
            {
                //Busca por campo EMPRESA = "" es con vacio (NO NULL)
                llCreateSql = !string.IsNullOrWhiteSpace(_dataAccess.SQLValor(tcTabla, "EMPRESA", tcCodigoEmpresa, "EMPRESA", tcDataBase).ToString());
            }
            else if (listCampos.Count > 0 )
            {
                // Without a company code the whole table is read, and any row means an UPDATE;
                // that UPDATE then has no WHERE clause and applies to every row.
                DataTable toDT = new DataTable();
                cSql = string.Format("SELECT * FROM {0}", _dataAccess.SQLDatabase(tcDataBase, tcTabla));
                _dataAccess.SQLExec(cSql, ref toDT);

                llCreateSql = toDT.Rows.Count > 0;
            }
            else
            {
                return false;
            }
            // Insert branch: every entry in listCampos becomes a column, so the dictionary must
            // hold only columns the table accepts.
            if (!llCreateSql)
            {
                foreach (var r in listCampos)
                {
                    var campo = r.Value;

                    cKeySql += cDelimL + r.Key;

                    // A blank EMPRESA value is filled with tcCodigoEmpresa so the new row carries
                    // the company code, and COM_FECHA is always stamped with the current time.
                    if (campo._Key.ToUpper() == "EMPRESA" && string.IsNullOrWhiteSpace(campo._NewVal.ToString()))
                        campo._NewVal = tcCodigoEmpresa;

                    if (campo._Key.ToUpper() == "COM_FECHA")
                        campo._NewVal = DateTime.Now;

                    // Column values are turned into SQL literals by SQLString; the same call
                    // builds the SET values in the update branch.
                    cValSql += cDelimL + _dataAccess.SQLString(campo._NewVal, 0, ' ');

                    cDelimL = ", ";

                }

                cSql = string.Format(" Insert Into {0} ({1}) VALUES ({2})", _dataAccess.SQLDatabase(tcDataBase, tcTabla), cKeySql, cValSql);

            }
            else
            {
                // Update branch: entries for which SQLString returns null are left out of the SET
                // list.
                foreach (var r in listCampos)
                {
                    var campo = r.Value;

                    // SqlVal is taken before COM_FECHA and MODIFIED are replaced by the current
                    // time, but the SET value is built from the replaced value.
                    var SqlVal = _dataAccess.SQLString(campo._NewVal, 0, ' ');
                    if (campo._Key.ToUpper() == "COM_FECHA" || campo._Key.ToUpper() == "MODIFIED")
                        campo._NewVal = DateTime.Now;

                    // A COM_ESTADO that was loaded as 1 is saved as 2, whatever the caller set in
                    // _NewVal.
                    if (campo._Key.ToUpper() == "COM_ESTADO" && Convert.ToString(campo._OldVal).Trim() == "1")
                        campo._NewVal = 2;

                    if (SqlVal != null)
                    {
                        cKeySql += cDelimL + r.Key;
                        cKeySql += " = ";
                        cKeySql += _dataAccess.SQLString(campo._NewVal, 0, ' ');
                    }

                    cDelimL = ", ";
                }

                // With a company code the update is limited to WHERE EMPRESA = that code.
                if (!String.IsNullOrEmpty(tcCodigoEmpresa))
                {
                    cSql = string.Format(" UPDATE {0} SET {1} WHERE EMPRESA = {2}", _dataAccess.SQLDatabase(tcDataBase, tcTabla), cKeySql, _dataAccess.SQLString(tcCodigoEmpresa, 0, ' '));
                } else
                {
                    cSql = string.Format(" UPDATE {0} SET {1} ", _dataAccess.SQLDatabase(tcDataBase, tcTabla), cKeySql);
                }

            }

            lnAffectedRows = 0;
            resultado = _dataAccess.SQLExec(cSql, out lnAffectedRows);

            // Example: a forced update for company 01 with no matching row affects 0 rows, so the
            // call repeats with tlUpdate false, the EMPRESA lookup comes back blank and an INSERT
            // is issued instead.
            if (tlUpdate && lnAffectedRows == 0)//Si es update y el resultado lnAffectedRows es cero (no ha hecho forzar create) vuelve grabar y forzar sql create
            {
                return _SaveLista(tcDataBase, tcTabla, tcCodigoEmpresa, ref listCampos, false);
            }
            else
            {
                return resultado;
            }
        }

        /// <summary>
        /// Adds to listCampos without clearing it; a column whose key is already present keeps the
        /// existing entry and its values.
        /// </summary>
        protected void _CrearCargarCampos(string tcDataBase, string tcTabla, string tcCodigoEmpresa, ref Dictionary<string, ewCampo> listCampos)
        {
            foreach (DataRow r in _dataAccess.TablesInformationSchema(tcDataBase, tcTabla).GetInformationSchema().Rows)
            {
                var campo = new ewCampo();
                object value = r["DATA_TYPE"];
                if (value != null) campo._Tipo = value.ToString().ToLower();

                // Only text, ntext and char columns record a maximum length; types are compared in
                // lower case.
                if (campo._Tipo == "text" || campo._Tipo == "ntext" || campo._Tipo == "char")
                {
                    value = r["CHARACTER_MAXIMUM_LENGTH"];
                    if (value != null) campo._MaxLength = Convert.ToInt32(value);
                }

                value = r["COLUMN_DEFAULT"];
                if (value != null)
                {
                    var colDefaultValue = value.ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(colDefaultValue))
                    {
                        // Up to two outer parentheses are removed from the column default, so
                        // ((0)) becomes 0 and (NULL) becomes NULL.
                        if (colDefaultValue.Substring(0, 1) == "(")
                            colDefaultValue = colDefaultValue.Substring(1, colDefaultValue.Length - 2);

                        if (colDefaultValue.Substring(0, 1) == "(")
                            colDefaultValue = colDefaultValue.Substring(1, colDefaultValue.Length - 2);
                    }

                    // A NULL default is dropped except on smalldatetime columns, where the literal
                    // NULL is kept so the check further down can recognise it.
                    if (colDefaultValue.ToUpper() != "NULL" || campo._Tipo == "smalldatetime")
                        campo._DefaultValue = colDefaultValue;
                }


                // Keys are upper-case column names, which is how every other lookup in this class
                // finds a field.
                campo._Key = r["COLUMN_NAME"].ToString().ToUpper();
                if (!listCampos.ContainsKey(campo._Key))
                    listCampos.Add(campo._Key, campo);

            }


            if (listCampos.Count > 0)
            {
                var dicValues = new Dictionary<string, object>();

                // With a blank company code an empty filter field is passed, so which row is read
                // depends on SQLREGValor.
                dicValues = _dataAccess.SQLREGValor(tcTabla, string.IsNullOrWhiteSpace(tcCodigoEmpresa) ? string.Empty : "EMPRESA", tcCodigoEmpresa, tcDataBase);

                bool tlReadEmpty = false;
                // The company value read is looked up under the lower-case key empresa; a blank
                // one marks the row as read empty.
                dicValues.TryGetValue("empresa", out var empresa);
                if (empresa != null && string.IsNullOrWhiteSpace(Convert.ToString(empresa)))
                {
                    tlReadEmpty = true;
                }

                foreach (var r in dicValues)
                {
                    if (listCampos.ContainsKey(r.Key.ToUpper()))
                    {
                        var campo = listCampos[r.Key.ToUpper()];
                        // A blank EMPRESA is replaced by the requested company code, and on an
                        // empty read a smalldatetime column with a NULL default is loaded as
                        // DBNull.Value instead of its stored value.
                        if (r.Key.ToUpper() == "EMPRESA" && string.IsNullOrWhiteSpace(r.Value.ToString()))
                            campo._OldVal = tcCodigoEmpresa; //Sobreescribir el vacio por vacio porque si no va por la función _GetCampos_Schema y da el error waemp016
                        else if (tlReadEmpty 
                            && campo._Tipo == "smalldatetime" 
                            && campo._DefaultValue == "NULL")
                            campo._OldVal = DBNull.Value;
                        else
                            campo._OldVal = r.Value;

                        // _NewVal starts equal to _OldVal, so fields the caller leaves alone are
                        // written back with the values read.
                        campo._NewVal = campo._OldVal;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without running SQL unless listCampos is non-empty and both arrays are
        /// non-empty and of equal length; tcCampoWhere[i] pairs with tcCampoValor[i].
        /// </summary>
        protected bool _SaveLista(string tcDataBase, string tcTabla, string[] tcCampoWhere, string[] tcCampoValor, ref Dictionary<string, ewCampo> listCampos, bool tlUpdate = false)
        {
            var resultado = false;
            if (listCampos.Count > 0 && tcCampoWhere.Length>0&&tcCampoValor.Length== tcCampoWhere.Length)
            {
                string cSql = "";
                string cKeySql = "";
                string cValSql = "";
                string cDelimL = "";

                string cWhere;
                bool llCreateSql=false;
                int lnAffectedRows=0;

                if(tlUpdate)
                {
                    //Forzarlo para que haga directamente el update
                    llCreateSql = true;
                }
                else
                {
                    // Without tlUpdate, the row exists when looking up EMPRESA with the given
                    // filter fields and values returns a non-blank value.
                    llCreateSql = !string.IsNullOrWhiteSpace(_dataAccess.SQLValor(tcTabla, tcCampoWhere, tcCampoValor, "EMPRESA", tcDataBase).ToString());
                }

                if (!llCreateSql)
                {
                    
                    foreach (var r in listCampos)
                    {
                        var campo = r.Value;

                        cKeySql += cDelimL + r.Key;

                        // A blank EMPRESA is filled from the filter value whose field is
                        // [EMPRESA], or bare EMPRESA when no bracketed form is present; with
                        // neither it stays as it was.
                        if (r.Key == "EMPRESA" && string.IsNullOrWhiteSpace(campo._NewVal.ToString()))
                        {
                            int iEmpresa = Array.IndexOf(tcCampoWhere, "[" + r.Key + "]");
                            if (iEmpresa < 0) iEmpresa = Array.IndexOf(tcCampoWhere, r.Key);
                            if (iEmpresa >= 0) campo._NewVal = tcCampoValor[iEmpresa];
                        }

                        if (campo._Key.ToUpper() == "COM_FECHA")
                            campo._NewVal = DateTime.Now;

                        cValSql += cDelimL + _dataAccess.SQLString(campo._NewVal, 0, ' ');

                        cDelimL = ", ";

                    }

                    cSql = string.Format(" Insert Into {0} ({1}) VALUES ({2})", _dataAccess.SQLDatabase(tcDataBase, tcTabla), cKeySql, cValSql);

                }
                else
                {
                    foreach (var r in listCampos)
                    {
                        var campo = r.Value;

                        // Here only COM_FECHA is stamped with the current time, and SqlVal is
                        // taken after the replacements.
                        if (campo._Key.ToUpper() == "COM_FECHA")
                            campo._NewVal = DateTime.Now;

                        if (campo._Key.ToUpper() == "COM_ESTADO" && Convert.ToString(campo._OldVal).Trim() == "1")
                            campo._NewVal = 2;

                        var SqlVal = _dataAccess.SQLString(campo._NewVal, 0, ' ');
                        if (SqlVal != null)
                        {
                            cKeySql += cDelimL + r.Key;
                            cKeySql += " = ";
                            cKeySql += _dataAccess.SQLString(campo._NewVal, 0, ' ');
                        }

                        cDelimL = ", ";
                    }

                    cWhere = "";
                    // Filters are joined with AND using field names exactly as given, so two pairs
                    // give field1 = literal1 AND field2 = literal2, with the literals produced by
                    // SQLString.
                    for (int i = 0; i < tcCampoWhere.Length; i++) 
                    {
                        if (!string.IsNullOrEmpty(cWhere))
                        {
                            cWhere += " AND ";
                        }
                        cWhere += string.Format("{0} = {1}", tcCampoWhere[i], _dataAccess.SQLString(tcCampoValor[i],0,' '));
                    }
                    cSql = string.Format(" UPDATE {0} SET {1} WHERE {2}", _dataAccess.SQLDatabase(tcDataBase, tcTabla), cKeySql, cWhere);

                }
                
                lnAffectedRows = 0;
                resultado = _dataAccess.SQLExec(cSql, out lnAffectedRows);

                // Same fallback as the company overload: a forced update that affected no rows is
                // retried with tlUpdate false, which may produce an INSERT.
                if (tlUpdate && lnAffectedRows==0)//Si es update y el resultado lnAffectedRows es cero (no ha hecho forzar create) vuelve grabar y forzar sql create
                {
                    return _SaveLista(tcDataBase, tcTabla, tcCampoWhere, tcCampoValor, ref listCampos, false);
                }
            }

            return resultado;

        }

        /// <summary>
        /// Unlike the company overload, the dictionary is cleared and rebuilt from the schema
        /// before the row values are loaded.
        /// </summary>
        protected void _CrearCargarCampos(string tcDataBase, string tcTabla, string[] tcCampoWhere, string[] tcCampoValor, ref Dictionary<string, ewCampo> tolistCampos)
        {
            _GetCamposShema(tcDataBase, tcTabla, ref tolistCampos);


            var dicValues = new Dictionary<string, object>();

            dicValues = _dataAccess.SQLREGValor(tcTabla, tcCampoWhere, tcCampoValor, tcDataBase);

            foreach (var r in dicValues)
            {
                // The dictionary indexer is used here, so every key returned by SQLREGValor must
                // match a schema column once upper-cased.
                var campo = tolistCampos[r.Key.ToUpper()];

                var cCheckKey = "[" + campo._Key + "]";
                int i;
                //Buscar si está en filtro
                i = Array.IndexOf(tcCampoWhere, cCheckKey);

                // Only a bracketed filter field such as [EMPRESA] is matched here; when it matches
                // and _OldVal is blank, the filter value is loaded instead of the value read.
                if (i >= 0 && string.IsNullOrWhiteSpace(Convert.ToString(campo._OldVal)))
                    campo._OldVal = tcCampoValor.GetValue(i); //Sobreescribir el vacio por vacio porque si no va por la función _GetCampos_Schema y da el error waemp016
                else
                    campo._OldVal = r.Value;

                campo._NewVal = campo._OldVal;
            }
        }

        /// <summary>
        /// Loads values from a caller-supplied DataTable and row instead of querying; columns that
        /// are not in the schema are ignored.
        /// </summary>
        protected void _CrearCargarCampos(string tcDataBase, string tcTabla, string[] tcCampoWhere, string[] tcCampoValor, ref Dictionary<string, ewCampo> tolistCampos, DataTable toDt, DataRow toRow)
        {
            _GetCamposShema(tcDataBase, tcTabla, ref tolistCampos);

            foreach (DataColumn r in toDt.Columns)
            {
                if (tolistCampos.ContainsKey(r.ColumnName.ToUpper()))
                {
                    var campo = tolistCampos[r.ColumnName.ToUpper()];

                    var cCheckKey = "[" + campo._Key + "]";
                    int i;
                    //Buscar si está en filtro
                    i = Array.IndexOf(tcCampoWhere, cCheckKey);

                    // Value order: the matching filter value, then the row value, then, with no
                    // row, DateTime.MinValue for datetime columns or the column default for any
                    // other column.
                    if (i >= 0 && string.IsNullOrWhiteSpace(Convert.ToString(campo._OldVal)))
                        campo._OldVal = tcCampoValor.GetValue(i); //Sobreescribir el vacio por vacio porque si no va por la función _GetCampos_Schema y da el error waemp016
                    else if (toRow != null)
                        campo._OldVal = toRow[r.ColumnName];
                    else if (campo._Tipo == "datetime")
                        campo._OldVal = DateTime.MinValue;
                    else
                        campo._OldVal = campo._DefaultValue;

                    campo._NewVal = campo._OldVal;
                }
            }
        }

        /// <summary>
        /// Schema-only load shared by the array overloads.
        /// </summary>
        private void _GetCamposShema(string tcDataBase, string tcTabla, ref Dictionary<string, ewCampo> tolistCampos)
        {
            DataTable dtTitular = _dataAccess.TablesInformationSchema(tcDataBase, tcTabla).GetInformationSchema();
            // Clearing first means entries the caller added before are discarded.
            tolistCampos.Clear();
            foreach (DataRow r in dtTitular.Rows)
            {
                var campo = new ewCampo();
                object value = r["DATA_TYPE"];
                if (value != null) campo._Tipo = value.ToString().ToLower();

                if (campo._Tipo == "text" || campo._Tipo == "ntext" || campo._Tipo == "char")
                {
                    value = r["CHARACTER_MAXIMUM_LENGTH"];
                    if (value != null) campo._MaxLength = Convert.ToInt32(value);
                }

                value = r["COLUMN_DEFAULT"];
                if (value != null)
                {
                    var colDefaultValue = value.ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(colDefaultValue))
                    {
                        if (colDefaultValue.Substring(0, 1) == "(")
                            colDefaultValue = colDefaultValue.Substring(1, colDefaultValue.Length - 2);

                        if (colDefaultValue.Substring(0, 1) == "(")
                            colDefaultValue = colDefaultValue.Substring(1, colDefaultValue.Length - 2);
                    }

                    // Unlike the company-code overload, a NULL default is dropped for every type
                    // here, smalldatetime included.
                    if (colDefaultValue.ToUpper() != "NULL")
                        campo._DefaultValue = colDefaultValue;
                }


                campo._Key = r["COLUMN_NAME"].ToString().ToUpper();
                if (!tolistCampos.ContainsKey(campo._Key))
                {
                    tolistCampos.Add(campo._Key, campo);
                }


            }


        }



    }
}
