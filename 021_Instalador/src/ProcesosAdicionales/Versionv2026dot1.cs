/*
 * Runs the extra post-update steps for version 2026.1 against one company group's databases.
 * _Execute stores the group and the requested action, then picks one of three step lists: Comunes,
 * Gestion or Addon. Execute takes each list entry, asks _EjecutarMetodo whether it applies, and if
 * so runs the private method with that name through reflection, reporting progress for every
 * entry. All database names come from the shared _oInfoGrupo field, so _Execute must run before
 * any step. The steps disable add-on modules whose data meets set conditions, recompute addon
 * settings and counters, rebuild menu and program rows, copy company GUIDs between year databases
 * and flag the demo group.
 */
using Instalador.Clases;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml.XPath;
using System.Linq;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// Procesos adicionales a la actualización de la versión v2026.1
    /// </summary>
    public class Versionv2026dot1 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Replaced on every _Execute call; the database-name properties and every step read it, so
        /// no step may run before _Execute has set it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Evaluated on each read rather than cached, so it always reflects the group given to the
        /// latest _Execute; reading it while _oInfoGrupo is still null throws
        /// NullReferenceException.
        /// </summary>
        private string _cDataBaseGestionDestino { get => _oInfoGrupo._EjercicioActual._bd; }
        /// <summary>
        /// Common database of the group, holding MODULOS, USUARIOS and the db variables that the
        /// steps read and change.
        /// </summary>
        private string _cDataBaseComunesDestino { get => _oInfoGrupo._ComunesInfo._bd; }
        public override string _Descripcion { get => "Procesos actualización versión 2026.1"; }
        public override bool _EjecutarSiempre { get => false; }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        /// <summary>
        /// A new list is built on every read; it names exactly the three actions that the switch in
        /// _Execute handles.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> _lstAccionesProcesoAdicional = new List<AccionProcesoAdicional>();
                _lstAccionesProcesoAdicional.Add(AccionProcesoAdicional.Gestion);
                _lstAccionesProcesoAdicional.Add(AccionProcesoAdicional.Comunes);
                _lstAccionesProcesoAdicional.Add(AccionProcesoAdicional.Addon);

                return _lstAccionesProcesoAdicional;
            }
        }

        public Versionv2026dot1()
        {
            // Passed together with each method name to _EjecutarMetodo in Execute.
            _nVersion = 20261;
        }

        /// <summary>
        /// Returns the combined result of the chosen step list, which is false when any step in it
        /// threw.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            bool bResult = false;
            // There is no default branch, so any action other than these three returns false and
            // runs nothing.
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes: 
                    {
                        bResult = ExecuteProcesosComunes();
                        break;
                    }
                case AccionProcesoAdicional.Gestion: 
                    {
                        bResult = ExecuteProcesosGestion();
                        break;
                    }
                case AccionProcesoAdicional.Addon: 
                    {
                        bResult = ExecuteProcesosAddon();
                        break;
                    }
            }

            return bResult;
        }

        private bool ExecuteProcesosComunes()
        {
            bool bResult = true;

            // Each key is the text appended after "Proceso actualizacion" in the progress
            // messages, and each value is the name of a method that Execute invokes.
            // Dictionary.Add throws on a duplicate key, so every description must differ.
            Dictionary<string, string> dictProcesos = new Dictionary<string, string>();
            dictProcesos.Add(" de unificar GUID_ID de las empresas", "EmpresasUnificarGuidId");
            dictProcesos.Add(" de unificar marcar GRUPO_DEMO", "GrupoDemoIdentificar");

            bResult = Execute(dictProcesos);

            return bResult;
        }

        private bool ExecuteProcesosGestion()
        {
            bool bResult = true;

            Dictionary<string, string> dictProcesos = new Dictionary<string, string>();
            // A single step that replaces the old menu module with the new one for every user and
            // refreshes the PROGRAMS entry.
            dictProcesos.Add(" de Sage Connect", "ActualizarMenusSageConnect");
            bResult = Execute(dictProcesos);

            return bResult;
        }

        private bool ExecuteProcesosAddon()
        {
            bool bResult = true;

            // The first three steps may disable modules in MODULOS or rewrite addon settings; the
            // last one consolidates the FC_CONT_BR counters of the same addon.
            Dictionary<string, string> dictProcesos = new Dictionary<string, string>();
            dictProcesos.Add(" de revisión del add-on Comunicaciones Offline en FOX", "RevisarOFFLINEFOX");
            dictProcesos.Add(" de revisión del add-on Servicios en FOX", "RevisarSERVICIOSFOX");
            dictProcesos.Add(" de revisión del add-on Facturación certificada VERI*FACTU", "RevisarVERIFACTU");
            dictProcesos.Add(" de revisión de registros de tabla FC_CONT_BR del add-on Facturación certificada", "RevisarFactucertFcContBr");

            bResult = Execute(dictProcesos);
            
            return bResult;
        }

        /// <summary>
        /// Each entry is isolated in its own try block, so a failing step is logged and the
        /// remaining entries still run. The method returns false if at least one step threw.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool bResult = true;

            // GetType gives the runtime type, so the lookup below finds the non-public instance
            // methods declared on this class.
            Type myType = this.GetType();
            foreach (var entrada in toDictProcesos)
            {
                try
                {
                    // _EjecutarMetodo decides from this class, the method name, the version and
                    // the group whether the step still has to run; when it returns false only the
                    // "not needed" message is sent.
                    if (_EjecutarMetodo(new ProcesoParams(this, entrada.Value, _nVersion, _oInfoGrupo)))
                    {
                        // The entry value must be the exact name of a parameterless non-public
                        // instance method, because Invoke passes no arguments. If no method
                        // matches, GetMethod returns null, the null-conditional call does nothing
                        // and the success message is still printed.
                        var oMethodInfo = myType.GetMethod(entrada.Value, BindingFlags.NonPublic | BindingFlags.Instance);
                        oMethodInfo?.Invoke(this, null);

                        // The invoked method's return value is discarded. A step that returns
                        // false is still reported as executed; only an exception reaches the catch
                        // and sets bResult to false.
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + entrada.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + entrada.Key + "' no es necesario ejecutarlo.");
                    }
                }
                catch (Exception oEx)
                {
                    bResult = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + entrada.Key + "'." + Environment.NewLine + oEx.Message);
                }
            }

            return bResult;
        }

        private bool RevisarSERVICIOSFOX()
        {
            // The same DataTable is passed by ref to every query in this method and reused for
            // each result.
            DataTable dtbResultado = new DataTable();
            bool bResult = DB.SQLExec(@"
                              select nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                              where nombre = 'SERVEIS' and visible = 1 and activo = 1 ", ref dtbResultado);
            // A failed MODULOS query is logged and ends the step with false. Execute ignores that
            // value, so the step is still reported as executed.
            if (dtbResultado == null || bResult == false)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar la tabla MODULOS " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return false;
            }

            // No row means the SERVEIS module is not both visible and active, and then nothing is
            // changed.
            if (dtbResultado.Rows.Count > 0)
            {
                // The dictionary indexer throws KeyNotFoundException when the group has no
                // "serveis" entry; Execute catches that and reports the step as failed.
                string cDatabaseServeisDestino = _oInfoGrupo._dicAddons["serveis"]._bd;
                if (DB._SQLDatabaseExist(cDatabaseServeisDestino))
                {
                    // IIF yields 1 when the two tables together hold at least one row, else 0. For
                    // example, 0 rows in ordres and 3 in serveis give 3 > 0, so Result is 1 and
                    // the module is kept.
                    DB.SQLExec(@"SELECT IIF(  
                                    (select count(*) as cont from " + DB.SQLDatabaseReal(cDatabaseServeisDestino, "ordres") + @") + 
                                    (select count(*) as cont from " + DB.SQLDatabaseReal(cDatabaseServeisDestino, "serveis") + @") > 0, 1, 0) as Result", ref dtbResultado);
                    // Only when both tables are empty is a notification queued and the module
                    // switched off.
                    if (dtbResultado != null && Convert.ToInt16(dtbResultado.Rows[0]["Result"]) == 0)
                    {
                        Instalador.Clases.main_s50._AddNotificacion(NotificacionDesactivarServicios());
                        // Clears activo, visible and instalado, but only on a row that is still
                        // visible and active, matching the row found by the first query.
                        DB.SQLExec(@"update " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                                set activo = 0, visible = 0, instalado = 0 
                                where nombre = 'SERVEIS' and visible = 1 and activo = 1 ", ref dtbResultado);
                    }
                }
                else
                {
                    // The module is active but its addon database is missing, so instead of
                    // changing anything an error notification is queued.
                    Instalador.Clases.main_s50._AddNotificacion(NotificacionErrorDesactivar());
                }
            }

            // Every path past the first query returns true.
            return true;
        }

        private bool RevisarOFFLINEFOX()
        {
            DataTable dtbResultado = new DataTable();
            bool bResult = DB.SQLExec(@"
                              select nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                              where nombre = 'OFFLINE' and visible = 1 and activo = 1 ", ref dtbResultado);
            if (dtbResultado == null || bResult == false)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar la tabla MODULOS " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return false;
            }

            if (dtbResultado.Rows.Count > 0)
            {
                string cDatabaseOfflineDestino = _oInfoGrupo._dicAddons["offline"]._bd;
                if (DB._SQLDatabaseExist(cDatabaseOfflineDestino))
                {
                    // Reads COMUNICAOFFLINE from the addon's own VARIABLES table into the same
                    // DataTable.
                    DB.SQLExec(@"select valor from " + DB.SQLDatabaseReal(cDatabaseOfflineDestino, "VARIABLES") + @" 
                              where variable = 'COMUNICAOFFLINE' ", ref dtbResultado);
                    // A missing variable counts the same as the value 'FOX': both lead to
                    // disabling the module. Any other value moves on to the TIPOOFFLINE check.
                    if (dtbResultado.Rows.Count == 0 || dtbResultado.Rows[0]["valor"].ToString().Trim() == "FOX")
                    {
                        Instalador.Clases.main_s50._AddNotificacion(NotificacionDesactivarOffline());
                        // Disabling takes two updates: the module row in the common database is
                        // switched off, and COMUNICAOFFLINE is set to 'NET' in the addon database.
                        DB.SQLExec(@"update " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                                set activo = 0, visible = 0, instalado = 0 
                                where nombre = 'OFFLINE' and visible = 1 and activo = 1 ");
                        // An UPDATE only changes existing rows, so when COMUNICAOFFLINE has no row
                        // this statement changes nothing.
                        DB.SQLExec(@"update " + DB.SQLDatabaseReal(cDatabaseOfflineDestino, "VARIABLES") + @" 
                                set valor = 'NET'
                                where variable = 'COMUNICAOFFLINE' ");
                    }
                    else
                    {
                        // COMUNICAOFFLINE holds a value other than 'FOX' here; the module is still
                        // disabled if TIPOOFFLINE is missing or blank.
                        DB.SQLExec(@"select valor from " + DB.SQLDatabaseReal(cDatabaseOfflineDestino, "VARIABLES") + @" 
                              where variable = 'TIPOOFFLINE' ", ref dtbResultado);
                        // IsNullOrWhiteSpace treats an empty or space-only valor the same as a
                        // missing row.
                        if (dtbResultado.Rows.Count == 0 || String.IsNullOrWhiteSpace(dtbResultado.Rows[0]["valor"].ToString()))
                        {
                            Instalador.Clases.main_s50._AddNotificacion(NotificacionDesactivarOffline());
                            DB.SQLExec(@"update " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                                set activo = 0, visible = 0, instalado = 0 
                                where nombre = 'OFFLINE' and visible = 1 and activo = 1 ");
                            DB.SQLExec(@"update " + DB.SQLDatabaseReal(cDatabaseOfflineDestino, "VARIABLES") + @" 
                                set valor = 'NET'
                                where variable = 'COMUNICAOFFLINE' ");
                        }
                    }
                }
                else
                {
                    Instalador.Clases.main_s50._AddNotificacion(NotificacionErrorDesactivar());
                }
            }

            return true;
        }

        /// <summary>
        /// Returns void, which makes no difference because Execute discards return values anyway.
        /// </summary>
        private void RevisarVERIFACTU()
        {
            DataTable dtbResultado = new DataTable();
            DataTable dtbTmp = new DataTable();
            bool bResult = DB.SQLExec(@"
                              select nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                              where nombre = 'FACTUCERT' and visible = 1 and activo = 1 ", ref dtbResultado);
            if (dtbResultado == null || bResult == false)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar la tabla MODULOS " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return;
            }

            if (dtbResultado.Rows.Count > 0)
            {
                string cDataBaseFactucertDestino = _oInfoGrupo._dicAddons["factucert"]._bd;
                if (DB._SQLDatabaseExist(cDataBaseFactucertDestino))
                {
                    // Selects every cfg_addon row with activar = 1, baja = 1 and sistema = 2; each
                    // matching row drives one ActualizarNuevoSistema call.
                    DB.SQLExec(@"select * from " + DB.SQLDatabaseReal(cDataBaseFactucertDestino, "cfg_addon") + @" 
                                where activar = 1 and baja = 1 and sistema = 2 ", ref dtbResultado);
                    if (dtbResultado.Rows != null && dtbResultado.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtbResultado.Rows)
                        {
                            ActualizarNuevoSistema(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Revisa la integridad de los datos de la tabla FC_CONT_BR
        /// </summary>
        private void RevisarFactucertFcContBr()
        {
            // Runs in this order: check that the module is active, find its database, back up
            // FC_CONT_BR, insert one 0/0 row per key that lacks one, then delete every non-zero
            // sistema or territorio row.
            Functions._SaveLog(Params._LogFile, "Inicio proceso de revisión de tabla FACTUCERT!FC_CONT_BR.", false, true, eTiposAviso.SinAviso);

            DataTable dtbResultado = new DataTable();
            bool bResult = DB.SQLExec(@"
                              select nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                              where nombre = 'FACTUCERT' and visible = 1 and activo = 1 ", ref dtbResultado);
            if (dtbResultado == null || bResult == false)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar la tabla MODULOS " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return;
            }

            // A successful query with no rows means the addon is not both visible and active, and
            // the step ends without touching FC_CONT_BR.
            if (dtbResultado.Rows.Count == 0)
            {
                Functions._SaveLog(Params._LogFile, "El addon de FACTUCERT no está instalado y activo.", false, true, eTiposAviso.SinAviso);
                return;
            }

            InfoBd oInfoBd = null;
            // TryGetValue guards the missing-key case here, so the indexer read further down
            // cannot throw.
            if (!_oInfoGrupo._dicAddons.TryGetValue("factucert", out oInfoBd))
            {
                Functions._SaveLog(Params._LogFile, "No se ha hallado el addon de FACTUCERT en la propiedad _oInfoGrupo._dicAddons", false, true, eTiposAviso.SinAviso);
                return;
            }

            string cDataBaseFactucertDestino = _oInfoGrupo._dicAddons["factucert"]._bd;
            string cDbFcContBrDestino = DB.SQLDatabaseReal(cDataBaseFactucertDestino, "fc_cont_br");

            // The backup runs before any row changes. Its failures are only logged inside it, so
            // the rewrite below goes ahead even without a backup.
            CopiaSeguridad_Fc_Cont_Br();

            Functions._SaveLog(Params._LogFile, "Obteniendo registros de FACTUCERT!FC_CONT_BR que reunan las condiciones.", false, true, eTiposAviso.SinAviso);

            // Returns each (ejercicio, empresa, serie, tipodoc) key that has rows with a non-zero
            // sistema or territorio but no row where both are 0. A key with rows (1,0) and (0,0)
            // is left out; a key with only (1,0) and (2,3) comes back once because of the GROUP
            // BY.
            string cSql = "select ejercicio, empresa, serie, tipodoc " +
                "FROM " + cDbFcContBrDestino + " f1 " +
                "where (f1.sistema!=0 or f1.territorio!=0) " +
                "and not exists " +
                "(select * from " + cDbFcContBrDestino + " f2 where f2.ejercicio=f1.ejercicio and f2.empresa=f1.empresa and f2.serie=f1.serie and f2.tipodoc=f1.tipodoc and f2.sistema=0 and f2.territorio=0) " +
                "group by f1.ejercicio, f1.empresa, f1.serie, f1.tipodoc " +
                "order by f1.ejercicio, f1.empresa, f1.serie, f1.tipodoc ";

            dtbResultado = new DataTable();
            bResult = DB.SQLExec(cSql, ref dtbResultado);
            Functions._SaveLog(Params._LogFile, string.Format("{0} registros obtenidos que reunen las condiciones.", dtbResultado.Rows.Count), false, true, eTiposAviso.SinAviso);

            string cEmpresa = string.Empty;
            string cEjercicio = string.Empty;
            string cSerie = string.Empty;
            int nContador = 0;
            DataTable dtbContador = new DataTable();
            int nRegistro = 0;
            string cSqlEjercicio = string.Empty;
            string cSqlEmpresa = string.Empty;
            string cSqlSerie = string.Empty;
            string cSqlTipodoc = string.Empty;
            // One SELECT and one INSERT run per key returned above; nRegistro counts the inserts
            // attempted.
            foreach (DataRow row in dtbResultado.Rows)
            {
                cEjercicio = row["ejercicio"].ToString();
                cEmpresa = row["empresa"].ToString();
                cSerie = row["serie"].ToString();
                int nTipoDoc = Convert.ToInt32(row["tipodoc"]);

                // Values are passed through DB.SQLString before being concatenated into the
                // statements below.
                cSqlEjercicio = DB.SQLString(cEjercicio);
                cSqlEmpresa = DB.SQLString(cEmpresa);
                cSqlSerie = DB.SQLString(cSerie);
                cSqlTipodoc = DB.SQLString(nTipoDoc);

                // Loads the key's non-zero rows ordered by sistema and then territorio, so the
                // first row is the one with the lowest sistema.
                bResult = DB.SQLExec("select ejercicio, empresa, serie, tipodoc, sistema, territorio, contador from " + cDbFcContBrDestino + " " +
                    "where ejercicio=" + cSqlEjercicio + " and empresa=" + cSqlEmpresa + " and serie=" + cSqlSerie + " and tipodoc=" + cSqlTipodoc + " and " +
                    "(sistema!=0 or territorio!=0) " +
                    "order by sistema, territorio", ref dtbContador);
                // The new counter is taken from that first row. For example, rows (sistema 1,
                // contador 40) and (sistema 2, contador 55) give 40. With no rows it falls back to
                // 0.
                nContador = dtbContador.Rows.Count > 0 ? Convert.ToInt32(dtbContador.Rows[0]["contador"]) : 0;

                // Adds the 0/0 row for the key, carrying the chosen counter.
                bResult = DB.SQLExec("insert into " + cDbFcContBrDestino + " (ejercicio, empresa, serie, tipodoc, contador, sistema, territorio) " +
                    "values (" + cSqlEjercicio + "," + cSqlEmpresa + "," + cSqlSerie + "," + cSqlTipodoc + "," + DB.SQLString(nContador) + ", 0, 0)");
                nRegistro += 1;
            }

            // Deletes every non-zero row in the whole table, including those of keys that already
            // had a 0/0 row, so afterwards only sistema = 0 and territorio = 0 rows remain.
            bResult = DB.SQLExec("delete from " + DB.SQLDatabaseReal(cDataBaseFactucertDestino, "fc_cont_br") + " where sistema!=0 or territorio!=0");
            Functions._SaveLog(Params._LogFile, string.Format("{0} registros insertados con SISTEMA=0 y TERRITORIO=0.", nRegistro), false, true, eTiposAviso.SinAviso);
        }

        /// <summary>
        /// Realiza copia de seguridad tabla fc_cont_br de FACTUCERT
        /// </summary>
        private void CopiaSeguridad_Fc_Cont_Br()
        {
            // Every exception is caught and logged here, so a backup failure never stops the
            // caller.
            try
            {
                Functions._SaveLog(Params._LogFile, "Realizando copia de seguridad de tabla FACTUCERT!FC_CONT_BR grupo " + _oInfoGrupo._codigoGrupo, false, true, eTiposAviso.SinAviso);

                // Backups go into a CopiaSeg folder under Params._Rutaservidor, which is created
                // when it is missing.
                string cDirBackup = Path.Combine(Functions._AddBS(Params._Rutaservidor), "CopiaSeg");
                if (!Functions._DirectorioExiste(cDirBackup)) Directory.CreateDirectory(cDirBackup);

                // The file name holds the group code and a timestamp down to the second. Two
                // backups of the same group within one second get the same name, and WriteAllText
                // overwrites the earlier file.
                string cFileBackup = Path.Combine(cDirBackup, "fc_cont_br_grupo_" + _oInfoGrupo._codigoGrupo + "_copia_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
                string cDataBaseFactucertDestino = _oInfoGrupo._dicAddons["factucert"]._bd;

                DataTable dtbExecuteQuery = new DataTable();
                DB.SQLExec("select * from " + DB.SQLDatabaseReal(cDataBaseFactucertDestino, "fc_cont_br"), ref dtbExecuteQuery);

                string cResult = "";
                string cMensajeError = "";
                // When the table cannot be turned into text, the error is logged and no file is
                // written.
                if (!Functions._DataTableToString(dtbExecuteQuery, out cResult, out cMensajeError, true))
                {
                    Functions._SaveLog(Params._LogFile, "Falló al hacer la copia de seguridad de FACTUCERT!FC_CONT_BR grupo " + _oInfoGrupo._codigoGrupo + ", Error: " + cMensajeError, true, true, eTiposAviso.SinAviso);
                    return;
                }

                File.WriteAllText(cFileBackup, cResult);
                Functions._SaveLog(Params._LogFile, "Copia de seguridad de la tabla FACTUCERT!FC_CONT_BR grupo " + _oInfoGrupo._codigoGrupo + " realizada correctamente.", false, true, eTiposAviso.SinAviso);
            }
            catch (Exception oEx)
            {
                Functions._SaveLog(Params._LogFile, "Falló al hacer la copia de seguridad de FACTUCERT!FC_CONT_BR grupo " + _oInfoGrupo._codigoGrupo + ", Error: " + oEx.Message, true, true, eTiposAviso.SinAviso);
            }
        }

        /// <summary>
        /// Each call writes a log line as a side effect and then returns a new notification. This
        /// one sets _Icono "error", _Permanente false and _Presentar true, unlike the other three
        /// builders.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionErrorDesactivar()
        {
            Functions._SaveLog(Params._LogFile, "Se ha producido una incidencia y no ha sido posible actualizar la versión de Sage 50", true, true, eTiposAviso.SinAviso);
            return new Notificacion()
            {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "No se ha podido actualizar la versión de Sage 50",
                _Icono = "error",
                _Datos = "",
                _Permanente = false,
                _Visto = false,
                _Usuario = "",
                _Descrip = "Se ha producido una incidencia y no ha sido posible actualizar la versión de Sage 50.\r\n\r\nCierra tu aplicación Sage 50 en todos los ordenadores en los que se esté utilizando y vuelve a lanzar el proceso de actualización desde la opción RenteNix.exe.",
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = true,
                _Reiniciar = ""
            };
        }

        /// <summary>
        /// Logs the common database where the module was disabled; it is called once for each
        /// disabling in RevisarOFFLINEFOX.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionDesactivarOffline()
        {
            Functions._SaveLog(Params._LogFile, "Se ha desactivado el add-on Comunicaciones Offline en " + _cDataBaseComunesDestino, false, true, eTiposAviso.SinAviso);
            return new Notificacion()
            {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "Desactivación add-on Comunicaciones Offline",
                _Icono = "info",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = "Se ha desactivado el add-on Comunicaciones Offline.",
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
        }

        /// <summary>
        /// Called only when both service tables are empty, just before the SERVEIS module row is
        /// updated.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionDesactivarServicios()
        {
            Functions._SaveLog(Params._LogFile, "Se ha desactivado el add-on Servicios (Discontinuado) en " + _cDataBaseComunesDestino, false, true, eTiposAviso.SinAviso);
            return new Notificacion()
            {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "Desactivación add-on Servicios (Discontinuado)",
                _Icono = "info",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = "Se ha desactivado el add-on Servicios (Discontinuado).",
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
        }

        /// <summary>
        /// Called once for every year database visited in ActualizarNuevoSistema, so one cfg_addon
        /// row can queue several of these notifications.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionActualizarValorVERIFACTU()
        {
            Functions._SaveLog(Params._LogFile, "Se ha actualizado el campo nuevo sistema tras la baja=SII " + _cDataBaseComunesDestino, false, true, eTiposAviso.SinAviso);
            return new Notificacion()
            {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "Actualización valor nuevo sistema tras la baja",
                _Icono = "info",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = "Se ha actualizado el valor de nuevo sistema tras la baja.",
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
        }

        /// <summary>
        /// Runs one UPDATE per entry in _dicEjer for the row's empresa and always returns true.
        /// </summary>
        private bool ActualizarNuevoSistema(DataRow row)
        {
            string cEmpresa = string.Empty;
            string cDataBaseFactucertDestino = _oInfoGrupo._dicAddons["factucert"]._bd;

            foreach (KeyValuePair<string, InfoBd> oEjercicioInfo in _oInfoGrupo._dicEjer)
            {
                string cCodigoEjercicio = oEjercicioInfo.Key;
                string cDataBaseContabilidadDestino = oEjercicioInfo.Value._bd;

                // Queued inside the loop, so a group with three years gets three notifications for
                // each cfg_addon row.
                Instalador.Clases.main_s50._AddNotificacion(NotificacionActualizarValorVERIFACTU());

                // Sets nsistema to 5 when that year's MODCONFI has a row for the company with sii
                // = '1', otherwise to 3. The WHERE filters only on empresa, so every CFG_ADDON row
                // of that company is changed, and each year overwrites the previous one. For
                // example, with year A having sii = '1' and year B not, enumerated A then B, the
                // final value is 3.
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(cDataBaseFactucertDestino, "CFG_ADDON") + @" 
                       SET nsistema = CASE 
                                        WHEN EXISTS(SELECT 1 FROM " + DB.SQLDatabaseReal(cDataBaseContabilidadDestino, "MODCONFI") + @" 
                                                   WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) + @" AND sii = '1') 
                                        THEN 5 
                                        ELSE 3 
                                      END
                       WHERE empresa = " + DB.SQLString(row["empresa"].ToString()));
            }

            return true;
        }

        /// <summary>
        /// Builds a single SQL batch: one DELETE of the old module's MENUS rows, then one guarded
        /// INSERT per company/user pair.
        /// </summary>
        private bool ActualizarMenusSageConnect()
        {
            // ELIMINAR TODOS LOS REGISTROS DE SAGE NETWORK
            string cSql = $"DELETE FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MENUS")} WHERE MODULO = 'SAGE NETWORK'; ";

            //OBTENEMOS TODOS LOS USUARIOS DE TODAS LAS EMPRESAS
            List<Tuple<string, string>> lstUsuarios = ObtenerUsuarios();

            //LOS RECORREMOS Y CREAMOS EL MENU DE SAGE CONNECT PARA ELLOS
            foreach (var item in lstUsuarios)
            {
                // The IF NOT EXISTS guard leaves existing rows alone and also skips repeated
                // pairs, because each statement in the batch sees the inserts made before it. The
                // {1} hole inserts the literal 1 as ACCESO.
                cSql += $@"
                          IF NOT EXISTS(SELECT * FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MENUS")} 
                                            WHERE MODULO = 'SAGE CONNECT' 
                                            AND USUARIO = {DB.SQLString(item.Item2)} 
                                            AND EMPRESA =  {DB.SQLString(item.Item1)}) 
                             INSERT INTO {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MENUS")}
                                          (EMPRESA, USUARIO, MODULO, ACCESO) 
                             VALUES({DB.SQLString(item.Item1)}, {DB.SQLString(item.Item2)}, 'SAGE CONNECT', {1}); ";
            }

            // The delete and all the inserts go to the server in one call. With no users the batch
            // holds only the DELETE.
            DB.SQLExec(cSql);
            // Runs after the menu batch, whatever that batch returned.
            InsertarRegistroProgramsSageNetwork();

            return true;
        }

        /// <summary>
        /// Runs one user query per company code and collects (empresa, usuario) pairs in the order
        /// the rows come back.
        /// </summary>
        private List<Tuple<string, string>> ObtenerUsuarios()
        {
            List<string> lstEmpresas = ObtenerEmpresas();
            List<Tuple<string, string>> lstUsuarios = new List<Tuple<string, string>>();

            // ObtenerEmpresas returns null on an empty or failed query, which is turned into an
            // empty list here.
            if (lstEmpresas == null)
            {
                return lstUsuarios;
            }

            foreach (var codigoEmpresa in lstEmpresas)
            {
                string cSql = ObtenerSqlUsuariosPorEmpresa(codigoEmpresa);
                DataTable dtbResult = new DataTable();
                // Companies whose query fails or returns no rows add nothing to the list.
                if (DB.SQLExec(cSql, ref dtbResult) && dtbResult != null && dtbResult.Rows.Count > 0)
                {
                    foreach (DataRow row in dtbResult.Rows)
                    {
                        string cEmpresa = row["empresa"].ToString();
                        string cUsuario = row["usuario"].ToString();

                        lstUsuarios.Add(new Tuple<string, string>(cEmpresa, cUsuario));
                    }
                }
            }

            return lstUsuarios;
        }

        /// <summary>
        /// COLLATE Modern_Spanish_CS_AI lets columns from different databases, including
        /// ZALLAVIASYS, be compared even when their collations differ. The WHERE conditions on
        /// e.codigo and a.MODULO drop rows the left joins left unmatched, so only visible users
        /// with SEL_EMP access to this company come back. nivel is forced to 0 when the user's
        /// group level is 0, and nivelEnGrupo is -1 when the user has no row in the group.
        /// </summary>
        private string ObtenerSqlUsuariosPorEmpresa(string codigoEmpresa)
        {
            //SacamosUsuarios
            string cSql = "SELECT a.empresa, e.nombre, u.codigo as usuario, u.idusuario as idusuario, u.nombre as nombre_usuario," +
                  " u.ult_fecha as conexion, u.terminal, u.entrada as expulsado, u.dashboard," +
                  " (CASE ag.NIVEL WHEN 0 THEN 0 ELSE a.NIVEL END) as nivel, COALESCE(ag.NIVEL,-1) as nivelEnGrupo " +
                  " FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USUARIOS") + " u " +
                  " LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ACCESOS") + " a ON a.usuario = u.codigo COLLATE Modern_Spanish_CS_AI " +
                  " LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EMPRESA") + " e ON a.empresa = e.codigo COLLATE Modern_Spanish_CS_AI " +
                  " LEFT JOIN ZALLAVIASYS..ACCESOGRUP ag ON ag.usuario = u.codigo COLLATE Modern_Spanish_CS_AI " +
                  "AND ag.grupo = " + DB.SQLString(_oInfoGrupo._codigoGrupo) + " COLLATE Modern_Spanish_CS_AI " +
                  " WHERE e.codigo = " + DB.SQLString(codigoEmpresa) + " COLLATE Modern_Spanish_CS_AI " +
                  "AND a.MODULO = 'SEL_EMP' COLLATE Modern_Spanish_CS_AI " +
                  " AND u.visible = " +  DB.SQLTrue() + " ";

             return cSql;
        }

        private List<string> ObtenerEmpresas()
        {
            string cSql = @"
                    SELECT codigo
                    FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EMPRESA") + @"
                    ORDER BY codigo
                    ";

            DataTable TablaResultado = new DataTable();
            DB.SQLExec(cSql, ref TablaResultado);

            if (TablaResultado != null && TablaResultado.Rows.Count > 0)
            {
                // Codes come back in ascending order; a NULL codigo becomes a null string in the
                // list.
                return TablaResultado.AsEnumerable()
                            .Select(row => row.Field<string>("codigo"))
                            .ToList();
            }

            // Callers must handle null, which stands for both "no companies" and "query failed".
            return null;

        }
        /// <summary>
        /// First removes the PROGRAMS rows named after the old module and the old program, then
        /// adds the cNombreMenu entry only when no row has that exact name.
        /// </summary>
        public void InsertarRegistroProgramsSageNetwork()
        {
            string cModulo = "SNETWORK";
            string cNombreMenu = "Automatizar cobros";
            string cNombreVelloMenu = "SAGE NETWORK";
            string cProgram = "Sage Connect";
            DB.SQLExec("delete from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + " WHERE UPPER(NOMBRE)='" + cNombreVelloMenu + "'");
            DB.SQLExec("delete from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + " WHERE UPPER(NOMBRE)='" + cProgram + "'");

            DataTable Tabla = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + " WHERE NOMBRE='" + cNombreMenu + "'", ref Tabla);
            if (Tabla.Rows.Count == 0)
            {
                // Reuses Tabla for the MAX query; it is only reached when the name lookup above
                // returned no rows.
                DB.SQLExec("select max(numero) as max from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS"), ref Tabla);

                // The new number is MAX + 1. For example, a maximum of 57 gives "58", which is
                // used both as the first argument of the menu command and as the numero column.
                string MaxNumero = (Convert.ToInt32(Tabla.Rows[0]["max"]) + 1).ToString().Trim();
                // The doubled single quotes escape the quotes inside the SQL literal, so Comando
                // is stored as
                // FPRINCIPAL.MMENU.CANVIARMENUS(n,'SNETWORK','SNETWORK','SNETWORK.hlp').
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + " (Nombre,Comando,numero,Exe,Solucion,SmallProf) VALUES ('" + cNombreMenu + "','FPRINCIPAL.MMENU.CANVIARMENUS(" + MaxNumero + ",''" + cModulo + "'',''" + cModulo + "'',''" + cModulo + ".hlp'')'," + MaxNumero + ",'',2,1000)");
            }
        }

        /// <summary>
        /// Looks up the group's name in ZALLAVIASYS GRUPOSEMP. A failed or empty lookup leaves an
        /// empty name, which is not treated as the demo group, and the method returns true.
        /// </summary>
        private bool GrupoDemoIdentificar()
        {
            string cGrupoDemo = string.Empty;
            DataTable dttGrupo = new DataTable();
            if (DB.SQLExec($@"SELECT NOMBRE 
                      FROM {DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP")} 
                      WHERE CODIGO = {DB.SQLString(_oInfoGrupo._codigoGrupo)}", ref dttGrupo)
                    && dttGrupo != null
                    && dttGrupo.Rows.Count > 0)
            {
                cGrupoDemo = Convert.ToString(dttGrupo.Rows[0]["NOMBRE"]).Trim();
            }

            // The name is trimmed and compared ordinally, ignoring case, so "grupo demo " also
            // matches.
            if (string.Compare(cGrupoDemo, "GRUPO DEMO", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Writes GRUPO_DEMO as ".T." with type "L" into the common database; the result is
                // reported and returned.
                bool bResult = DB._SaveDbVariable("GRUPO_DEMO", ".T.", "L", _cDataBaseComunesDestino);
                if (bResult)
                {
                    NotificarProgreso($"   Se ha identificado el grupo '{cGrupoDemo}' como GRUPO DEMO y se ha actualizado la variable GRUPO_DEMO en {_cDataBaseComunesDestino}.");
                }
                else
                {
                    NotificarProgreso($"(ERROR)    No se ha podido actualizar la variable GRUPO_DEMO en {_cDataBaseComunesDestino}.");
                }
                return bResult;
            }
            return true;
        }

        private bool EmpresasUnificarGuidId()
        {
            // A null group, a null year dictionary or fewer than two years means there is no
            // second year database to copy into, so the step returns at once.
            if (_oInfoGrupo == null || _oInfoGrupo._dicEjer == null || _oInfoGrupo._dicEjer.Count < 2)
            {
                // Solo es necesario actualizar si existen 2 o más ejercicios.
                return true;
            }

            Object oValor = null;
            // Continues only when the WN_DTS_TIPO variable exists in the common database. When it
            // does not, this message is sent, and Execute then still reports the step as executed,
            // because the method returns normally.
            if (!DB._GetDbVariableExist("WN_DTS_TIPO", ref oValor, _cDataBaseComunesDestino))
            {
                NotificarProgreso($"   El subproceso 'Proceso actualizacion de unificar GUID_ID de las empresas' no es necesaria su ejecución.");
                return true;
            }

            // #DESTINO# and #ORIGEN# are replaced by the full empresa table names. A company gets
            // the reference GUID only when both codigo and CIF match.
            string cQuery = @"
                                  UPDATE #DESTINO#
                                        set guid_id = emp_ori.guid_id
                                  from #DESTINO# emp_dest
                                  INNER JOIN #ORIGEN# emp_ori
                                    on emp_dest.codigo = emp_ori.codigo and emp_dest.CIF = emp_ori.cif";

            // The first entry in the dictionary's enumeration order is the reference year whose
            // empresa GUIDs are copied to all the others.
            KeyValuePair<string, InfoBd> oItem = _oInfoGrupo._dicEjer.First();
            string cDataBaseReferenciaAddonDestino = oItem.Value._bd;
            string cDataBaseReferenciaOriDbNameCode = DB.SQLDatabaseReal(cDataBaseReferenciaAddonDestino, "empresa");
            string cDataBaseReferenciaDestinoDbNameCode = String.Empty;
            string cSql = String.Empty;
            foreach (KeyValuePair<string, InfoBd> oEjerInfo in _oInfoGrupo._dicEjer)
            {
                string cDataBaseEjercicioDestino = oEjerInfo.Value._bd.Trim();
                // Skips the reference database itself. For example, with years in databases A
                // (first), B and C, the empresa tables of B and C receive A's guid_id values.
                if (cDataBaseReferenciaAddonDestino != cDataBaseEjercicioDestino)
                {
                    cDataBaseReferenciaDestinoDbNameCode = DB.SQLDatabaseReal(cDataBaseEjercicioDestino, "empresa");
                    cSql = cQuery.Replace("#ORIGEN#", cDataBaseReferenciaOriDbNameCode).Replace("#DESTINO#", cDataBaseReferenciaDestinoDbNameCode);
                    // Each target database gets its own UPDATE, with an error text naming the
                    // table being updated.
                    _EjecutarConsulta(cSql, $"Error al actualizar el GUID_ID de las empresas en {cDataBaseReferenciaDestinoDbNameCode}");
                }
            }

            return true;
        }
    }
}
