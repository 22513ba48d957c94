/*
 * Runs the update steps tied to version number 20271 against the databases of one company group.
 * _Execute stores the group and the requested action, then builds a table that maps step names to
 * method names: one table for the comunes database, one for the gestion database. It hands that
 * table to Execute. Execute asks the base class whether each step is due and calls the named
 * private method by reflection. Each step builds SQL text with DB.SQLDatabaseReal to qualify table
 * names and runs it through DB.SQLExec or _EjecutarConsulta. Several steps first check the
 * installed version or existing rows and return early; results go to NotificarProgreso or the log
 * file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Instalador.Clases;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// A post-process step that the installer does not run on every pass. Its version number is set
    /// to 20271 in the constructor and passed on to _EjecutarMetodo for each step.
    /// </summary>
    public class Versionv2027dot1 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Name of the current fiscal year's database. It reads _oInfoGrupo, so it is valid only
        /// after _Execute has stored the group.
        /// </summary>
        private string _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        /// <summary>
        /// Name of the group's comunes database. Like the property above, it depends on _oInfoGrupo
        /// being set by _Execute first.
        /// </summary>
        private string _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        /// <summary>
        /// Holds the group passed to the most recent _Execute call. All the step methods read it,
        /// so they must run inside that call.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        public override string _Descripcion
        {
            get { return "Procesos actualización versión 2027.1"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Builds a new list on every read, with Gestion, Comunes and Addon in that order.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var lsAcciones = new List<AccionProcesoAdicional>();
                lsAcciones.Add(AccionProcesoAdicional.Gestion);
                lsAcciones.Add(AccionProcesoAdicional.Comunes);
                lsAcciones.Add(AccionProcesoAdicional.Addon);
                return lsAcciones;
            }
        }

        public Versionv2027dot1()
        {
            _nVersion = 20271;
        }

        /// <summary>
        /// Routes only Comunes and Gestion to their step tables. Any other action, Addon included,
        /// leaves res false and runs nothing.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool res = false;
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    res = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    res = ExecuteProcesosGestion();
                    break;
            }
            return res;
        }

        private bool ExecuteProcesosComunes()
        {
            bool lbRes = true;

            // Keys are the step text shown in progress messages and values are private method
            // names. Add throws on a repeated key, so every step name must be distinct.
            var dicProcesos = new Dictionary<string, string>();
            dicProcesos.Add("de actualización Babel", "ActualizarBabel");
            // The cloud backup review is registered only when Functions._IsDTSZallavia() is false.
            if(!Functions._IsDTSZallavia())
                dicProcesos.Add("de revisión de copias de seguridad en cloud", "RevisarBackupCloud");
            dicProcesos.Add(" de actualización de campo FEC_ALTA en CFG_ADDON en los registros en que ACTIVAR=False y ACTIVARFUT=True del add-on Facturación certificada.", "RevisarFactucertCfgAddon");
            
            // Failures appear in progress messages, and this method returns the result of
            // Execute.
            lbRes = Execute(dicProcesos);
            return lbRes;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lbRes = true;
            // Same shape as the comunes table. Every step here works on the current fiscal year's
            // database, except ActualizarTiposImpositivos, which also reads TIPOSIMP from comunes.
            var dicProcesos = new Dictionary<string, string>();

            dicProcesos.Add("de los tipos impositivos", "ActualizarTiposImpositivos");
            dicProcesos.Add("de revisión de conirpf de congasing 13", "RevisarConIRPF13");
            dicProcesos.Add("de accesos formulario SII", "RevisarAccesosSII");
            dicProcesos.Add("de revisión códigos postales", "RevisarCodigosPostales");
            dicProcesos.Add("de revisión campo RECORDFC en Modconfi", "RevisarGestionModConfi");
            dicProcesos.Add("de revisión tabla PROGRAMS para Sage Network", "RevisarProgramsSageNetwork");

            lbRes = Execute(dicProcesos);
            return lbRes;
        }

        private bool ExecuteProcesosAddon()
        {
            bool lbRes = true;
            return lbRes;
        }

        /// <summary>
        /// Tries each entry in turn and keeps going after a failure. One exception marks the whole
        /// result false but does not stop the remaining steps.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            var lbRes = true;
            var type = this.GetType();
            foreach (var item in toDictProcesos)
            {
                try
                {
                    // The base class decides from the method name, version and group whether the
                    // step still has to run. When it says no, only the "not necessary" message is
                    // sent.
                    if (_EjecutarMetodo(new ProcesoParams(this, item.Value, _nVersion, _oInfoGrupo)))
                    {
                        // The lookup uses NonPublic | Instance, which matches the private steps
                        // and also ActualizarBabel, since protected internal is not public. The
                        // step's own bool result is discarded by Invoke here, so only an exception
                        // turns into an error message.
                        var method = type.GetMethod(item.Value, BindingFlags.NonPublic | BindingFlags.Instance);
                        method?.Invoke(this, null);
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + item.Key + "' no es necesario ejecutarlo.");
                }
                catch (Exception ex)
                {
                    lbRes = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }
            }
            return lbRes;
        }

        /// <summary>
        /// Actualizar campo TIPO_IMP en TIPO_IVA
        /// </summary>
        /// <returns></returns>
        private bool ActualizarTiposImpositivos()
        {
            // tcBD names the same database as _cDataBaseGestionDestino. tcBDComunes supplies the
            // TIPOSIMP catalogue used as the source of codes.
            string tcBDComunes = _cDataBaseComunesDestino;
            string tcBD = _oInfoGrupo._EjercicioActual._bd;
            bool tbRevisar = false;

            DataTable loDataTable = new DataTable();
            // The first query only checks whether any TIPO_IVA row still has tipo_imp 0. With
            // none, the update is skipped and the method returns the query's success flag.
            string tcSql = "SELECT tipo_imp " + Environment.NewLine +
                " FROM " + DB.SQLDatabaseReal(tcBD, "TIPO_IVA") + Environment.NewLine +
                " WHERE tipo_imp = 0";
            bool lbRes = DB.SQLExec(tcSql, ref loDataTable);
            if (lbRes && loDataTable != null && loDataTable.Rows.Count > 0)
                tbRevisar = true;
            Functions._DisposeDatatable(loDataTable);

            if (tbRevisar)
            {
                // Copies the catalogue code into each IVA row that is still at 0 and matches on
                // tipo, percentage, cero and exento/nosujeto. For example, a row with iva 21 and a
                // matching TIPOSIMP row with codigo 5 gets tipo_imp 5. Rows with no match stay at
                // 0, and rows already set are not touched.
                tcSql = "UPDATE " + DB.SQLDatabaseReal(tcBD, "TIPO_IVA") + " set tipo_imp = tipos.codigo " + Environment.NewLine +
                    " FROM " + DB.SQLDatabaseReal(tcBD, "TIPO_IVA") + " iva " + Environment.NewLine +
                    " INNER JOIN " + DB.SQLDatabaseReal(tcBDComunes, "TIPOSIMP") + " tipos on tipos.tipo = iva.tipo and tipos.porc_imp = iva.iva and tipos.cero = iva.cero and tipos.nosujeto = iva.exento WHERE iva.tipo_imp = 0";
                lbRes = UpdateRows(tcSql);
            }
            return lbRes;
        }

        private bool RevisarConIRPF13()
        {
            // Takes part 0 of the installed version string from Functions._GetVersionPart. Any
            // value above 2026 skips the whole step and returns true.
            var version = Functions._GetVersionPart(Params._versionInstalacion, 0);

            if (version <= 2026)
            {
                int anoEjercicio;
                try
                {
                    // The year comes from the first four characters of the database name. A name
                    // such as "2026ABC" gives 2026. A shorter name or non-digits throw here and
                    // land in the catch.
                    anoEjercicio = Convert.ToInt32(_oInfoGrupo._EjercicioActual._bd.Substring(0, 4));
                }
                catch
                {
                    NotificarProgreso("No se pudo determinar el ejercicio actual para el proceso RevisarConIRPF13"); //No se pudo determinar el año del ejercicio para el proceso
                    // An unreadable year is reported but still returns true, so Execute shows the
                    // step as completed.
                    return true;
                }

                if (anoEjercicio < 2026)
                {
                    NotificarProgreso("Proceso RevisarConIRPF13 omitido: solo se aplica en ejercicios 2026 o superiores"); //Proceso omitido: ejercicio anterior a 2026
                    return true;
                }

                DataTable dtDatos = new DataTable();

                // Each concept is inserted only when the select finds no row with that code and
                // congasing '13'. On a second run both selects return rows and nothing is
                // inserted.
                DB.SQLExec(@"select conirpf from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + @" 
                              where conirpf = 'G47' and congasing = '13'", ref dtDatos, 0, false);
                if (dtDatos != null && dtDatos.Rows.Count == 0)
                    DB.SQLExec(@"insert into " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + @" 
                              (conirpf, congasing, nombre, regbase50) 
                              values ('G47', '13', 'Regularización RETA (a ingresar)', 1)");

                dtDatos = new DataTable();
                DB.SQLExec(@"select conirpf from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + @" 
                              where conirpf = 'G48' and congasing = '13'", ref dtDatos, 0, false);
                if (dtDatos != null && dtDatos.Rows.Count == 0)
                    DB.SQLExec(@"insert into " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + @" 
                              (conirpf, congasing, nombre, regbase50) 
                              values ('G48', '13', 'Regularización RETA (a devolver)', 1)");
            }
            return true;
        }


        #region RevisarFactucertCfgAddon
        private void RevisarFactucertCfgAddon()
        {
            // Every outcome of this step is written to the log file. The method is void and
            // returns without throwing on each check that fails, so Execute always reports it as
            // run.
            Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon - Inicio proceso de revisión de tabla FACTUCERT!CFG_ADDON.");

            Version version;
            // Skips when the installed version parses as 2026.3.30 or later. Any earlier version
            // runs the revision, including a string Version.TryParse rejects.
            if (Version.TryParse(Params._versionInstalacion, out version) && version >= new Version(2026, 3, 30))
            {
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon -No se ejecuta proceso, la versión a actualizar es superior o igual a la 2026.3.30");
                return;
            }
            
            DataTable dtModulo = new DataTable();
            // Runs only when the FACTUCERT module is both visible and active in the comunes
            // MODULOS table. A failed query and an empty result are logged separately.
            bool lbRes = DB.SQLExec(@"select nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                              where nombre = 'FACTUCERT' and visible = 1 and activo = 1 ", ref dtModulo);
            if (dtModulo == null || !lbRes)
            {
                Functions._DisposeDatatable(dtModulo);
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon - Se ha producido un error al consultar la tabla MODULOS " + DB.Error_Message, true);
                return;
            }
            if (dtModulo.Rows.Count == 0)
            {
                Functions._DisposeDatatable(dtModulo);
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon - El addon de FACTUCERT no está instalado y activo.");
                return;
            }

            InfoBd infoAddon = null;
            // The add-on must also be present under the lowercase key "factucert" in the group's
            // add-on dictionary, which supplies the database name used below.
            if (!_oInfoGrupo._dicAddons.TryGetValue("factucert", out infoAddon))
            {
                Functions._DisposeDatatable(dtModulo);
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon - No se ha hallado el addon de FACTUCERT en la propiedad _oInfoGrupo._dicAddons");
                return;
            }

            string tcBdAddon = _oInfoGrupo._dicAddons["factucert"]._bd.Trim();
            string tcTablaCfgAddon = DB.SQLDatabaseReal(tcBdAddon, "cfg_addon").Trim();

            DataTable dtEmpresas = new DataTable();

            // Selects rows with activar 0 and activarfut 1 whose fec_alta is on or after 1 January
            // 2027 and before 1 October 2028. The upper bound is exclusive.
            DateTime ldDEsde = new DateTime(2027, 1, 1);
            DateTime ldHasta = new DateTime(2028, 10, 1);            
            lbRes = DB.SQLExec("Select empresa, activar, activarfut, fec_alta From " + tcTablaCfgAddon + " where activar=0 and activarfut=1 and fec_alta>=" + DB.SQLString(ldDEsde) + " and fec_alta<" + DB.SQLString(ldHasta), ref dtEmpresas);
            Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon CFG_ADDON - Consulta para obtener en base de datos " + tcBdAddon + " empresas activarfut, devolvió " +
                (lbRes ? "True" : "false"));
            if (lbRes)
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon CFG_ADDON - Consulta para obtener en base de datos " + tcBdAddon + " empresas activarfut, devolvió " +
                    dtEmpresas.Rows.Count.ToString() + " registros");
            else
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon CFG_ADDON - Consulta para obtener en base de datos " + tcBdAddon + ", error: " + DB.Error_Message);

            string tcCodigoEmpresa = string.Empty;
            // The new date equals the excluded upper bound, so rows moved here fall outside the
            // select on the next run. For example, 1 July 2027 becomes 1 October 2028 and is not
            // picked again.
            DateTime ldNuevaFecha = new DateTime(2028, 10, 01);
            foreach (DataRow dr in dtEmpresas.Rows)
            {
                tcCodigoEmpresa = Convert.ToString(dr["empresa"]);
                // The update filters only by empresa, activar and activarfut, not by date. Every
                // matching row of that company gets the new fec_alta, not just the rows the select
                // returned.
                lbRes = DB.SQLExec("update " + tcTablaCfgAddon + " set fec_alta=" + DB.SQLString(ldNuevaFecha) + " where empresa=" + DB.SQLString(tcCodigoEmpresa) + " and activar=0 and activarfut=1");
                Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon CFG_ADDON - Update FACTUCERT!CFG_ADDON para la empresa '" + tcCodigoEmpresa + "' devolvió " +
                    (lbRes ? "True" : "false"));
            }
            
            Functions._DisposeDatatable(dtEmpresas);
            Functions._DisposeDatatable(dtModulo);
            Functions._SaveLog(Params._LogFile, "RevisarFactucertCfgAddon - Fin proceso de revisión de tabla FACTUCERT!CFG_ADDON.");
        }
        #endregion RevisarFactucertCfgAddon

        #region RevisarGestionModConfi
        private void RevisarGestionModConfi()
        {
            Functions._SaveLog(Params._LogFile, "RevisarGestionModConfi MODCONFI - Inicio bd " + _cDataBaseGestionDestino);

            Version version;
            // Same check on 2026.3.30 as in RevisarFactucertCfgAddon; every earlier version
            // clears the field.
            if (Version.TryParse(Params._versionInstalacion, out version) && version >= new Version(2026, 3, 30))
            {
                Functions._SaveLog(Params._LogFile, "No se ejecuta proceso, la versión a actualizar es superior o igual a la 2026.3.30");
                return;
            }

            // The update below has no WHERE clause, so recordfc becomes null in every row of the
            // gestion modconfi table. Only the success flag is logged.
            string tcTablaGestion = DB.SQLDatabaseReal(_cDataBaseGestionDestino.Trim(), "modconfi");
            Functions._SaveLog(Params._LogFile, "ActualizarCamposCfgAddonRetrasoVerifactu MODCONFI, base de datos: " + _cDataBaseGestionDestino.Trim());
            bool lbRes = DB.SQLExec("update " + tcTablaGestion + " set recordfc=null ");                
            Functions._SaveLog(Params._LogFile, "RevisarGestionModConfi MODCONFI - Update GESTION!MODCONFI devolvió " +
                (lbRes ? "True" : "false"));

            Functions._SaveLog(Params._LogFile, "RevisarGestionModConfi MODCONFI - Fin bd " + _cDataBaseGestionDestino);
        }
        #endregion RevisarGestionModConfi

        #region RevisionEjercicios

        /// <summary>
        /// Fills the caller's table with a new DataTable of conexion values from the gestion
        /// ejercici table, newest first by descending sort. tcGrupo does not take part in the
        /// query, and the query's success flag is not returned.
        /// </summary>
        private void ObtenerTodosLosEjercicios(string tcGrupo, ref DataTable dtEjercicios)
        {
            string tcSql = "Select conexion From [" + _cDataBaseGestionDestino + "].dbo.ejercici order by conexion desc";

            dtEjercicios = new DataTable();
            DB.SQLExec(tcSql, ref dtEjercicios, 0, false);
        }
        #endregion RevisionEjercicios

        #region Functions

        /// <summary>
        /// Runs a statement through the overload that reports the affected row count. That count is
        /// dropped, so callers only learn whether the statement succeeded.
        /// </summary>
        private bool UpdateRows(string tcSql)
        {
            var pnAffected = 0;
            return DB.SQLExec(tcSql, out pnAffected);
        }

        private bool RevisarAccesosSII()
        {
            // Both batches below use the same three-step T-SQL pattern, once on MODULOS.NOMBRE and
            // once on ACCESOS.MODULO, and compare in upper case.
            string tcBdEmpresa = _oInfoGrupo._EjercicioActual._bd;

            var lcConsulta = new StringBuilder();
            // If no SII_NET row exists, every SII row is renamed to SII_NET. Any SII row that is
            // still there afterwards is deleted. With both SII and SII_NET present, SII is
            // removed. With only SII, it is renamed and the delete finds nothing.
            lcConsulta.Append("IF NOT EXISTS (SELECT 1 FROM " + DB.SQLDatabaseReal(tcBdEmpresa, "MODULOS"));
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                                             WHERE UPPER(NOMBRE) = 'SII_NET')");
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                              BEGIN");
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                                  UPDATE " + DB.SQLDatabaseReal(tcBdEmpresa, "MODULOS") + " SET NOMBRE = 'SII_NET'");
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                                  WHERE UPPER(NOMBRE) = 'SII'");
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                              END");
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                              DELETE FROM " + DB.SQLDatabaseReal(tcBdEmpresa, "MODULOS"));
            lcConsulta.Append(Environment.NewLine);
            lcConsulta.Append("                              WHERE UPPER(NOMBRE) = 'SII' ");

            // Failures are handled inside _EjecutarConsulta with the given message. This method
            // returns true whatever happens to either batch.
            _EjecutarConsulta(lcConsulta.ToString(), "Error al modificar accesos formulario SII, tabla " + "MODULOS");

            var lcConsulta2 = new StringBuilder();
            lcConsulta2.Append("IF NOT EXISTS (SELECT 1 FROM " + DB.SQLDatabaseReal(tcBdEmpresa, "ACCESOS"));
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                                      WHERE UPPER(MODULO) = 'SII_NET')");
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                       BEGIN");
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                           UPDATE " + DB.SQLDatabaseReal(tcBdEmpresa, "ACCESOS") + " SET MODULO = 'SII_NET'");
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                           WHERE UPPER(MODULO) = 'SII'");
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                       END");
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                       DELETE FROM " + DB.SQLDatabaseReal(tcBdEmpresa, "ACCESOS"));
            lcConsulta2.Append(Environment.NewLine);
            lcConsulta2.Append("                       WHERE UPPER(MODULO) = 'SII' ");

            _EjecutarConsulta(lcConsulta2.ToString(), "Error al modificar accesos formulario SII, tabla " + "ACCESOS");

            return true;
        }

        #region Babel

        /// <summary>
        /// Se elimina el acceso a Babel
        /// </summary>
        protected internal bool ActualizarBabel()
        {
            // Removes the wl_showbabel variable and the Babel viewer entry from the comunes
            // database. The results of both deletes are ignored, and the step always returns true.
            DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VARIABLE") + " WHERE VARIABLE = 'wl_showbabel' ");
            DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VISORES") + " WHERE ID = 'Babel' ");
            return true;
        }
        #endregion Babel

        #region Sage Network
        private void RevisarProgramsSageNetwork()
        {
            // LIKE with UPPER matches SNETWORK.HLP in any letter case anywhere in COMANDO, so
            // every such program entry is deleted.
            var lcConsulta = @"DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + @"
                              WHERE UPPER(COMANDO) LIKE '%SNETWORK.HLP%'";
            _EjecutarConsulta(lcConsulta, "Error al eliminar registros de Sage Network en la tabla PROGRAMS");
        }
        #endregion

        #region RevisarBackupCloud
        private bool RevisarBackupCloud()
        {
            // Unlike RevisarConIRPF13, this reads part 1 of the version string and compares it
            // with 20271. A value at or above that returns true without touching the backup
            // configuration.
            var version = Functions._GetVersionPart(Params._versionInstalacion, 1);
            if (version >= 20271)
            {
                return true;
            }

            DataTable dtBckCfg = new DataTable();
            string tcCodigoGrupo = _oInfoGrupo._codigoGrupo;
            // The group configuration is read from GRUPOSEMP in ZALLAVIASYS, not from the comunes
            // database. A failed query returns false. No row, or a blank value, returns true with
            // nothing to change.
            bool lbRes = DB.SQLExec("SELECT bck_cfg FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codigo = " + DB.SQLString(tcCodigoGrupo), ref dtBckCfg);

            if (!lbRes || dtBckCfg == null)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar la configuración de copias de seguridad del grupo " + tcCodigoGrupo + ". " + DB.Error_Message, true);
                Functions._DisposeDatatable(dtBckCfg);
                return false;
            }

            // Only the first row is read. Its value is trimmed before the blank check, so spaces
            // alone count as no configuration.
            string tcBckConfig = dtBckCfg.Rows.Count > 0 ? Convert.ToString(dtBckCfg.Rows[0]["bck_cfg"]).Trim() : string.Empty;
            Functions._DisposeDatatable(dtBckCfg);
            if (string.IsNullOrWhiteSpace(tcBckConfig))
            {
                return true;
            }

            try
            {
                // The text is deserialized only to read _Cloud. When it is 2, the stored XML text
                // itself is edited rather than rebuilt, so the rest of bck_cfg is written back
                // exactly as it was.
                Version7790.BackupConfig poBckConfig = DeserializeBackupConfig(tcBckConfig);

                if (poBckConfig != null && poBckConfig._Cloud == 2)
                {
                    // The literal replace changes only elements written exactly as
                    // <_Cloud>2</_Cloud>. The UPDATE then writes the result back to the same group
                    // row.
                    tcBckConfig = tcBckConfig.Replace("<_Cloud>2</_Cloud>", "<_Cloud>1</_Cloud>");
                    lbRes = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " SET bck_cfg = " + DB.SQLString(tcBckConfig) + " WHERE codigo = " + DB.SQLString(tcCodigoGrupo));
                    if (!lbRes)
                    {
                        Functions._SaveLog(Params._LogFile, "No se ha podido actualizar la configuración de copias de seguridad del grupo " + tcCodigoGrupo + ". " + DB.Error_Message, true);
                        return false;
                    }
                    // The notification is added only after the configuration update succeeds. If
                    // adding it fails, that is logged, and its false result becomes the method's
                    // return value.
                    lbRes = main_s50._AddNotificacion(NotificacionBackupCloud(), _cDataBaseComunesDestino);
                    if (!lbRes)
                        Functions._SaveLog(Params._LogFile, "No se ha podido crear la notificación de copia de seguridad en cloud para el grupo " + tcCodigoGrupo + ". " + DB.Error_Message, true);
                }
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
                Functions._SaveLog(Params._LogFile, "No se ha podido deserializar la configuración de copias de seguridad del grupo " + tcCodigoGrupo + ". " + error.Message, true);
                return false;
            }
            return lbRes;
        }

        private Version7790.BackupConfig DeserializeBackupConfig(string tcBackupConfig)
        {
            var loSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Version7790.BackupConfig));
            // Prohibiting DTD processing makes any DOCTYPE in the stored text throw instead of
            // being parsed. A null resolver means no external resources are loaded while reading.
            var loSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (TextReader stringReader = new StringReader(tcBackupConfig))
            using (XmlReader xmlReader = XmlReader.Create(stringReader, loSettings))
                return (Version7790.BackupConfig)loSerializer.Deserialize(xmlReader);
        }

        /// <summary>
        /// Logs that the group uses local and cloud backup, then builds a permanent, unread
        /// notification with no user set. Its text tells the user where to enter the cloud
        /// credentials.
        /// </summary>
        private Notificacion NotificacionBackupCloud()
        {
            string tcDescrip = string.Empty;
            string tcCodigoGrupo = _oInfoGrupo._codigoGrupo;
            Functions._SaveLog(Params._LogFile, "El grupo " + tcCodigoGrupo + " tiene configurada la copia de seguridad Local + Cloud.");
            tcDescrip = "Se ha actualizado el componente de copias de seguridad para copias en la nube." + Environment.NewLine +
            "Debes introducir las credenciales de tu cuenta de OneDrive para Microsoft 365 y una ruta por defecto desde: " + Environment.NewLine + Environment.NewLine +
                        "Archivos -> Grupos de empresas -> Copias de seguridad " + Environment.NewLine + Environment.NewLine +
                        "Si no realizas estos cambios no se guardarán las copias de seguridad en la nube. ";

            return new Notificacion()
            {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "Copia de seguridad configurada en cloud",
                _Icono = "info",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = tcDescrip,
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
        }

        #endregion RevisarBackupCloud

        #region Códigos postales

        /// <summary>
        /// Cambio nombre guipuzkoa en tabla de códigos postales
        /// </summary>
        /// <returns></returns>
        private bool RevisarCodigosPostales()
        {
            // Uses the same part-1 version check as RevisarBackupCloud but with 20272. Only
            // installations below that value get the rename.
            var version = Functions._GetVersionPart(Params._versionInstalacion, 1);
            if (version >= 20272)
            {
                return true;
            }

            // Rewrites the old spelling GUIPUZKOA to GIPUZKOA in the fiscal year's CODPOS table.
            // On a second run no row matches. Errors go through _EjecutarConsulta, and the method
            // still returns true.
            var lcConsulta = @"UPDATE " + DB.SQLDatabaseReal(_oInfoGrupo._EjercicioActual._bd, "CODPOS") + @"
                              SET provincia   = 'GIPUZKOA'  
                              WHERE provincia = 'GUIPUZKOA'";
            _EjecutarConsulta(lcConsulta, "Error al modificar códigos postales");
            return true;
        }
        #endregion
        #endregion
    }
}
