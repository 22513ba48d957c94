#region Using
using brinoria.functions;
using System;
using System.Data;

using brinoria.db;
using System.IO;
using brinoria.@global;
using System.Diagnostics;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using System.Reflection;

#endregion

namespace Brinoria.contabilidad.DataAccess.Clases
{
    /// <summary>
    /// Implementación para acceder a datos de BD
    /// </summary>
    public class CobrosEnMetalicoDA : BaseDA, ICobrosEnMetalicoDA
    {
        /// <summary>
        /// Obtiene los datos de un de la consulta de asientos de previsiones
        /// </summary>
        /// <param name="tcConsulta">Consulta a ejecutar</param>
        /// <param name="tdtDatos">Datos obtenidos de la query</param>
        public bool ConsultaAsientosPrevisiones(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios)
        {
            // The query runs against every fiscal year listed in tcEjercicios, and the result is
            // written to a test capture file named after this method.
            return SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Obtiene los datos de un de la consulta de previsiones cobradas en metálico
        /// </summary>
        /// <param name="tcConsulta">Consulta a ejecutar</param>
        /// <param name="tdtDatos">Datos obtenidos de la query</param>
        public bool ConsultaPrevisionesCobradasEnMetalico(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios)
        {
            return SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios, MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Obtiene los datos de un de la consulta de desglose metálico
        /// </summary>
        /// <param name="tcConsulta">Consulta a ejecutar</param>
        /// <param name="tdtDatos">Datos obtenidos de la query</param>
        public bool ConsultaDesgloseMetalico(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios)
        {
            return SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios, MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Obtiene los datos de un de la consulta de clientes
        /// </summary>
        /// <param name="tcConsulta">Consulta a ejecutar</param>
        /// <param name="tdtDatos">Datos obtenidos de la query</param>
        public bool ConsultaClientes(string tcConsulta, ref DataTable tdtDatos)
        {
            // Unlike the other queries, this one runs once against the current database and has no
            // fiscal-year list.
            return SQLExec(tcConsulta, ref tdtDatos, MethodBase.GetCurrentMethod().Name);
        }

        #region Misc
        /// <summary>
        /// Ejecuta una consulta dinámica en BD con los parámetros pasados y captura el datatable
        /// </summary>
        /// <param name="tcConsulta">Consulta dinámica</param>
        /// <param name="tdtDatos">Resultado del datatable</param>
        private bool SQLExec(string tcConsulta, ref DataTable tdtDatos, string tcMetodo)
        {
            // The table is captured even when the query fails, so a capture file can hold whatever
            // the table had before the call.
            bool llRetorno = DB.SQLExec(tcConsulta, ref tdtDatos);
            CapturarDatosTestingDataTable(tcMetodo.Trim(), tdtDatos);
            return llRetorno;
        }
        /// <summary>
        /// Ejecuta una consulta dinámica en BD con los parámetros pasados y captura el datatable
        /// </summary>
        /// <param name="tcConsulta">Consulta dinámica</param>
        /// <param name="tdtDatos">Resultado del datatable</param>
        private bool SQLExecEjer(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcMetodo)
        {
            // This is the same as SQLExec, except that the query is run for each fiscal year
            // passed in.
            bool llRetorno = DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
            CapturarDatosTestingDataTable(tcMetodo.Trim(), tdtDatos);
            return llRetorno;
        }

        /// <summary>
        /// Guarda los datos @param tdtDatos en un fichero XML con fines de testing, si el log SQL está activo y hay un depurador asociado
        /// </summary>
        /// <param name="tcMetodo">Nombre del método</param>
        /// <param name="tdtDatos">Datos obtenidos a capturar</param>
        private void CapturarDatosTestingDataTable(string tcMetodo, DataTable tdtDatos)
        {
            // The capture happens only when the SQL log variable is "SI", in any case and ignoring
            // spaces, and a debugger is attached. Normal runs never write these files.
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() == "SI" && Debugger.IsAttached)
            {
                // Each method overwrites its own file under LOGS\Sage50Testing\Metalico in the
                // server folder, so only the latest call is kept.
                FUNCTIONS._DataTableToXmlFile(Path.Combine(Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), "LOGS\\Sage50Testing\\Metalico\\"), tcMetodo + ".XML"), tdtDatos);
            }
        }

        #endregion
    }
}
