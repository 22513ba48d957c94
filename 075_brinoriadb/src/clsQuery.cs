/*
 * Runs a SQL statement through an execution strategy chosen by the subclass: a per-thread
 * transaction connection, one shared persistent connection, a fresh connection per call, or a
 * result cache. SQLExecute stores the statement in the per-thread slot, calls the subclass hook to
 * fill the table, then trims any surplus rows. ComprobarSiHayModificacionDeDatos takes the same
 * stored-statement path but asks the cache to check for data changes instead of running anything.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Threading;

namespace brinoria.db
{
    public abstract class ConsultaSql
    {
        protected readonly eTipoQuery _TipoQuery;
        internal DBQueryManager _QueryManager;

        protected SqlDataAdapter daConsulta = new SqlDataAdapter();
        // Each thread keeps its own statement: callers such as the lot ledger and the cash count query from several threads at once.
        private readonly ThreadLocal<string> _query = new ThreadLocal<string>(() => "");
        private int _numeroRegistros = 0; // obtener el número máximo de registros a devolver
        private bool _noResetDataTable = false;

        /// <summary>
        /// Fills or replaces dtTabla with the result of getQuery(). Every implementation shown
        /// returns true or throws.
        /// </summary>
        protected abstract bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla);

        private ConsultaSql() { }

        public ConsultaSql(eTipoQuery teTipo)
        {
            this._TipoQuery = teTipo;
          

        }

        public bool SQLExecute(string tcSql, ref System.Data.DataTable dtTabla,int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
        {
            this._query.Value = tcSql;
            this._numeroRegistros = tnNumeroRegistros;
            this._noResetDataTable = tlNoResetDataTable;
            // Rows already in the table are counted so the limit applies only to rows this call
            // adds.
            int nFilasPrevias = dtTabla != null ? dtTabla.Rows.Count : 0;

            bool lResultado = this.EjecucionEspecificaPorTipoDeQuery(ref dtTabla);
            // Zero or a negative value means no limit. For example, with 5 existing rows, a limit
            // of 10 and 20 fetched rows, the table holds 25 and the loop removes rows from the end
            // until 15 remain.
            if (tnNumeroRegistros > 0 && dtTabla != null)
            {
                while (dtTabla.Rows.Count > nFilasPrevias + tnNumeroRegistros)
                {
                    dtTabla.Rows.RemoveAt(dtTabla.Rows.Count - 1);
                }
            }
            return lResultado;

        }
        /// <summary>
        /// The statement is stored first because ComprobarQuery reads it through getQuery(). The
        /// base override does nothing.
        /// </summary>
        public void ComprobarSiHayModificacionDeDatos(string tcQuery)
        {
            this._query.Value = tcQuery;
            this.ComprobarQuery();
        }
        public string getQuery()
        {
            return this._query.Value;
        }
        /// <summary>
        /// Subclasses may decorate the logged text without changing the statement that runs.
        /// </summary>
        public virtual string getQueryToLog()
        {
            return this._query.Value;
        }
        
        public eTipoQuery  getTipoQueryActual()
        {
           return _TipoQuery;
        }
       
        protected virtual void ComprobarQuery() { }

    }
    public class ConsultaTransaccional : ConsultaSql
    {
        public ConsultaTransaccional():base(eTipoQuery.Transaccional){}
       
        protected override bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla)
        {
            // Keyed by the current managed thread id, so a transaction must already be registered
            // for this thread before the query runs.
            DB.Transac poTrans = DB._oTrans[Thread.CurrentThread.ManagedThreadId];
            SqlDataAdapter daConsulta = new SqlDataAdapter(getQuery(), poTrans._oConexionTransaccion);
            daConsulta.SelectCommand.CommandTimeout = 1800;
            // SqlClient rejects a command on a connection with a pending transaction unless the
            // command is enlisted in that transaction.
            daConsulta.SelectCommand.Transaction = poTrans._oTransaccion;

            daConsulta.Fill(dtTabla);
            return true;
        }
        protected override void ComprobarQuery()
        {
            if (DB._UsamosCache())
            {
                QueryCache.ComprobarSiHayModificacionDeDatos(this.getQuery());
            }
        }
    }
    public class ConsultaPersistente : ConsultaSql
    {
        internal static readonly object _oBloqueoPersistente = new object();
        public ConsultaPersistente() : base(eTipoQuery.Persistente) { }
        protected override bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla)
        {
            // A single connection is shared by all instances. The lock covers both its lazy
            // creation and the fill, so only one caller uses it at a time.
            lock (_oBloqueoPersistente)
            {
            if (DB._oPersistConnection == null)
            {
                DB._oPersistConnection = new System.Data.SqlClient.SqlConnection(DB.Conexion);
                DB._SQLOpen(DB._oPersistConnection, 0);
            }
            this.daConsulta = new System.Data.SqlClient.SqlDataAdapter(getQuery(), DB._oPersistConnection);

            daConsulta.SelectCommand.CommandTimeout = 1800;
            this.daConsulta.Fill(dtTabla);
            }
            return true;
        }
    }
    public class ConsultaNormal : ConsultaSql
    {
        public ConsultaNormal() : base(eTipoQuery.Normal) { }
        protected override bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla)
        {
            // Each call opens its own connection, and the using block disposes of it even if Fill
            // throws.
            using (System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(DB.Conexion))
            {
                System.Data.SqlClient.SqlDataAdapter daConsulta = new System.Data.SqlClient.SqlDataAdapter(getQuery(), sqlConn);

                daConsulta.SelectCommand.CommandTimeout = 1800;
                DB._SQLOpen(sqlConn, 0);
                daConsulta.Fill(dtTabla);
                sqlConn.Close();
            }
           
            return true;
        }
    }
    public class ConsultaFicticia : ConsultaSql
    {
        public ConsultaFicticia() : base(eTipoQuery.Indeterminado) { }

        protected override bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla)
        {
            // This type only supports the modification check, not execution.
            throw new NotSupportedException();
        }
        protected override void ComprobarQuery()
        {
            if (DB._UsamosCache())
            {
                QueryCache.ComprobarSiHayModificacionDeDatos(this.getQuery());
            }
        }
    }
    public class ConsultaConCache : ConsultaSql
    {
        private bool datosDeLaCache = false;

        public ConsultaConCache() : base(eTipoQuery.Cache) { }

        protected override bool EjecucionEspecificaPorTipoDeQuery(ref System.Data.DataTable dtTabla)
        {
            // Checked before the fetch, so the log prefix shows whether the result came from the
            // cache or from a fresh run.
            datosDeLaCache = QueryCache.ContaninsKey(getQuery());
            DB.QueryEjecutable query = new DB.QueryEjecutable(getQuery());
            // The statement text is the cache key, and query.execQuery runs only on a miss.
            // ToTable hands the caller a new table, so later edits don't touch the cached copy.
            // The caller's table reference is replaced.
            dtTabla = QueryCache.GetObjectFromCache<System.Data.DataTable>(getQuery(), 2, new Func<System.Data.DataTable>(query.execQuery)).DefaultView.ToTable();
            return true;
        }
        public override string getQueryToLog()
        {
            return (datosDeLaCache ? "CACHE*** " : "") + base.getQueryToLog();
        }
        protected override void ComprobarQuery()
        {
            // Unlike the transactional and placeholder variants, this check does not depend on
            // DB._UsamosCache().
            QueryCache.ComprobarSiHayModificacionDeDatos(this.getQuery());
        }
    }
}
