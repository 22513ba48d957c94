/*
 * Base for dictionaries that hold one database row as field-name/value pairs. The constructor only
 * records the table, the column to filter on, the value to match and the database, defaulting to
 * GESTION. LoadData fetches the row through _diccionarioDA.SQLREGValor, and value or key lookups
 * call it lazily on first use. A failed load leaves _dataLoaded false, so the next read tries
 * again.
 */
using brinoria.db;
using System;
using brinoria.interficies.Diccionario;

namespace brinoria.global.Diccionarios
{
    public abstract class DiccionarioTabla : DiccionarioDA<string, object>, IDiccionarioTabla
    {
        string _table = string.Empty;
        string _where = string.Empty;
        string _clave = string.Empty;
        string _dataBase = string.Empty;

        public DiccionarioTabla(string table, string where, string clave, string database = "GESTION")
        {
            _table = table;
            _where = where;
            _clave = clave;
            _dataBase = database;
        }

        public virtual bool LoadData()
        {
            try
            {
                _oDiccionario = _diccionarioDA.SQLREGValor(_table, _where, _clave, _dataBase);
                _dataLoaded = true;
                return true;
            }
            catch (Exception ex)
            {
                HuboError = true;
                MensajeError = ex.Message;
                OnError(new ErrorEventArgs(ex.Message));
            }
            return false;
        }


        protected override object Internal_GetValue(string fieldName)
        {
           

            if (!_dataLoaded)
                LoadData();

            // The field name is lowercased before the base lookup, so callers may pass any case.
            return base.Internal_GetValue(fieldName.ToLower());
        }

        protected override bool Internal_ContainsKey(string key)
        {
            if (!_dataLoaded)
                LoadData();
            return base.Internal_ContainsKey(key);
        }

    }
}
