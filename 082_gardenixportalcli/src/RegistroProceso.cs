using System;
using System.Collections.Generic;
using System.Text;
using gardenix.portalcli;
using gardenix.portalcli.Negocio.Enums;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;


namespace gardenix.portalcli
{
    /// <summary>
    /// Record of one export run in the reg_proceso table. Empresa, ejercicio and terminal come from
    /// the session globals when the object is built. _RegistrosProcesoPendientes overwrites them
    /// with the values stored in the row.
    /// </summary>
    public class RegistroProceso : IDisposable
    {
        #region Campos de Clase
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
        private string _cVersionSage50 = sage._50.VersionNumber._Sage50VersionCompilacion;
        /// <summary>
        /// Starts empty. _New assigns a fresh id, and _RegistrosProcesoPendientes loads one from
        /// the row. _AddAsientosProceso writes this value to asi_proceso, so it must come after
        /// _New on the same instance.
        /// </summary>
        private string _cId_Pro = string.Empty;
        #endregion


        #region Propiedades

        /// <summary>
        /// Usuario que realiza el proceso
        /// </summary>
        public string _Usuario { get; set; }

        /// <summary>
        /// Estado del envío del fichero
        /// </summary>
        public EstadoEnvio _EstadoEnvio { get; set; }

        /// <summary>
        /// Historico de procesos con fechas
        /// </summary>
        public string _Log { get; set; }

        /// <summary>
        /// Id de la tarea del proceso de envío del fichero.
        /// </summary>
        public string _IdTask { get; set; }

        /// <summary>
        /// Existencia de Error
        /// </summary>
        public bool _Error { get; set; }

        /// <summary>
        ///  Fichero enviado correctamente
        /// </summary>
        public bool _Enviado { get; set; }

        #endregion
      

