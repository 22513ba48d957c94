/*
 * Reads and writes one value in the VARIABLE table of a common database under a fixed key, and
 * passes through web-service version info and database time from shared helpers. The constructor
 * chooses the database once, and the read, insert and update queries all use that database and
 * key. Insert and update are separate calls, so the read shows whether the row already exists.
 */
namespace brinoria.objetos
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using functions;
    using brinoria.db;
    using brinoria.global;
    using ewbase.DataAccess;
    using objetos.DataAccess.Interfaz;

    public class BusinessNuevaActualizacion : BaseDA, IBusinessNuevaActualizacion
    {
        /// <summary>
        /// Key of the row that every query here reads or writes.
        /// </summary>
        private string _cVariable = "ACTUA_S50";
        private string _cComunesPripal = "";
        public BusinessNuevaActualizacion()
        {
            // The global setting wins, and when it is null, empty or whitespace, DB.DbComunes is
            // used instead.
            this._cComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            this._cComunesPripal = string.IsNullOrWhiteSpace(this._cComunesPripal) ? DB.DbComunes : this._cComunesPripal;
        }

        public bool _DatatableVersionVariable(ref DataTable tdtVariable)
        {
            // Returns the SQL call's result, and any matching VALOR is placed in tdtVariable.
            return DB.SQLExec("SELECT VALOR FROM " + DB.SQLDatabaseReal(this._cComunesPripal, "VARIABLE") + Environment.NewLine +
                              " WHERE VARIABLE = " + DB.SQLString(this._cVariable), ref tdtVariable);
        }

        public bool _InsertVariable(string tcValores)
        {
            // TIPO is always written as 'C'.
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(this._cComunesPripal, "VARIABLE") + Environment.NewLine +
                          " (VARIABLE, VALOR, TIPO) " + Environment.NewLine +
                          " VALUES (" + DB.SQLString(this._cVariable) + " , " +
                          DB.SQLString(tcValores) + ", 'C')");
        }

        public bool _UpdateVariable(string tcValores)
        {
            // Changes only rows whose VARIABLE equals the fixed key, and a missing row is not
            // created.
            return DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(this._cComunesPripal, "VARIABLE") + Environment.NewLine +
                          " SET VALOR = " + DB.SQLString(tcValores) + Environment.NewLine +
                          " WHERE VARIABLE = " + DB.SQLString(this._cVariable));
        }

        public Dictionary<string, object> GetVersionSage50WebServiceInfo()
        {
            return FUNCTIONS._VersionActualizarSage50WebServiceInfo();
        }

        public DateTime GetDateTime()
        {
            return DB.SQLGetDateTime();
        }
    }
}
