/*
 * Removes cash replenishment records for an offline till. _Delete turns each record's key values
 * into a SQL where clause. When the CTRL_REPOS control check accepts a record, it passes that
 * clause to InsertDeleteNet for REPOSI under both table keys, then drops the control entry. The
 * other methods forward to OfflineConfig checks, choosing a value by cash count type.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.global.DependencyInjection;
using System;
using System.Collections.Generic;

using System.Windows;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtReposiciones
    {
        /// <summary>
        /// Control table name shared by the deletion check, the control entry removal and the
        /// read-only check.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_REPOS";
        /// <summary>
        /// Read once from the global variable "wc_any" when the instance is created, then sent with
        /// every InsertDeleteNet call.
        /// </summary>
        private readonly string cEjercicio = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();

        private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        public bool _Delete(List<Dictionary<string, object>> listaBorrados)
        {
            var querySelectN = string.Empty;

            bool esPrimerCampo = true;
            List<OfflineConfig.CamposFiltro> camposFiltro = new List<OfflineConfig.CamposFiltro>();

            foreach (Dictionary<string, object> filtros in listaBorrados)
            {
                querySelectN = string.Empty;
                esPrimerCampo = true;

                camposFiltro.Clear();

                // Conditions follow dictionary order: {"SERIE":"A","NUMERO":5} gives " where SERIE
                // = " plus SQLString("A") plus " and NUMERO = 5", and camposFiltro gets the same
                // two pairs.
                foreach (KeyValuePair<string, dynamic> item in filtros)
                {
                    // Only string, DateTime and int values become conditions; other types and
                    // null values are skipped silently, so a record holding only such values gives
                    // an empty condition.
                    if (item.Value == null) continue;
                    if (item.Value.GetType() == typeof(string) || item.Value.GetType() == typeof(DateTime))
                    {
                        // The where clause uses SQLString for these values, while the filter list
                        // keeps their Convert.ToString text.
                        querySelectN += (esPrimerCampo ? " where " : " and ") + item.Key + " = " + _offlineConfig.SQLString(item.Value);
                        camposFiltro.Add(new OfflineConfig.CamposFiltro { campo = item.Key, valor = Convert.ToString(item.Value) });
                        esPrimerCampo = false;
                    }
                    else if (item.Value.GetType() == typeof(int))
                    {
                        querySelectN += (esPrimerCampo ? " where " : " and ") + item.Key + " = " + Convert.ToInt32 (item.Value);
                        camposFiltro.Add(new OfflineConfig.CamposFiltro { campo = item.Key, valor = Convert.ToInt32(item.Value) });
                        esPrimerCampo = false;
                    }
                }

                // A record that gave no condition is skipped: an empty condition would match every
                // row of the cash count tables and of the control table.
                if (string.IsNullOrEmpty(querySelectN)) continue;

                // Only records this check accepts produce InsertDeleteNet calls, and the same
                // clause goes to both table keys.
                if (_offlineConfig.RevisarTablaControl(tablaExtendida, filtros))
                {
                    _offlineConfig.InsertDeleteNet(claveTab: "TPVCONARQUEO", baseDatos: "TPV", tabla: "REPOSI", tipo: 2, ejercicio: cEjercicio, where: querySelectN);
                    _offlineConfig.InsertDeleteNet(claveTab: "TPVSINARQUEO", baseDatos: "TPV", tabla: "REPOSI", tipo: 2, ejercicio: cEjercicio, where: querySelectN);
                }

                // The control entry is removed whether or not the check passed.
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, camposFiltro);
            }

            // Returns true in every case, even when records were skipped or no InsertDeleteNet
            // call was made.
            return true;
        }

        /// <summary>
        /// Uses the same control table check that gates the InsertDeleteNet calls in _Delete.
        /// </summary>
        public bool _Validar_Solo_Lectura(Dictionary<string, object> filtros)
        {
            return _offlineConfig.RevisarTablaControl(tablaExtendida, filtros);
        }

        public bool _ControlPrioridad(TipoArqueo tipoArqueo)
        {
            var minRptId = string.Empty;

            // Arqueados selects "9" and every other value selects "98"; the single-item list goes
            // to the priority condition.
            if (tipoArqueo == TipoArqueo.Arqueados)
            {
                minRptId = "9";
            }
            else
            {
                minRptId = "98";
            }

            return _offlineConfig.CondicionPrioridadDocumentos(new List<string>() { minRptId });
        }

        public bool _ControlBorrados(TipoArqueo tipoArqueo)
        {
            var minRptId = string.Empty;

            if (tipoArqueo == TipoArqueo.Arqueados)
            {
                minRptId = "9";
            }
            else
            {
                minRptId = "98";
            }

            // Same "9" or "98" choice as _ControlPrioridad, passed to the control condition
            // instead.
            return _offlineConfig.CondicionControlDocumentos(new List<string>() { minRptId });
        }
    }
}
