/*
 * Loads, filters and removes orphaned document rows: header rows with no lines and line rows with
 * no header. A subclass supplies three SQL texts: one query that lists the orphans and two DELETE
 * scripts built from the listed rows. The query runs once on the first read of _Data, and the
 * table is cached until Clear is called. Rows are picked by table name and by membership in _Keys.
 * Each delete call fills in the caller's result object with a success or error text that counts
 * those same rows.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.DiagnosticoAutomatico;
using System.Data;

namespace brinoria.Diagnostico
{
    public abstract class TipoDocumento
    {

        /// <summary>
        /// Cached result of the orphan query; it is null until _Data is first read and again after
        /// Clear.
        /// </summary>
        private DataTable _oData;

        /// <summary>
        /// Rows are kept by GetDataByTabla only when their KEY value is in this list, so it must be
        /// set before any filtering or delete call.
        /// </summary>
        public List<string> _Keys
        {
            get; set;
        }
        /// <summary>
        /// Tabla Comprupcion - Cabecera
        /// </summary>
        protected string _Tabla { get; private set; }
        /// <summary>
        /// Tabla comprupcion - líneas
        /// </summary>
        protected string _TablaLineas { get; private set; }
        /// <summary>
        /// Tipo de documento
        /// </summary>
        protected string _Tipo { get; private set; }
        /// <summary>
        /// Nombre del tipo de documento
        /// </summary>
        protected string _Nombre { get; private set; }


        /// <summary>
        /// Runs the subclass query lazily, so every later read reuses the same table until Clear
        /// resets the cache.
        /// </summary>
        public DataTable _Data
        {
            get
            {
                if (_oData == null)
                {
                    _oData = _GetData();
                }
                return _oData;
            }
        }

        /// <summary>
        /// Keeps the rows whose TABLA column equals the given table name and whose KEY is one of
        /// _Keys, compared as strings.
        /// </summary>
        protected List<DataRow> GetDataByTabla(string tcTabla)
        {
            return _Data.AsEnumerable().Where(f => Convert.ToString(f["TABLA"]) == tcTabla && _Keys.Contains(Convert.ToString(f["KEY"]))).ToList();
        }

        /// <summary>
        /// The Key column is added only when SQLExec reports success and the table is not null.
        /// </summary>
        private DataTable _GetData()
        {
            DataTable loData = new DataTable();
            if (DB.SQLExec(_GetSQLByDocument(), ref loData) && loData != null)
            {
                loData.Columns.Add("Key", typeof(string));
            }
            return loData;
        }
        #region SQL

        protected abstract string _GetSQLByDocument();
        protected abstract string _GetSQLDeleteCabeceraByDocument();
        protected abstract string _GetSQLDeleteLineasByDocument();
        #endregion


        #region Result

        /// <summary>
        /// For 3 header rows and a name X, the text reads "Se han eliminado 3 cabeceras sin líneas
        /// de X"; for 1 row the "n" and "s" suffixes are dropped.
        /// </summary>
        protected virtual string GetDescripcionOK(bool tbCabecera)
        {
            var rows = GetDataByTabla(tbCabecera ? _Tabla : _TablaLineas).Count();
            return string.Format("Se ha{0} eliminado {1} {2} de {3}",
                rows > 1 ? "n" : "", rows,
                tbCabecera ? "cabecera" + (rows > 1 ? "s" : "") + " sin líneas" : "línea" + (rows > 1 ? "s" : "") + " sin cabecera", _Nombre);
        }
        /// <summary>
        /// The row count is taken from the same filtered rows that the DELETE script was built
        /// from.
        /// </summary>
        protected virtual string GetError(bool tbCabecera)
        {
            var rows = GetDataByTabla(tbCabecera ? _Tabla : _TablaLineas).Count();
            return string.Format("No se ha{0} podido eliminar {1} {2} de {3}",
                rows > 1 ? "n" : "", rows,
                tbCabecera ? "cabecera" + (rows > 1 ? "s" : "") : "línea" + (rows > 1 ? "s" : ""), _Nombre);
        }


        public virtual IResultadoPruebaDiagnostica _GetResultCabeceraByDocument(IResultadoPruebaDiagnostica toResDefecte)
        {
            return _GetResultByDocument(_GetSQLDeleteCabeceraByDocument(), toResDefecte, true);
        }

        public virtual IResultadoPruebaDiagnostica _GetResultLineasByDocument(IResultadoPruebaDiagnostica toResDefecte)
        {
            return _GetResultByDocument(_GetSQLDeleteLineasByDocument(), toResDefecte, false);
        }

        /// <summary>
        /// An empty script means there were no rows to delete, and null is returned instead of a
        /// result. Otherwise the caller's object is updated in place and returned.
        /// </summary>
        private IResultadoPruebaDiagnostica _GetResultByDocument(string tcSQL, IResultadoPruebaDiagnostica toResDefecte, bool tbCabecera)
        {
            if (!string.IsNullOrEmpty(tcSQL))
            {
                if (DB.SQLExec(tcSQL))
                {
                    toResDefecte.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                    toResDefecte.Descripcion = GetDescripcionOK(tbCabecera);
                }
                else
                {
                    toResDefecte.Resultado = TipoResultadoPruebaDiagnostica.Error;
                    toResDefecte.Descripcion = GetError(tbCabecera);
                }
            }
            else
            {
                toResDefecte = null;
            }

            return toResDefecte;
        }

        #endregion

        /// <summary>
        /// After this call the next read of _Data runs the query again.
        /// </summary>
        public void Clear()
        {
            _oData = null;
        }

        public override string ToString()
        {
            return _Nombre;
        }

        /// <summary>
        /// The table names are used both in the subclass SQL and as the TABLA values that
        /// GetDataByTabla matches on.
        /// </summary>
        public TipoDocumento(string tcTabla, string tcTablaLin, string tcTipo, string tcNombre)
        {
            _Tabla = tcTabla;
            _TablaLineas = tcTablaLin;
            _Tipo = tcTipo;
            _Nombre = tcNombre;

        }
    }
}