        #region Constructor
        public RegistroProceso()
        {

        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Metodo que realiza un registro nuevo de la exportacion
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero exportado</param>
        /// <param name="tdicFiltrosOpcionesProceso">Opciones del proceso de exportacion </param>
        /// <param name="tlBorrarFichero">Borrar o no el fichero exportado</param>
        /// <returns>True si ha registrado correctamente</returns>
        public bool _New(string tcNombreFichero, Dictionary<string, object> tdicFiltrosOpcionesProceso, bool tlBorrarFichero = false)
        {
            var lRetorno = false;
            var cConfiguracion = ConfiguraRegistroProceso(tcNombreFichero, tdicFiltrosOpcionesProceso);
            // generamos un nuevo id de proceso
            _cId_Pro = Guid.NewGuid().ToString().ToUpper();
            // Puts a timestamp in front of the current log text and ends it with a newline. _Save
            // does the same, so calling both adds two timestamps to the log.
            _Log = DateTime.Now.ToString() + ":" + _Log + Environment.NewLine;
            try
            {
                // Tipo and formato are both stored as 2 here and in asi_proceso. auto is always
                // false for records created through this method. finalizado is worked out from the
                // current _EstadoEnvio.
                lRetorno = DB.SQLExec($@"                           
                                INSERT INTO {DB.SQLDatabase(PORTALCLI._NombreAddOn, "reg_proceso")} 
                                            (usuario,empresa,fecha,ejercicio,
                                            id_pro,tipo,formato,configura,
                                            error,estado,log,auto,enviado,
                                            idtask,finalizado,terminal,fichero)
                                VALUES(
                                       {DB.SQLString(_Usuario)},{DB.SQLString(_cEmpresa)},{DB.SQLString(DateTime.Now)},{DB.SQLString(_cEjercicio.Trim())},
                                       {DB.SQLString(_cId_Pro)},{DB.SQLString(2)},{DB.SQLString(2)},{DB.SQLString(cConfiguracion)},
                                       {DB.SQLString(_Error)},{DB.SQLString(Convert.ToInt32(_EstadoEnvio))},{DB.SQLString(_Log)},{DB.SQLString(false)},{DB.SQLString(_Enviado)},
                                       {DB.SQLString(_IdTask)},{DB.SQLString(ProcesoFinalizado())},{DB.SQLString(_cTerminal)},{DB.SQLString(tcNombreFichero)}
                                      )                          
                                ");
            }
            catch (Exception ex)
            {
                // A failed insert is logged and returns false. It does not stop the file deletion
                // below.
                DB.Registrar_Error(ex);
                lRetorno = false;
            }
            // The file is deleted whether or not the insert succeeded.
            if(tlBorrarFichero) BorrarFichero(tcNombreFichero);
            return lRetorno;
        }

        /// <summary>
        /// Metodo que permite actulizar los valores del registro del proceso
        /// </summary>
        /// <returns>True si se ha modificado correctamente</returns>
        public bool _Save()
        {
            var lRetorno = false;
            // The row is matched by its id_pro when known, otherwise by an exact idtask. With
            // neither value there is no row to update.
            if (string.IsNullOrEmpty(_cId_Pro) && string.IsNullOrEmpty(_IdTask)) return false;
            var cWhere = !string.IsNullOrEmpty(_cId_Pro)
                ? $"CAST(id_pro AS varchar(max)) = {DB.SQLString(_cId_Pro)}"
                : $"CAST(idtask AS varchar(max)) = {DB.SQLString(_IdTask)}";
 
            _Log = DateTime.Now.ToString() + ":" + _Log + Environment.NewLine;
            try
            {
                // Log is appended to, never replaced. The CASTs to varchar(max) let the
                // concatenation work whatever the column type is.
                lRetorno = DB.SQLExec($@"                           
                                 UPDATE {DB.SQLDatabase(PORTALCLI._NombreAddOn, "reg_proceso")} 
                                 SET enviado = {DB.SQLString(_Enviado)}, estado = {DB.SQLString(Convert.ToInt32(_EstadoEnvio))},
                                     finalizado ={DB.SQLString(ProcesoFinalizado())}, error = {DB.SQLString(_Error)},  
                                     log = CAST(log as varchar(max))  + Cast({DB.SQLString(_Log)} as varchar(max))
                                 WHERE {cWhere}  
                                ");
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                lRetorno = false;
            }
            return lRetorno;
        }

        /// <summary>
        /// Metodo que registra los asientos de un proceso
        /// </summary>
        /// <param name="tdicFiltrosOpcionesProceso">Diccionario de opciones del proceso (Asientos)</param>
        /// <returns>True si se ha registrado correctamente</returns>
        public bool _AddAsientosProceso(Dictionary<string, object> tdicFiltrosOpcionesProceso)
        {
            var lRetorno = false;
            // Does nothing and returns false when the options hold no "AsiAsientos" list or the
            // list is empty.
            if (AsientosExportados(tdicFiltrosOpcionesProceso, out var llstGuidAsientos))
            {
                try
                {
                    var lSbAsientos = new StringBuilder();
                    foreach (var ccGuidAsiento in llstGuidAsientos)
                    {
                        // Every entry adds one asi_proceso row linked to the current _cId_Pro. The
                        // statements for all entries are sent as a single batch.
                        lSbAsientos.Append($@"                           
                                    INSERT INTO {DB.SQLDatabase(PORTALCLI._NombreAddOn, "asi_proceso")} 
                                                (id_pro, tipo, formato, asi)
                                    VALUES(
                                           {DB.SQLString(_cId_Pro)},{DB.SQLString(2)},{DB.SQLString(2)},{DB.SQLString(ccGuidAsiento)})                          
                                    ;");
                        // Upserts the entry into asi_export and resets modificado to 0. Exporting
                        // the same entry again leaves one row with the flag cleared.
                        lSbAsientos.Append($@"
                                    IF NOT EXISTS(Select * from {DB.SQLDatabase(PORTALCLI._NombreAddOn, "asi_export")} 
                                                  Where asi = {DB.SQLString(ccGuidAsiento)})
                                        INSERT INTO {DB.SQLDatabase(PORTALCLI._NombreAddOn, "asi_export")} 
                                                    (asi, modificado)
                                        VALUES(
                                               {DB.SQLString(ccGuidAsiento)},{DB.SQLString(0)}) 
                                    ELSE
                                         UPDATE {DB.SQLDatabase(PORTALCLI._NombreAddOn, "asi_export")} 
                                                SET modificado = {DB.SQLString(0)}
                                                WHERE asi = {DB.SQLString(ccGuidAsiento)}
                                    ;");
                    }
                    // This check always passes here, because the list was already checked to be
                    // non-empty.
                    if (lSbAsientos != null && lSbAsientos.Length > 0)
                    {
                        lRetorno = DB.SQLExec(lSbAsientos.ToString());
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    lRetorno = false;
                }
            }
            return lRetorno;
        }


        /// <summary>
        /// Metodo que devuelve una lista con los registros de proceso pendiente de finalizar.
        /// </summary>
        /// <returns>Lista de RegistroProceso</returns>
        public List<RegistroProceso> _RegistrosProcesoPendientes()
        {
            var llstRegistrosProceso = new List<RegistroProceso>();
            var lcSql = $@" 
                            Select *
                            From {DB.SQLDatabase(PORTALCLI._NombreAddOn, "reg_proceso")}
                            Where finalizado = {DB.SQLString(false)}
                            ";
            var ldt = new System.Data.DataTable();
            if (DB.SQLExec(lcSql, ref ldt) && ldt != null && ldt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in ldt.Rows)
                {
                    // Dispose does nothing, so the object added to the list can still be used
                    // after the using block ends.
                    using (var lRegistroProceso = new RegistroProceso())
                    {
                        lRegistroProceso._cEjercicio = Convert.ToString(dr["Ejercicio"]);
                        lRegistroProceso._cEmpresa = Convert.ToString(dr["Empresa"]);
                        lRegistroProceso._cId_Pro = Convert.ToString(dr["Id_pro"]);
                        lRegistroProceso._cTerminal = Convert.ToString(dr["terminal"]);
                        lRegistroProceso._EstadoEnvio = (EstadoEnvio)Convert.ToInt32(dr["estado"]);
                        lRegistroProceso._IdTask = Convert.ToString(dr["idtask"]);
                        lRegistroProceso._Log = Convert.ToString(dr["log"]);
                        lRegistroProceso._Usuario = Convert.ToString(dr["usuario"]);
                        llstRegistrosProceso.Add(lRegistroProceso);
                    }
                }
            }
            // liberamos datatable de las variables usadas
            FUNCTIONS._DisposeDatatable(ref ldt);

            return llstRegistrosProceso;
        }

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Metodo que configura el registro del proceso
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero que se ha generado</param>
        /// <param name="tdicFiltrosOpcionesProceso">Diccionario de filtros el proceso</param>
        /// <returns>Texto de configuración del proceso</returns>
        private string ConfiguraRegistroProceso(string tcNombreFichero,Dictionary<string,object> tdicFiltrosOpcionesProceso)
        {
            StringBuilder lsbLog = new StringBuilder();
            var lcVersionProceso = "";
            if (tdicFiltrosOpcionesProceso != null && tdicFiltrosOpcionesProceso.Count> 0)
            {
                lsbLog.Append("---------Filtros--------------" + Environment.NewLine);
                foreach (KeyValuePair<string, object> cTmp in tdicFiltrosOpcionesProceso)
                {
                    // Key matching ignores case and surrounding spaces. versionproceso goes into
                    // its own line at the end, not into the filter list.
                    if (cTmp.Key.Trim().ToLower() == "versionproceso")
                    {
                        lcVersionProceso = Convert.ToString(cTmp.Value);
                        continue;
                    }
                    // These keys are control flags or entry lists, not user filters, so they are
                    // left out of the stored configuration.
                    if (cTmp.Key.Trim().ToLower() =="ejecuciontareaprogramada" || cTmp.Key.Trim().ToLower() == "asiasientos")
                    {
                        // no se incluye en la bitácora
                        continue;
                    }
                    lsbLog.Append(cTmp.Key + ":" + Convert.ToString(cTmp.Value) + Environment.NewLine);
                    
                }
            }
            // The footer is always written, even with no options. Versión Proceso stays empty if
            // no versionproceso key was given.
            lsbLog.Append("------------------------------" + Environment.NewLine);
            lsbLog.Append("Fichero: " + tcNombreFichero + Environment.NewLine);
            lsbLog.Append("Versión Proceso: " + lcVersionProceso + Environment.NewLine);
            lsbLog.Append("Versión Sage50: " + _cVersionSage50 + Environment.NewLine);
            return lsbLog.ToString();
        }


        /// <summary>
        /// Metodo que borra el fichero exportado
        /// </summary>
        /// <param name="tcNombreFichero">Nombre del fichero</param>
        private void BorrarFichero(string tcNombreFichero)
        {
            // A missing file is skipped without error. Delete can still throw, for example when
            // the file is locked, and _New does not catch that.
            if (System.IO.File.Exists(tcNombreFichero))
            {
                System.IO.File.Delete(tcNombreFichero);
            }
        }

        /// <summary>
        /// Metodo que devuelve si se han exportado asientos
        /// </summary>
        /// <param name="tdicFiltrosOpcionesProceso">filtros de exportacion</param>
        /// <param name="tlstGUIDAsientos">Listado de GUIDs de los asientos exportados</param>
        /// <returns></returns>
        private bool AsientosExportados(Dictionary<string, object> tdicFiltrosOpcionesProceso, out List<string> tlstGUIDAsientos)
        {
            tlstGUIDAsientos = new List<string>();
            if (tdicFiltrosOpcionesProceso != null && tdicFiltrosOpcionesProceso.ContainsKey("AsiAsientos"))
            {
                // The cast throws InvalidCastException if the value is not a List<string>. A null
                // value makes the method return false.
                tlstGUIDAsientos = (List<string>)tdicFiltrosOpcionesProceso["AsiAsientos"];
            }
            return tlstGUIDAsientos != null && tlstGUIDAsientos.Count > 0;
        }


        /// <summary>
        /// Metodo que devuelve si el proceso ha finalizado:
        /// </summary>
        /// <returns> True si ha finalizado</returns>
        private bool ProcesoFinalizado()
        {
            // States that count as terminal. A record in any other state stays pending and shows
            // up in _RegistrosProcesoPendientes.
            var lstEstadosEnvioFinalizado = new List<EstadoEnvio>()
            {
                EstadoEnvio.ExportacionSinEnvio,EstadoEnvio.ErrorCreacionFichero,
                EstadoEnvio.TokenCaducado,EstadoEnvio.ErrorSubirFichero,
                EstadoEnvio.FicheroNoRecibido,EstadoEnvio.FicheroNoRecibidoAutodespro,
                EstadoEnvio.FicheroProcesadoPorAutodesproOK,EstadoEnvio.FicheroProcesadoAutodesproIncid,
                EstadoEnvio.FicheroImportadoDespacho,EstadoEnvio.FicheroProcesado
            };
            return lstEstadosEnvioFinalizado.Contains(this._EstadoEnvio);
        }
        #endregion

        public void Dispose()
        {
            // no se hace nada de momento.
        }
    }
}
