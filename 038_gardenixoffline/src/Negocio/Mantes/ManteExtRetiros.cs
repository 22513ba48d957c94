/*
 * Processes deletions of offline withdrawal records against the CTRL_RETIR control table. For each
 * record, `_Delete` builds a SQL where-clause and a matching filter list from the record's values.
 * It then calls `InsertDeleteNet` for two payment tables, but only when the control check passes,
 * and always removes the record's control-table entry. The other methods pass filters or a fixed
 * control code to the shared offline configuration.
 */
using System;
using System.Collections.Generic;
using brinoria.@global;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtRetiros
    {
        private readonly string tablaExtendida = "CTRL_RETIR";

        /// <summary>
        /// Read once when the object is built and passed as the fiscal-year argument to every
        /// `InsertDeleteNet` call.
        /// </summary>
        private readonly string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

        private Clases.OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector
            .Instance.Retrieve<Clases.OfflineConfig>();
        
        /// <summary>
        /// Always returns true, because nothing the loop calls is reported back. For example,
        /// {A:"x", B:5} yields " where A = &lt;SQLString of x&gt; and B = 5".
        /// </summary>
        public bool _Delete(List<Dictionary<string, object>> listaBorrados)
        {

            string docKeys = string.Empty;
            bool primero = true;
            List<Clases.OfflineConfig.CamposFiltro> camposFiltro = new List<Clases.OfflineConfig.CamposFiltro>();

            foreach (var registro in listaBorrados)
            {
                // Reset for each record so conditions and filters from one record never leak into
                // the next.
                docKeys = string.Empty;
                primero = true;
                camposFiltro.Clear();
                foreach (KeyValuePair<string, dynamic> campos in registro)
                {
                    
                    // Null values add neither a condition nor a filter entry.
                    if (campos.Value == null) continue;
                    // Types are compared exactly, so a value of any other type, such as long,
                    // decimal or bool, is silently left out of both the clause and the filters.
                    if (campos.Value.GetType() == typeof(string))
                    {
                        docKeys += (primero ?" where " : " and ") + campos.Key + " = " + _offlineConfig.SQLString(campos.Value);
                        camposFiltro.Add(new Clases.OfflineConfig.CamposFiltro()
                        {
                            campo = campos.Key,
                            valor = Convert.ToString(campos.Value)
                        });
                        primero = false;
                    }
                    else if (campos.Value.GetType() == typeof(DateTime))
                    {
                        docKeys += (primero ? " where " : " and ") + campos.Key + " = " + _offlineConfig.SQLString(campos.Value);
                        camposFiltro.Add(new Clases.OfflineConfig.CamposFiltro()
                        {
                            campo = campos.Key,
                            valor = Convert.ToString(campos.Value)
                        });
                        primero = false;
                    }
                    else if (campos.Value.GetType() == typeof(int))
                    {
                        // Integers are written into the clause unquoted, without going through
                        // `SQLString`.
                        docKeys += (primero ? " where " : " and ") + campos.Key + " = " + Convert.ToInt32(campos.Value);
                        
                        camposFiltro.Add(new Clases.OfflineConfig.CamposFiltro()
                        {
                            campo = campos.Key,
                            valor = Convert.ToInt32(campos.Value)
                        });
                        primero = false;
                    }
                }
                // A record that gave no condition is skipped: an empty condition would match every
                // row of the payment and control tables.
                if (string.IsNullOrEmpty(docKeys)) continue;
                // Both payment-table deletes depend on this check for the same record, while the
                // control-entry removal below runs whether or not the check passes.
                if (_offlineConfig.RevisarTablaControl(tablaExtendida, registro))
                {
                    _offlineConfig.InsertDeleteNet("TPVCONARQUEO", "TPV", "COB_PAGO", 2, cEjercicio, docKeys);
                    _offlineConfig.InsertDeleteNet("TPVSINNARQUEO", "TPV", "COB_PAGO", 2, cEjercicio, docKeys);
                }
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, camposFiltro);
            }
            return true;
        }

        public bool _Validar_Solo_Lectura(Dictionary<string, object> filtros)
        {
            return _offlineConfig.RevisarTablaControl(tablaExtendida, filtros);
        }

        /// <summary>
        /// `Arqueados` maps to code "77" and every other type to "99", the same fallback code that
        /// `_ControlBorrados` uses.
        /// </summary>
        public bool _ControlPrioridad(TipoArqueo tipoArqueo)
        {
            string cod_control = String.Empty;
            if (tipoArqueo == TipoArqueo.Arqueados)
            {
                cod_control = "77";
            }
            else
            {
                cod_control = "99";
            }

            return _offlineConfig.CondicionPrioridadDocumentos(new List<string>() { cod_control});

        }

        /// <summary>
        /// `Arqueados` maps to code "74" and every other type to "99".
        /// </summary>
        public bool _ControlBorrados(TipoArqueo tipoArqueo)
        {

            string cod_control = String.Empty;
            if (tipoArqueo == TipoArqueo.Arqueados)
            {
                cod_control = "74";
            }
            else
            {
                cod_control = "99";
            }
            return _offlineConfig.CondicionControlDocumentos(new List<string>() { cod_control });
        }

    }
}
