/*
 * Finds and clears arqueo marks on the OFFLINE control tables CTRL_REPOS and CTRL_RETIR for rows
 * tied to one arqueo number and company in the TPV tables REPOSI and COB_PAGO. The Get methods
 * return a map from the TPV row's guid_id to the matching control row's guid_id. The Actualizar
 * methods take that same map: for each key still present in the TPV table, they set arqueo to 0 on
 * the control row named by the value. Callers therefore read the affected rows first and pass the
 * result on.
 */
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.offline.DataAccess.Clases
{
    class ExtensionArqueosDA : BaseDA, IExtensionArqueosDA
    {
        /// <summary>
        /// For each pair, looks up REPOSI rows with the key's guid_id. Each row found triggers the
        /// same UPDATE on CTRL_REPOS for the value's guid_id, so the control row is reset once per
        /// match and left untouched when nothing matches. Statement results are not checked, and
        /// the method always returns true.
        /// </summary>
        public bool ActualizarControlReposiciones(Dictionary<string, string> reposicionesOriginales)
        {
            DataTable toDT = new DataTable();
            string tcWhere = string.Empty;
            foreach (KeyValuePair<string, string> kvp in reposicionesOriginales)
            {
                tcWhere = $@"SELECT linea
                               FROM {DB.SQLDatabase("TPV", "REPOSI")}
                               WHERE guid_id = {DB.SQLString(kvp.Key)}";
                // One DataTable is reused across iterations; clearing it stops rows from the
                // previous pair being processed again.
                toDT.Clear();
                if (DB.SQLExec(tcWhere, ref toDT))
                {
                    foreach (DataRow dr in toDT.Rows)
                    {
                        tcWhere = $@"UPDATE {DB.SQLDatabase("OFFLINE", "CTRL_REPOS")}
                                          SET arqueo = 0
                                       WHERE guid_id = {DB.SQLString(kvp.Value)}";
                        DB.SQLExec(tcWhere);
                    }
                }
            }
            toDT = null;
            return true;
        }

        /// <summary>
        /// Same flow as ActualizarControlReposiciones, but it reads COB_PAGO and resets arqueo on
        /// CTRL_RETIR.
        /// </summary>
        public bool ActualizarControlRetiros(Dictionary<string, string> retirosOriginales)
        {
            DataTable toDT = new DataTable();
            string tcWhere = string.Empty;
            foreach (KeyValuePair<string, string> kvp in retirosOriginales)
            {
                tcWhere = $@"SELECT linea
                               FROM {DB.SQLDatabase("TPV", "COB_PAGO")}
                               WHERE guid_id = {DB.SQLString(kvp.Key)}";
                toDT.Clear();
                if (DB.SQLExec(tcWhere, ref toDT))
                {
                    foreach (DataRow dr in toDT.Rows)
                    {
                        tcWhere = $@"UPDATE {DB.SQLDatabase("OFFLINE", "CTRL_RETIR")}
                                          SET arqueo = 0
                                       WHERE guid_id = {DB.SQLString(kvp.Value)}";
                        DB.SQLExec(tcWhere);
                    }
                }
            }
            toDT = null;
            return true;
        }

        /// <summary>
        /// Joins every CTRL_REPOS row for the given arqueo and company to REPOSI on arqueo,
        /// empresa, caja, moneda, linea and fecha.
        /// </summary>
        public Dictionary<string, string> GetReposicionesAfectadas(int numeroArqueo, string empresa)
        {
            Dictionary<string, string> guidIdsControl = new Dictionary<string, string>();
            DataTable toDT = new DataTable();

            if (DB.SQLExec($@"SELECT ctrlrep.guid_id AS guid_Control,
                                  rep.guid_id
                           FROM {DB.SQLDatabase("OFFLINE", "CTRL_REPOS")} AS ctrlrep
                           LEFT JOIN {DB.SQLDatabase("TPV", "REPOSI")} AS rep ON rep.arqueo = ctrlrep.arqueo
                                    AND rep.empresa = ctrlrep.empresa
                                    AND rep.caja = ctrlrep.caja
                                    AND rep.moneda = ctrlrep.moneda
                                    AND rep.linea = ctrlrep.linea
                                    AND rep.fecha = ctrlrep.fecha
                           WHERE ctrlrep.arqueo = {DB.SQLString(numeroArqueo)}
                                 AND ctrlrep.empresa = {DB.SQLString(empresa)}", ref toDT))
            {
                foreach (DataRow dr in toDT.Rows)
                {
                    string guidId = Convert.ToString(dr["guid_id"]);
                    // The LEFT JOIN leaves guid_id as DBNull when no REPOSI row matches.
                    // Convert.ToString turns that into an empty string, so those control rows are
                    // skipped.
                    if (string.IsNullOrEmpty(guidId)) continue;
                    // A REPOSI guid_id matched by two control rows makes Add throw.
                    guidIdsControl.Add(guidId, Convert.ToString(dr["guid_Control"]));
                }
            }

            toDT = null;
            return guidIdsControl;
        }


        /// <summary>
        /// Like GetReposicionesAfectadas, but against CTRL_RETIR and COB_PAGO. The join does not
        /// compare moneda, so only arqueo, empresa, caja, linea and fecha must agree.
        /// </summary>
        public Dictionary<string, string> GetRetirosAfectados(int numeroArqueo, string empresa)
        {
            Dictionary<string, string> guidIdsControl = new Dictionary<string, string>();
            DataTable toDT = new DataTable();

            if (DB.SQLExec($@"SELECT ctrlret.guid_id AS guid_Control,
                                  ret.guid_id
                           FROM {DB.SQLDatabase("OFFLINE", "CTRL_RETIR")} AS ctrlret
                           LEFT JOIN {DB.SQLDatabase("TPV", "COB_PAGO")} AS ret ON ret.arqueo = ctrlret.arqueo
                                    AND ret.empresa = ctrlret.empresa
                                    AND ret.caja = ctrlret.caja
                                    AND ret.linea = ctrlret.linea
                                    AND ret.fecha = ctrlret.fecha
                           WHERE ctrlret.arqueo = {DB.SQLString(numeroArqueo)}
                                 AND ctrlret.empresa = {DB.SQLString(empresa)}", ref toDT))
            {
                foreach (DataRow dr in toDT.Rows)
                {
                    string guidId = Convert.ToString(dr["guid_id"]);
                    // Control rows with no matching COB_PAGO row come back with an empty guid_id
                    // and are left out of the map.
                    if (string.IsNullOrEmpty(guidId)) continue;
                    guidIdsControl.Add(guidId, Convert.ToString(dr["guid_Control"]));
                }
            }

            toDT = null;
            return guidIdsControl;
        }
    }
}
