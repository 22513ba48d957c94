/*
 * For one company group, builds the list of its databases and, on each one, either rebuilds
 * fragmented indexes or runs DBCC CHECKDB. _Optimizar and _CheckDB record the action and the
 * group, then Execute builds the list and dispatches to the matching per-database loop. The loops
 * store each database name in _bd, and optimization loads index data into dtTemp before later
 * methods read it, so one database is fully processed before the next overwrites these fields.
 * Progress and errors go through the inherited notifiers, while check failures collect in
 * _listaBDError and _Errores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;

namespace Instalador.Clases
{
    public class OptimizarBd : VerificarBase
    {
        private string _bd = string.Empty;
        private string _TextProcesGrupo = string.Empty;
        /// <summary>
        /// Fragmentation rows for the current database, filled by ObtenerInfo and read by
        /// OptimizarTablas and OptimizarTabla.
        /// </summary>
        private DataTable dtTemp;
        /// <summary>
        /// Names of databases whose check reported errors; _CheckDB resets it at the start of each
        /// call.
        /// </summary>
        private List<string> _listaBDError = new List<string>();
        /// <summary>
        /// Accumulated DBCC error text, passed as the detail of the notification raised by
        /// _CheckDB.
        /// </summary>
        private string _Errores = string.Empty;
        enum Action
        {
            Optimiza    = 0,
            Check       = 1
        }
        private Action _accion;
        private GrupoDetalle _GrupoDet;


        public OptimizarBd()
        {
             
        }

        /// <summary>
        /// Processes a single named database with no group, so _GrupoDet, _accion and the progress
        /// prefix are left untouched.
        /// </summary>
        public bool _Optimizar(string tcBd)
        {
            this._bd = tcBd;
            return Optimizar();
        }
        public bool _Optimizar(GrupoDetalle toGrupo)
        {
            _accion = Action.Optimiza;
            _GrupoDet = toGrupo;
            return Execute();
        }
        public bool _CheckDB(GrupoDetalle toGrupo)
        {
            _accion = Action.Check;
            _GrupoDet = toGrupo;

            // Reset here because these fields persist across calls on the same instance; otherwise
            // a second check would also report databases from the previous group.
            _listaBDError = new List<string>();
            _Errores = string.Empty;

            Execute();
            if(_listaBDError.Count == 0)
            {
                // The outcome reaches the user only through these notifications; the method
                // returns true in both branches.
                NotificarProgreso("Se han revisado las bases de datos del grupo " + toGrupo._codigo + " y todas están correctas", false, 0, true, 0, false);
            }
            else
            {
                // Joins the failing names, e.g. ["a","b","c"] becomes "a, b y c".
                string comEsBd = ListToString(_listaBDError);

                string msg = "Se han revisado las bases de datos del grupo " + toGrupo._codigo + " y hay errores en: " + comEsBd;
                NotificarProgreso(msg, true, 0, true, 0);

                msg += Environment.NewLine + "Para revisar el problema, ejecuta la prueba diagnóstica de Reparación de índices de base de datos, en la 'Consola de administración'.";
                Params._GestionNotificaciones._AddNotificacionMensaje(msg, "Errores en bases de datos", false, _Errores, "", "", "", "", toGrupo._comunes);
            }
            return true;
        }


        #region Private methods
        private bool Execute()
        {
            // With no group there is nothing to process, and this counts as success.
            if (this._GrupoDet == null) return true;

            List<string> lstBds = GetGrupoDB();

            switch (_accion)
            {
                case Action.Optimiza:
                    OptimizarLista(lstBds);
                    break;
                case Action.Check:
                    CheckLista(lstBds);
                    break;
            }
            return true;
        }
        private List<string> GetGrupoDB()
        {
            List<string> lstBds = new List<string>();

            // Sets the progress prefix before the loops put it at the start of each message.
            CargarNombreGrupo(_GrupoDet);
            // The common database comes first and is added as stored, while the other names are
            // lowercased and trimmed; duplicates are not removed.
            lstBds.Add(_GrupoDet._comunes);
            if (_GrupoDet._ejercicios != null)
                _GrupoDet._ejercicios.AsEnumerable().ToList().ForEach(row => lstBds.Add(Convert.ToString(row["conexion"]).ToLower().Trim()));

            if (_GrupoDet._addons != null)
                _GrupoDet._addons.AsEnumerable().ToList().ForEach(row => lstBds.Add(Convert.ToString(row.Value).ToLower().Trim()));

            // Only the principal company's group also processes zallaviasys.
            if (string.Compare(Params._ComunesPripal, _GrupoDet._comunes, StringComparison.OrdinalIgnoreCase) == 0)    //empresa principal
                lstBds.Add("zallaviasys");

            return lstBds;
        }
        private void CargarNombreGrupo(GrupoDetalle toGrupo, string tcPrefijo= "Actualizando ")
        {
            // A blank name falls back to the code, and names are cut to 20 characters, so a
            // 25-character name keeps its first 20 after the default prefix "Actualizando ".
            string nombre = string.IsNullOrWhiteSpace(toGrupo._nombre) ? toGrupo._codigo : toGrupo._nombre.Trim();
            nombre = nombre.Length < 20 ? nombre : nombre.Substring(0, 20);
            _TextProcesGrupo = tcPrefijo + nombre;
        }
        private string ListToString(List<string> lista)
        {
            if (lista == null || lista.Count == 0)  return string.Empty;
            if (lista.Count == 1) return lista[0];
            // For two items this gives "a y b": all items but the last are comma-joined, then " y
            // " and the last one.
            return string.Join(", ", lista.Take(lista.Count - 1)) + " y " + lista.Last();
        }
        private void OptimizarLista(List<string> lstBds)
        {
            if (lstBds == null || lstBds.Count == 0) return;

            foreach (var bd in lstBds)
            {
                NotificarProgreso(_TextProcesGrupo +  " (optimizar base de datos " + bd.ToLower() + ")", tlMostrarBarra: false);
                _bd = bd;
                Optimizar();
            }
        }
        private bool Optimizar()
        {
            // ObtenerInfo replaces dtTemp with a new table first, so a database that does not
            // exist leaves it empty and nothing is optimized, instead of the previous database's
            // rows being reused.
            ObtenerInfo();

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                OptimizarTablas();
            }
            return true;
        }
        private bool ObtenerInfo()
        {
            dtTemp = new DataTable();

            if (DB._SQLDatabaseExist(_bd))
            {
                // USE switches context so that DB_ID() and sys.indexes refer to _bd. Only named
                // indexes are listed (heaps have a null name), and only those whose average
                // fragmentation exceeds 25 percent.
                var query = @"
                            USE[" + EscaparIdentificador(_bd) + @"];
                            SELECT OBJECT_NAME(IDX.OBJECT_ID) AS Table_Name,
                            IDX.name AS Index_Name, 
                            IDXPS.index_type_desc AS Index_Type, 
                            IDXPS.avg_fragmentation_in_percent Fragmentation_Percentage
                            FROM sys.dm_db_index_physical_stats(DB_ID(), NULL, NULL, NULL, NULL) IDXPS
                            INNER JOIN sys.indexes IDX  ON IDX.object_id = IDXPS.object_id
                            AND IDX.index_id = IDXPS.index_id
                            where IDX.name is not null And IDXPS.avg_fragmentation_in_percent > 25
                            ORDER BY OBJECT_NAME(IDX.OBJECT_ID)";

                if (!DB.SQLExec(query, ref dtTemp)) NotificarError("Se ha producido una incidencia al consultar la información de los índices: " + DB.Error_Message);
            }
            return true;
        }
        private bool OptimizarTablas()
        {
            // A table appears once per fragmented index, so names are deduplicated to build one
            // batch per table.
            var tableList = dtTemp.AsEnumerable().Select(ldr => ldr.Field<string>("Table_Name")).Distinct().ToList();

            foreach (var tabla in tableList)
            {
                OptimizarTabla(tabla);
            }

            return true;
        }
        private bool OptimizarTabla(string tcTabla)
        {
            // Single quotes in the name are doubled to keep the filter expression valid, e.g.
            // O'Brien is matched as 'O''Brien'.
            var filteredRow = dtTemp.Select("Table_name ='" + EscaparLiteral(tcTabla) + "'");

            System.Text.StringBuilder queryOptimizacion = new System.Text.StringBuilder();

            foreach (DataRow ltdRow in filteredRow)
            {
                queryOptimizacion.Append(this.OptimizarSql(tcTabla, ltdRow));
            }

            if (queryOptimizacion.ToString().Length > 0)
            {
                // The statements for all of the table's indexes run as one batch, prefixed with
                // USE so they apply to _bd.
                if (!DB.SQLExec("USE[" + EscaparIdentificador(_bd) + "]; " + queryOptimizacion.ToString()))
                    NotificarError("Se ha producido una incidencia al optimizar la tabla " + tcTabla + ": " + DB.Error_Message);
            }
            return true;
        }
        private string OptimizarSql(string tcTabla, DataRow ltdRow)
        {
            string optimizarBd = String.Empty, indexName, action = String.Empty;
            int fragPorcent = 0;
            try
            {
                // Convert.ToInt32 rounds, so 25.4 becomes 25 and fails the > 25 test below, and
                // that row yields no statement. A value that cannot be converted throws, and the
                // row is skipped.
                fragPorcent = Convert.ToInt32(ltdRow["Fragmentation_Percentage"]);
                indexName = Convert.ToString(ltdRow["Index_Name"]).Trim();
            }
            catch
            {
                return "";
            }
            if (fragPorcent == 0 || string.IsNullOrWhiteSpace(indexName)) return "";

            // Emits a REBUILD of all partitions followed by a REORGANIZE for the index. Only this
            // branch sets action, so the progress message below appears only when statements were
            // produced.
            if (fragPorcent > 25)   //Rebuild
            {
                optimizarBd = "ALTER INDEX[" + EscaparIdentificador(indexName) + "] ON [dbo].[" + EscaparIdentificador(tcTabla) + "] REBUILD PARTITION = ALL; " + Environment.NewLine;
                optimizarBd += "ALTER INDEX [" + EscaparIdentificador(indexName) + "] ON [dbo].[" + EscaparIdentificador(tcTabla) + "] REORGANIZE;";
                action = "REBUILD";
            }

            if (!string.IsNullOrEmpty(action))
            {
                NotificarProgreso("Tabla: " + tcTabla + ", índice: " + indexName + ", % fragmentado : " + fragPorcent.ToString() + ", acción : " + action);
            }

            return optimizarBd;
        }
        private void CheckLista(List<string> lstBds)
        {
            if (lstBds == null || lstBds.Count == 0) return;

            foreach (var bd in lstBds)
            {
                NotificarProgreso(_TextProcesGrupo + " (comprobar base de datos " + bd.ToLower() + ")", tlMostrarBarra: false);
                _bd = bd;
                CheckDB();
            }
        }
        private void CheckDB()
        {
            // Databases missing from DB._listaBaseDatos are skipped without being counted as
            // errors.
            if (!ExisteBaseDatos(_bd)) return;

            string comando = "DBCC CHECKDB ('" + EscaparLiteral(_bd) + "')  WITH NO_INFOMSGS, ALL_ERRORMSGS";

            // Cleared first so any message left afterwards belongs to this CHECKDB. The result is
            // judged by that message rather than by SQLExec's return value; NO_INFOMSGS suppresses
            // informational output.
            DB.Error_Message = "";
            DB.SQLExec(comando);

            if (!string.IsNullOrEmpty(DB.Error_Message))
            {
                // Two line breaks separate each database's text within the notification detail.
                _Errores += DB.Error_Message + Environment.NewLine + Environment.NewLine;
                _listaBDError.Add(_bd);
                NotificarError("La base de datos " + _bd + " tiene los siguientes errores: " + Environment.NewLine + DB.Error_Message);
            }

        }

        private bool ExisteBaseDatos(string tcBd)
        {
            return DB._listaBaseDatos.Contains(tcBd, StringComparer.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Doubles closing brackets so a name stays inside [ ], e.g. a]b is written as [a]]b]. Null
        /// becomes an empty string.
        /// </summary>
        private static string EscaparIdentificador(string tcNombre)
        {
            return (tcNombre ?? string.Empty).Replace("]", "]]");
        }
        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL or filter literal. Null becomes an
        /// empty string.
        /// </summary>
        private static string EscaparLiteral(string tcValor)
        {
            return (tcValor ?? string.Empty).Replace("'", "''");
        }
        #endregion
    }
}
