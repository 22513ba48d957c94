/*
 * Runs a post-install conversion of the exercise ("Gestion") and shared ("Comunes") databases,
 * chosen by the action passed to _Execute. _Execute stores the group info and action in fields,
 * then calls a fixed sequence of private steps; most steps build one batch of SQL text and send it
 * through DB.SQLExec, reporting failures with NotificarError without stopping the sequence. The
 * database-name properties read from the stored group info, and RevisionSmallprof and
 * RevisarFechasIva branch on the stored action, so both fields must be set before any step runs.
 * Some steps also delete or copy files under the server path and queue matching file commands for
 * terminals as rows in the ACTUA table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Instalador.ClasesInstalar;

namespace Instalador.Clases
{
    public class ProcesoDTSSistema : ProcesoDTSPostBase
    {
        /// <summary>
        /// Set only by _Execute; the two database-name properties below dereference it, so calling
        /// any step before _Execute fails on a null reference.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Database of the current exercise, used by the Gestion steps.
        /// </summary>
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        /// <summary>
        /// Shared database, target of every Comunes step and of the ACTUA rows.
        /// </summary>
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        /// <summary>
        /// Used only to insert the default users when the system user is missing.
        /// </summary>
        private InstalarBase _oInstalarBase = new InstalarBase();
        public ProcesoDTSSistema() { }

        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }
        /// <summary>
        /// Declares both actions, Gestion and Comunes, each of which _Execute handles in its own
        /// branch.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> loLista = new List<AccionProcesoAdicional>();
                loLista.Add(AccionProcesoAdicional.Gestion);
                loLista.Add(AccionProcesoAdicional.Comunes);
                return loLista;
            }
        }
        public override string _Descripcion { get { return "Conversión sistema"; } }
        /// <summary>
        /// Every step is written to be rerun: deletes and updates filter on the old values, and
        /// inserts check for existing rows first.
        /// </summary>
        public override bool _EjecutarSiempre { get { return true; } }

        /// <summary>
        /// Always returns true; individual step failures surface only through NotificarError. The
        /// Gestion branch returns early, so a single call never runs both branches. Order matters
        /// in the Comunes branch: ConversionFicheros writes its ACTUA rows first, and the DB
        /// variables are saved after the table conversions and before the library cleanup.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            bool llResult = true;
            _oInfoGrupo = toInfoGrupo;
            // Must be assigned before RevisionSmallprof and RevisarFechasIva, which pick their
            // tables from this value.
            _oAction = toAction;

            if (toAction == AccionProcesoAdicional.Gestion)
            {
                ConversionTablaFlags();

                ConversionTablaPrograms();

                RevisarOpcflagsGestion();

                RevisionSmallprof();

                RevisarFechasIva();
                return llResult;
            }

            if (toAction == AccionProcesoAdicional.Comunes)
            {
                ConversionFicheros();

                ConversionTablaPerfiles();

                ConversionTablaRegCons();

                ConversionTablaModulos();

                RevisarAddons();

                RevisarUsuarios();
                
                RevisarUsuarioDesktop();

                RevisarOpcflags();

                RevisionSmallprof();

                RevisarFechasIva();

                RevisarCampoGuid();

                // These three calls store fixed logical ("L") DB variables in the shared database
                // on every run, overwriting any earlier value.
                DB._SaveDbVariable("ASIS_EMPRESA", false, "L", _cDataBaseComunes);

                DB._SaveDbVariable("NEW_CALCULOPM", true, "L", _cDataBaseComunes);

                DB._SaveDbVariable("AVISO_ULTCOST", true, "L", _cDataBaseComunes);

                RevisarBindevents();

                EliminarFicherosLibrerias();

                ConversionCodcom();

            }

            return llResult;
        }

        /// <summary>
        /// Copies three executables into a MigrarS50 folder on the server and records, in ACTUA,
        /// the command text that repeats the move on each terminal. Skipped entirely unless the
        /// shared database is the main one according to _EsComunesPripal.
        /// </summary>
        private bool ConversionFicheros()
        {
            
            if (!_EsComunesPripal(_cDataBaseComunes))
            {
                return true;
            }
            // A first ACTUA row of type 1 with empty command and comment is written before the
            // type 6 row holding the commands; each call gets its own code from
            // ObtenerCodigoActua.
            InsertarActua("", "", 1);
            //Copiar/moveros zallavia, multiempres y Dashterm//ZallaviaDashboard para que funcione el sage50
            //Copiar/mover trasp_ew_asientos para que no salga mensaje con exportación contables en portátil
            //Copiamos el fichero
            Functions._CreateFolderTemp(Path.Combine(Params._Rutaservidor, "MigrarS50"));

            // The server copies use the "terminal" subfolder of the server path as both source and
            // destination root.
            Functions._CopyFile(Path.Combine(Params._Rutaservidor, "terminal", "zallavia.exe"), Path.Combine(Params._Rutaservidor, "terminal", "MigrarS50", "zallavia.exe"), true, true);
            Functions._CopyFile(Path.Combine(Params._Rutaservidor, "terminal", "multiempresa.exe"), Path.Combine(Params._Rutaservidor, "terminal", "MigrarS50", "multiempresa.exe"), true, true);
            Functions._CopyFile(Path.Combine(Params._Rutaservidor, "terminal", "trasp_ew_asientos.exe"), Path.Combine(Params._Rutaservidor, "terminal", "MigrarS50", "trasp_ew_asientos.exe"), true, true);
                      
            // Despite its name, lcSQL holds command lines, not SQL: lines starting with "*" are
            // comments and the rest call FuncionsCarpeta / FuncionsFitxer with CREAR, MOVER,
            // COPIAR or BORRAR on paths built from THISFORM.terminal and THISFORM.servidor.
            string lcSQL = "";
            lcSQL += "*Crear carpeta 'MigrarS50'" + Environment.NewLine;
            lcSQL += "FuncionsCarpeta(ADDBS(THISFORM.terminal) + \"MigrarS50\", \"CREAR\")" + Environment.NewLine;
            lcSQL += "* Mover fichero 'zallavia.exe' dentro de la carpeta 'MigrarS50'" + Environment.NewLine;
            lcSQL += "FuncionsFitxer(THISFORM.terminal + \"zallavia.exe\", \"MOVER\", ADDBS(THISFORM.terminal) + ADDBS(\"MigrarS50\") + \"zallavia.exe\")" + Environment.NewLine;
            lcSQL += "* Mover fichero 'multiempresa.exe' dentro de la carpeta 'MigrarS50'" + Environment.NewLine;
            lcSQL += "FuncionsFitxer(THISFORM.terminal + \"multiempresa.exe\", \"MOVER\", ADDBS(THISFORM.terminal) + ADDBS(\"MigrarS50\") + \"multiempresa.exe\")" + Environment.NewLine;
            lcSQL += "* Renombrar fichero ZallaviaDashboard.exe" + Environment.NewLine;
            // The dashboard executables are renamed to a "._exe" extension rather than deleted.
            lcSQL += "FuncionsFitxer(THISFORM.terminal + 'Dashterm\\ZallaviaDashboard.exe', \"MOVER\", THISFORM.terminal + 'Dashterm\\ZallaviaDashboard._exe')" + Environment.NewLine;
            lcSQL += " * Mover fichero trasp_ew_asientos.exe" + Environment.NewLine;
            lcSQL += "FuncionsFitxer(THISFORM.terminal + 'trasp_ew_asientos.exe', \"MOVER\", ADDBS(THISFORM.terminal) + ADDBS(\"MigrarS50\") + 'trasp_ew_asientos.exe')" + Environment.NewLine;
            lcSQL += " * Renombrar fichero ZallaviaDashboard.exe" + Environment.NewLine;
            lcSQL += "FuncionsFitxer(THISFORM.servidor + 'Escritorio\\Dashterm\\ZallaviaDashboard.exe', \"MOVER\", ADDBS(THISFORM.servidor) + 'Escritorio\\Dashterm\\ZallaviaDashboard._exe')" + Environment.NewLine;
            lcSQL += " * Copiar carpeta LIBRERIAS del servidor al terminal" + Environment.NewLine;
            lcSQL += "FuncionsCarpeta(THISFORM.servidor + 'Librerias' , \"COPIAR\", ADDBS(THISFORM.terminal) + 'Librerias')" + Environment.NewLine;
            lcSQL += " * Eliminar fichero 'CFGCLISRV.DBF' para cambiar usuario" + Environment.NewLine;
            lcSQL += "FuncionsFitxer(THISFORM.servidor + 'CFGCLISRV.DBF' , \"BORRAR\")" + Environment.NewLine;
            // Type 6 marks the row whose proced column carries the command text built above.
            InsertarActua(lcSQL, "", 6);
            return true;
        }


        /// <summary>
        /// Clears the RESERVAS column on every FLAGS row of the exercise database; the SQLExec
        /// result is not checked.
        /// </summary>
        private bool ConversionTablaFlags()
        {
            string lcSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "FLAGS") + " SET RESERVAS = 0 ");
            return true;
        }

        /// <summary>
        /// Normalises the PROGRAMS menu entries of the exercise database in four separate
        /// statements: removes the EWGESTDOC help entries, collapses the traceability entries,
        /// renames the treasury entry and assigns solution/profile values to a fixed list of names.
        /// </summary>
        private bool ConversionTablaPrograms()
        {
            string lcSQL = string.Empty;

            DataTable ldt = new DataTable();

            lcSQL = @"
                        DELETE FROM  " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @"  
                        WHERE COMANDO LIKE " + DB.SQLString("%EWGESTDOC.HLP%");

            DB.SQLExec(lcSQL);


            // Counts every name containing "trazabilidad" (lowercased), which decides below
            // whether the "trazabilidad / lotes" row is a duplicate.
            lcSQL = @"
                    SELECT nombre from " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @" 
                    WHERE lower(nombre) like '%trazabilidad%' ";
            if (DB.SQLExec(lcSQL, ref ldt) && ldt != null)
            {
                lcSQL = string.Empty;
                // With more than one match, the "trazabilidad / lotes" row is deleted, so the
                // following rename finds nothing. With exactly one match, that row (if it is the
                // "lotes" one) is renamed to "Trazabilidad". Example: rows "Trazabilidad" and
                // "Trazabilidad / lotes" give Count 2, leaving only "Trazabilidad".
                if (ldt.Rows.Count > 1)
                {
                    lcSQL = @"
                        DELETE FROM  " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @"  
                        WHERE lower(nombre) = 'trazabilidad / lotes'; " + Environment.NewLine;
                }

                lcSQL += @"
                        UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @"  
                        SET nombre = 'Trazabilidad' WHERE lower(nombre) = 'trazabilidad / lotes'; " + Environment.NewLine;

                DB.SQLExec(lcSQL);
            }
            Functions._DisposeDatatable(ldt);


            // Renames "tesoreria" to "Contabilidad" and rewrites TESORERIA to CONTABILIDAD inside
            // its command text.
            lcSQL = @"
                       UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @"  
                       SET nombre = 'Contabilidad' , comando = REPLACE(comando, 'TESORERIA', 'CONTABILIDAD') 
                       WHERE lower(nombre) = 'tesoreria'; " + Environment.NewLine;
            DB.SQLExec(lcSQL);

            // The names compare against lowercase literals, so accents must match exactly; the
            // last literal ends with a trailing space and only matches a name that has one too.
            lcSQL = @"
                     UPDATE  " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROGRAMS") + @"  SET SOLUCION = 1, SMALLPROF = 10 
                     WHERE lower(nombre) = 'contabilidad' or lower(nombre) = 'amortizaciones' or lower(nombre) = 'gestión avanzada pedidos' or 
                           lower(nombre) = 'gestión documental' or lower(nombre) = 'importación / exportación de asientos' or 
                           lower(nombre) = 'informes configurables' or lower(nombre) = 'rgpd' or lower(nombre) = 'versión evaluación estudiantes ' ; ";
            DB.SQLExec(lcSQL);

            return true;
        }

        /// <summary>
        /// Rewrites SMALLPROF from SOLUCION: only MODULOS for Comunes, MENUS, MODULOS and PROGRAMS
        /// for Gestion. Any other stored action produces no SQL and returns true.
        /// </summary>
        private bool RevisionSmallprof()
        {
            bool llResult = true;
            string lcSqlUpd = string.Empty;

            if (_oAction == AccionProcesoAdicional.Comunes)
            {
                lcSqlUpd = RevisionSmallprofSql(_cDataBaseComunes, "MODULOS");
            }
            else if (_oAction == AccionProcesoAdicional.Gestion)
            {
                lcSqlUpd = RevisionSmallprofSql(_cDataBaseGestion, "MENUS");
                lcSqlUpd += RevisionSmallprofSql(_cDataBaseGestion, "MODULOS");
                lcSqlUpd += RevisionSmallprofSql(_cDataBaseGestion, "PROGRAMS");
            }

            if (!string.IsNullOrWhiteSpace(lcSqlUpd))
            {
                llResult = DB.SQLExec(lcSqlUpd);
                if (!llResult)
                {
                    NotificarError("ERROR Se ha producido un error al actualizar el campo 'SMALLPROF'. " + Environment.NewLine + DB.Error_Message + ".");
                }
            }
            return llResult;
        }

        /// <summary>
        /// Returns three UPDATE statements mapping solucion 2 to 1000, 1 to 10 and 0 to 0; rows
        /// with any other solucion keep their smallprof. Example: a row with solucion 1 and
        /// smallprof 0 ends with smallprof 10.
        /// </summary>
        private string RevisionSmallprofSql(string tcBd, string tcTabla)
        {
            string lcSql = string.Empty;
            lcSql += "UPDATE " + DB.SQLDatabaseReal(tcBd, tcTabla) + " SET smallprof = 1000 WHERE solucion = 2 ; " + Environment.NewLine;
            lcSql += "UPDATE " + DB.SQLDatabaseReal(tcBd, tcTabla) + " SET smallprof = 10 WHERE solucion = 1 ; " + Environment.NewLine;
            lcSql += "UPDATE " + DB.SQLDatabaseReal(tcBd, tcTabla) + " SET smallprof = 0 WHERE solucion = 0 ; " + Environment.NewLine;
            return lcSql;
        }

        /// <summary>
        /// Empties REG_CONS in the shared database on every run.
        /// </summary>
        private bool ConversionTablaRegCons()
        {
            string lcSQL = string.Empty;
            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(_cDataBaseComunes, "REG_CONS") + " ");
            return true;
        }

        /// <summary>
        /// Replaces the phrase "del módulo de" with "del addon" inside every MODULOS comment.
        /// </summary>
        private bool ConversionTablaModulos()
        {
            string lcSQL = string.Empty;
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + " set comentario = replace(comentario, 'del módulo de', 'del addon')");
            return true;
        }

        /// <summary>
        /// Strips each profile's trimmed RESOLUCION text from its NOMBRE, then, when the PERF_USERS
        /// read returns no rows, links users to profiles.
        /// </summary>
        private bool ConversionTablaPerfiles()
        {
            System.Text.StringBuilder loSql = new System.Text.StringBuilder();

            // Example: NOMBRE "Ventas X" with RESOLUCION " X " becomes "Ventas " because only the
            // trimmed text is removed.
            loSql.Append("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "PERFILES") + " SET NOMBRE = REPLACE(NOMBRE, LTRIM(RTRIM(RESOLUCION)), '')");
            DB.SQLExec(loSql.ToString());

            DataTable ldt = new DataTable();
            //Sólo si la tabla PERF_USERS no tiene datos, rellenamos datos  
            loSql.Append("select * from " + DB.SQLDatabaseReal(_cDataBaseComunes, "PERF_USERS"));
            DB.SQLExec(loSql.ToString(), ref ldt);
            // Also taken when the read fails and leaves the table null or empty, so a failed query
            // leads to the insert attempt.
            if (ldt == null || ldt.Rows.Count == 0)
            {
                loSql = new System.Text.StringBuilder();
                // Cross joins every profile with every user except SAGESYSTEM, marks each pair as
                // default (predet true) and the left join skips pairs already present by perfil,
                // tipodoc and usuario.
                loSql.Append(@"
                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunes, "PERF_USERS") + @" (perfil, usuario, tipodoc, predet) 
                    select a.codigo, a.usuario, a.tipodoc, " + DB.SQLTrue() + @" from 
                    (select p.codigo, p.tipodoc, u.codigo as usuario from  
                    " + DB.SQLDatabaseReal(_cDataBaseComunes, "PERFILES") + @" p, " + DB.SQLDatabaseReal(_cDataBaseComunes, "USUARIOS") + @" u 
                    where u.codigo!='SAGESYSTEM') as a 
                    left join " + DB.SQLDatabaseReal(_cDataBaseComunes, "PERF_USERS") + @" perf on perf.PERFIL = a.CODIGO and perf.TIPODOC = a.TIPODOC and perf.USUARIO = a.usuario 
                    where perf.PERFIL is null");
                DB.SQLExec(loSql.ToString());
            }

            Functions._DisposeDatatable(ldt);
            return true;
        }

        /// <summary>
        /// Inserts the default users through InstalarBase only when no USUARIOS row with codigo
        /// SAGESYSTEM is found; a failed query also counts as "not found".
        /// </summary>
        private void RevisarUsuarios()
        {
            DataTable loTable = new DataTable();
            bool llExisteUsuario = DB.SQLExec("SELECT * from " + DB.SQLDatabaseReal(_cDataBaseComunes, "USUARIOS") +
                                    " WHERE codigo = 'SAGESYSTEM' ",
                                    ref loTable) && loTable != null && loTable.Rows.Count > 0;
            Functions._DisposeDatatable(loTable);
            if (!llExisteUsuario)
            {
                _oInstalarBase._InsertarUsuarios(_cDataBaseComunes);
            }
        }

        /// <summary>
        /// Renumbers option 9001 to 10500 and converts the WL_ENTFACP company option to
        /// WL_ENTFACP2, in two batches with separate error messages.
        /// </summary>
        private void RevisarOpcflags()
        {
            string lcSql = string.Empty;
            // Existing 10500 rows are deleted only when a 9001 row exists, so the following
            // renumbering never leaves both codes for the same company; with no 9001 rows, 10500
            // is left intact.
            lcSql = "DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + " WHERE TIPO_OPC = 10500 AND EXISTS (SELECT 1 FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + " WHERE TIPO_OPC = 9001) ; " + Environment.NewLine;
            lcSql += "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + " SET TIPO_OPC = 10500 WHERE TIPO_OPC = 9001 ; " + Environment.NewLine;
            lcSql += "DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCFLAG") + " WHERE CODIGO = 9001 ; " + Environment.NewLine;
            // The bitwise NOT inverts VALOR for TPV options 09, 10 and 11 each time this batch
            // runs.
            lcSql += "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPC_USER") + @" SET VALOR = ~VALOR 
                       WHERE OPCTPV='09' or OPCTPV='10' or OPCTPV='11'; " + Environment.NewLine;
            lcSql += "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "TCP") + " SET RED_1 = 2; " + Environment.NewLine;
            if (!DB.SQLExec(lcSql))
            {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla 'OPCFLAGS'. " + Environment.NewLine + DB.Error_Message + ".");
            }

            System.Text.StringBuilder loSql = new System.Text.StringBuilder();
            //Actualizar la variable ENTFACP2 cuando previamente estaba activa la variable ENTFACP
            loSql.Append(@"
                           DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @"   
                           WHERE ESTADO = " + DB.SQLFalse() + @" AND 
                           TIPO_OPC IN (SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCFLAG") + @" WHERE UPPER(VARIABLE) = 'WL_ENTFACP'); ");

            // For each company with WL_ENTFACP active (ESTADO 1) and no active WL_ENTFACP2 row,
            // inserts option 20015 with ESTADO 1; the NOT IN filter keeps reruns from adding
            // duplicates.
            loSql.Append(@"
                           INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @" (EMPRESA, TIPO_OPC, ESTADO)
                           SELECT EMPRESA, 20015, 1  FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @" WHERE ESTADO = 1 AND 
                                 TIPO_OPC IN (SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCFLAG") + @" WHERE UPPER(VARIABLE) = 'WL_ENTFACP') AND
                                 EMPRESA NOT IN (SELECT EMPRESA FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCEMP") + @" WHERE ESTADO= 1 
                                        AND TIPO_OPC IN (SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "OPCFLAG") + @" WHERE UPPER(VARIABLE)= 'WL_ENTFACP2'))");
            if (!DB.SQLExec(loSql.ToString()))
            {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla 'OPCEMP'. " + Environment.NewLine + DB.Error_Message + ".");
            }

        }

        /// <summary>
        /// Both calls pass the exercise database, the shared database, 0 and false, differing only
        /// in the variable name.
        /// </summary>
        private void RevisarOpcflagsGestion()
        {
            //Setear en la tabla OPCEMP la variable WL_ENTFACP2, cuando ust tengan activa en alguna empresa la variable WL_ENTFACP
            _ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_ENTFACP2", false);
            //Setear en la tabla OPCFLAGS la variable WL_MODUNICAJA con activar=1 y mostrar=0 para que los usuarios tengan la variable activa
            _ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_MODUNICAJA", false);
        }

        /// <summary>
        /// Collects every MODULOS change into one batch: license-based hiding, hiding EWGESTDOC,
        /// then per-row updates from RevisarAddonsBase, all executed by a single SQLExec.
        /// </summary>
        private void RevisarAddons()
        {
            string lcSqlUpdate = string.Empty;

            //Solo con licencia S50, ocultar y desactivar los addons AMORTIZA, INFORAUT y OFFLINE
            if (!string.IsNullOrWhiteSpace(Params._Licencia) && Params._Licencia.StartsWith("SW"))
            {
                // Only when the license code starts with "SW"; an empty or null license skips this
                // statement.
                lcSqlUpdate += "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + " SET VISIBLE = " + DB.SQLFalse() + ", INSTALADO = " + DB.SQLFalse() + " " + Environment.NewLine +
                               "WHERE NOMBRE='AMORTIZA' or nombre='INFORAUT' or nombre='OFFLINE'; " + Environment.NewLine;
            }
            //Ocultar y desactivar el addon EWGESTDOC
            lcSqlUpdate += "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + " SET VISIBLE = " + DB.SQLFalse() + ", INSTALADO = " + DB.SQLFalse() + " " + Environment.NewLine +
                           "WHERE NOMBRE='EWGESTDOC'; " + Environment.NewLine;

            //En la tabla MODULOS los registros que no se han instalado con el ProDotNet, 
            //ejecutar algún script para setear los campos CLASE, LIBRERIA, SOLUCION y SMALLPROF (cuando son vacíos) igual que si estuviera instalado con ProDotNet
            RevisarAddonsBase(ref lcSqlUpdate);

            if (!DB.SQLExec(lcSqlUpdate))
            {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla 'MODULOS'. " + Environment.NewLine + DB.Error_Message + ".");
            }
        }

        /// <summary>
        /// Compares each MODULOS row with the addon catalogue loaded by GestionAddon and appends an
        /// UPDATE, a service check or a delete for it. An empty catalogue or empty MODULOS read
        /// appends nothing, so no addon is removed in that case.
        /// </summary>
        private void RevisarAddonsBase(ref string tcSqlUpdate)
        {
            GestionAddon loGestionAddon = new GestionAddon();
            loGestionAddon._CargarAddons();

            if (loGestionAddon._Addons == null || loGestionAddon._Addons.Count == 0)
            {
                return;
            }

            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT nombre,clase,libreria,solucion,smallprof,nom_conex from " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS"), ref ldt);
            if (ldt == null || ldt.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldt);
                return;
            }

            foreach (DataRow ldRow in ldt.Rows)
            {
                // Names are upper-cased and trimmed before matching; the catalogue lookup itself
                // is case-insensitive.
                string lcModulo = Convert.ToString(ldRow["nombre"]).ToUpper().Trim();
                // The SERVEIS row is looked up in the catalogue under SERVEIS2, while UPDATE and
                // DELETE statements keep using the row's own name.
                string lcNomMod = lcModulo.ToUpper() == "SERVEIS" ? "SERVEIS2" : lcModulo;
                //Activar addons instalados desde ProDotNET
                var lAddonMod = loGestionAddon._Addons.Where(x => string.Compare(x.Nombre, lcNomMod, true) == 0).FirstOrDefault();
                if (lAddonMod != null)
                {
                    UpdateAddon(lcModulo, lAddonMod, ldRow, ref tcSqlUpdate);
                }
                else if (lcModulo.ToUpper() == "SERVEIS")
                {
                    UpdateAddonServicios(Convert.ToString(ldRow["nom_conex"]).ToUpper().Trim(), lcModulo, ref tcSqlUpdate);
                }
                else
                {
                    //Desactivar addons no instalados por ProDotNet
                    DesactivarAddon(lcModulo, ref tcSqlUpdate);
                }
            }
            Functions._DisposeDatatable(ldt);
        }

        /// <summary>
        /// Builds a SET list where each part starts with a comma, then drops the first comma.
        /// Example: Instalado true and Tipo 3 give ", INSTALADO = true , VISIBLE = true , TIPO =
        /// '3'", which becomes "INSTALADO = ... , TIPO = '3'". If nothing applies, no statement is
        /// appended.
        /// </summary>
        private void UpdateAddon(string tcModulo, ClassAddon loAddonMod, DataRow ldRow, ref string tcSqlUpdate)
        {
            string lnSql = String.Empty;
            if (loAddonMod.Instalado)
            {
                lnSql += ", INSTALADO =  " + DB.SQLTrue() + " ";
                lnSql += ",  VISIBLE =  " + DB.SQLTrue() + " ";
            }
            // Tipo, Solucion and Smallprof are passed through DB.SQLString like text values.
            if (loAddonMod.Tipo > 0)
            {
                lnSql += ", TIPO =  " + DB.SQLString(loAddonMod.Tipo) + " ";
            }
            if (loAddonMod.Base)
            {
                lnSql += ", BASE =  " + DB.SQLTrue() + " ";
            }


            // CLASE and LIBRERIA are filled only when either current value is blank, and each only
            // when the catalogue has a non-blank value.
            if (string.IsNullOrWhiteSpace(Convert.ToString(ldRow["clase"]))
                || string.IsNullOrWhiteSpace(Convert.ToString(ldRow["libreria"])))
            {
                if (!string.IsNullOrWhiteSpace(loAddonMod.Clase))
                {
                    lnSql += ", CLASE =  " + DB.SQLString(loAddonMod.Clase) + " ";
                }
                if (!string.IsNullOrWhiteSpace(loAddonMod.Libreria))
                {
                    lnSql += ", LIBRERIA =  " + DB.SQLString(loAddonMod.Libreria) + " ";
                }
            }

            if (loAddonMod.Solucion != 0)
            {
                // Solucion and smallprof are written only when the catalogue value is non-zero and
                // the stored value is blank or "0", so values already set are kept.
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldRow["solucion"])) || Convert.ToString(ldRow["solucion"]).Trim() == "0")
                {
                    lnSql += ", solucion =  " + DB.SQLString(loAddonMod.Solucion) + " ";
                }
            }
            if (loAddonMod.Smallprof != 0)
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldRow["smallprof"])) || Convert.ToString(ldRow["smallprof"]).Trim() == "0")
                {
                    lnSql += ", smallprof =  " + DB.SQLString(loAddonMod.Smallprof) + " ";
                }
            }


            lnSql = lnSql.StartsWith(",") ? lnSql.Substring(1) : lnSql;
            if (!string.IsNullOrWhiteSpace(lnSql))
            {
                tcSqlUpdate += @"
                                UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + @" 
                                        SET " + lnSql + @" 
                                WHERE NOMBRE = " + DB.SQLString(tcModulo) + "; " + Environment.NewLine;
            }
        }

        /// <summary>
        /// Without documents for the connection name, the SERVEIS program entries are removed but
        /// its MODULOS row stays; with documents, the row is forced to a fixed installed
        /// configuration (solution 2, smallprof 1000).
        /// </summary>
        private void UpdateAddonServicios(string tcNomConex, string tcModulo, ref string tcSqlUpdate)
        {
            if (!ExistenDocumentosServicios(tcNomConex))
            {
                DesactivarAddonTablas(tcModulo, ref tcSqlUpdate);
                return;
            }
            tcSqlUpdate += @"
                            UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + @" 
                            SET 
                            INSTALADO = " + DB.SQLTrue() + @"
                            , VISIBLE = " + DB.SQLTrue() + @"
                            , TIPO = 0
                            , BASE = " + DB.SQLFalse() + @"
                            , CLASE = 'servicios'
                            , LIBRERIA = 'gardenix.servicios'
                            , SOLUCION = 2
                            , smallprof = 1000
                            WHERE NOMBRE = 'SERVEIS'; " + Environment.NewLine;
        }

        /// <summary>
        /// Delegates to AddonsMigrar._ExistenDocumentos with the row's upper-cased, trimmed
        /// nom_conex.
        /// </summary>
        private bool ExistenDocumentosServicios(string tcNomConex)
        {
            var lobj = new AddonsMigrar();
            return lobj._ExistenDocumentos(tcNomConex);
        }

        /// <summary>
        /// TPV, EWGESTDOC and SERVEIS are never deleted here; the comparison is exact, and callers
        /// pass upper-cased names. Any other module missing from the catalogue loses its MODULOS
        /// row plus its program entries.
        /// </summary>
        private void DesactivarAddon(string tcModulo, ref string tcSqlUpdate)
        {
            List<string> lista = new List<string>() { "TPV", "EWGESTDOC", "SERVEIS" };
            if (lista.Contains(tcModulo))
            {
                return;
            }

            tcSqlUpdate += @"
                           DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + @" 
                           WHERE NOMBRE = " + DB.SQLString(tcModulo) + "; " + Environment.NewLine;

            DesactivarAddonTablas(tcModulo, ref tcSqlUpdate);
        }

        private void DesactivarAddonTablas(string tcModulo, ref string tcSqlUpdate)
        {
            // SERVEIS is stored as SERVICIOS in PRGS, so the name is translated before deleting
            // there.
            string lcModulo = tcModulo == "SERVEIS" ? "SERVICIOS" : tcModulo;
            tcSqlUpdate += @"
                           DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "PRGS") + @" 
                           WHERE MODULO = " + DB.SQLString(lcModulo) + "; " + Environment.NewLine;

            // Turns the name into a LIKE pattern, e.g. "OFFLINE" becomes "%OFFLINE.HLP%", matched
            // against COMANDO in the PROGRAMS table of every exercise database in the group.
            lcModulo = "%" + lcModulo + ".HLP%";
            foreach (InfoBd loItem in _oInfoGrupo._dicEjer.Values)
            {
                tcSqlUpdate += @"
                           DELETE FROM " + DB.SQLDatabaseReal(loItem._bd, "PROGRAMS") + @" 
                           WHERE COMANDO LIKE " + DB.SQLString(lcModulo) + "; " + Environment.NewLine;
            }
        }

        /// <summary>
        /// Runs only when desktop 2 exists in USRDESKTOP; then every user whose last-used access
        /// row (ultimo = 1) is on desktop 1 has its desktop 1 rows moved to desktop 2. Without
        /// desktop 2 it returns true and changes nothing.
        /// </summary>
        private bool RevisarUsuarioDesktop()
        {
            DataTable ldt = new DataTable();
            DB.SQLExec("SELECT * from " + DB.SQLDatabaseReal(_cDataBaseComunes, "USRDESKTOP") + " where ID = 2", ref ldt);
            if (ldt == null || ldt.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldt);
                return true;
            }
            bool llResult = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "USRDESKACC") + @" SET desktop = 2 
                                        WHERE desktop = 1 AND  " + Environment.NewLine +
                                     " usuario IN (SELECT usuario FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "USRDESKACC") + " where desktop = 1 and ultimo = 1) ");
            if (!llResult)
            {
                NotificarError("ERROR Se ha producido un error al actualizar la tabla 'USRDESKACC'. " + Environment.NewLine + DB.Error_Message + ".");
            }
            Functions._DisposeDatatable(ldt);
            return llResult;
        }

        /// <summary>
        /// Picks the VAT tables by the stored action: data_iv2 and data_re2 in the shared database
        /// for Comunes, data_iva and data_ret in the exercise database for Gestion. Always returns
        /// true.
        /// </summary>
        private bool RevisarFechasIva()
        {
            if (_oAction == AccionProcesoAdicional.Comunes)
            {
                RevisarFechasIvaTabla(_cDataBaseComunes, "data_iv2");
                RevisarFechasIvaTabla(_cDataBaseComunes, "data_re2");
            }
            else if (_oAction == AccionProcesoAdicional.Gestion)
            {
                RevisarFechasIvaTabla(_cDataBaseGestion, "data_iva");
                RevisarFechasIvaTabla(_cDataBaseGestion, "data_ret");
            }


            return true;
        }

        /// <summary>
        /// Collects every distinct 28 February found in the sopor or reper columns and, for leap
        /// years, moves that date to 29 February in both columns. Returns true when no such date is
        /// read.
        /// </summary>
        private bool RevisarFechasIvaTabla(string tcBd, string tcTabla)
        {
            DataTable ldt = new DataTable();
            string lcSQL = @" 
                            SELECT distinct sopor as campo1 from " + DB.SQLDatabaseReal(tcBd, tcTabla) + @" where(MONTH(sopor) = 2 AND DAY(sopor) = 28) 
                            UNION SELECT distinct reper as campo1 from " + DB.SQLDatabaseReal(tcBd, tcTabla) + @" where(MONTH(reper) = 2 AND DAY(reper) = 28)";
            bool llResult = DB.SQLExec(lcSQL, ref ldt);
            if (ldt == null || ldt.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldt);
                return true;
            }

            lcSQL = "";
            foreach (DataRow ldRow in ldt.Rows)
            {
                DateTime ldFecha = Convert.ToDateTime(ldRow["campo1"]);
                DateTime ldNewFecha = new DateTime();

                // FechaCorrecta returns false when a correction is needed. Example: 2024-02-28
                // gives 2024-02-29 and two UPDATEs; 2023-02-28 is left as it is.
                if (!FechaCorrecta(ldFecha, ref ldNewFecha))
                {
                    // Each date gets two statements, one per column, so a value found only in
                    // reper still also updates matching sopor rows.
                    lcSQL += "UPDATE " + DB.SQLDatabaseReal(tcBd, tcTabla) + @" SET sopor = " + DB.SQLString(ldNewFecha) +
                             " where sopor = " + DB.SQLString(ldFecha) + @" " + Environment.NewLine;
                    lcSQL += "UPDATE " + DB.SQLDatabaseReal(tcBd, tcTabla) + @" SET reper = " + DB.SQLString(ldNewFecha) +
                             " where reper = " + DB.SQLString(ldFecha) + @" " + Environment.NewLine;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcSQL))
            {
                llResult = DB.SQLExec(lcSQL);
                if (!llResult)
                {
                    NotificarError("ERROR Se ha producido un error al actualizar la tabla '" + tcBd + "-" + tcTabla + "'. " + Environment.NewLine + DB.Error_Message + ".");
                }
            }
            Functions._DisposeDatatable(ldt);
            return llResult;
        }

        /// <summary>
        /// Only the year decides: in a leap year it outputs the same year and month with day 29 and
        /// returns false; otherwise it returns true and leaves the output unchanged. Callers pass
        /// only 28 February dates.
        /// </summary>
        private bool FechaCorrecta(DateTime ldData, ref DateTime ldNewData)
        {
            if (DateTime.IsLeapYear(ldData.Year))
            {
                ldNewData = new DateTime(ldData.Year, ldData.Month, 29);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empties BINDEVENTS in the shared database and in each addon database of the group, in
        /// one batch. Always returns true; failures only trigger NotificarError.
        /// </summary>
        private bool RevisarBindevents()
        {
            string lcSql = "";
            lcSql = RevisarBindeventsTabla("COMUNES", _cDataBaseComunes);
            foreach (InfoBd loItem in _oInfoGrupo._dicAddons.Values)
            {
                lcSql += RevisarBindeventsTabla(loItem._alias, loItem._bd);
            }
            if (!string.IsNullOrWhiteSpace(lcSql))
            {
                if (!DB.SQLExec(lcSql))
                {
                    NotificarError("ERROR Se ha producido un error al eliminar registros de la tabla 'BINDEVENTS'. " + Environment.NewLine + DB.Error_Message + ".");
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an unconditional DELETE of all rows, or an empty string when the database has no
        /// BINDEVENTS table, so databases without it are skipped.
        /// </summary>
        private string RevisarBindeventsTabla(string tcAlias, string tcBd)
        {
            string lcSql = "";

            if (!DB._SQLExisteTabla("BINDEVENTS", tcBd))
            {
                return "";
            }

            lcSql = @"DELETE FROM " + DB.SQLDatabaseReal(tcBd, "BINDEVENTS") + @"  " + lcSql + " ;" + Environment.NewLine;

            return lcSql;
        }

        /// <summary>
        /// Applies the guid_id repair to the shared database, each exercise database and each addon
        /// database in turn.
        /// </summary>
        private bool RevisarCampoGuid()
        {
            RevisarCampoGuidTabla(_cDataBaseComunes);

            foreach (InfoBd loItem in _oInfoGrupo._dicEjer.Values)
            {
                RevisarCampoGuidTabla(loItem._bd);
            }

            foreach (InfoBd loItem in _oInfoGrupo._dicAddons.Values)
            {
                RevisarCampoGuidTabla(loItem._bd);
            }

            return true;
        }

        /// <summary>
        /// Lists every table of the database that has a guid_id column (through the SQL Server
        /// sys.tables and sys.columns catalog views) and replaces the literal text 'newid()' in
        /// that column with a real generated value. The database name is bracketed directly into
        /// the catalog query.
        /// </summary>
        private bool RevisarCampoGuidTabla(string tcBd)
        {
            DataTable ldt = new DataTable();
            string lcSQL = @"SELECT t.Name as tabla from [" + tcBd + @"].sys.tables t 
                            INNER JOIN [" + tcBd + @"].sys.columns c ON t.object_id = c.object_id  WHERE c.name = 'guid_id'  ORDER BY t.Name";

            bool llResult = DB.SQLExec(lcSQL, ref ldt);

            if (ldt == null || ldt.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldt);
                return true;
            }

            lcSQL = "";
            foreach (DataRow ldRow in ldt.Rows)
            {
                lcSQL += "UPDATE " + DB.SQLDatabaseReal(tcBd, Convert.ToString(ldRow["tabla"])) +
                         @"  set guid_id = newid() where LOWER(guid_id) = 'newid()';" + Environment.NewLine;
            }

            if (!string.IsNullOrWhiteSpace(lcSQL))
            {
                llResult = DB.SQLExec(lcSQL);
                if (!llResult)
                {
                    NotificarError("ERROR Se ha producido un error al actualizar el campo 'guid_id' de la base de datos '" + tcBd + "'. " + Environment.NewLine + DB.Error_Message + ".");
                }
            }

            return llResult;
        }

        /// <summary>
        /// Cleans the default "Librerias" folder and, when the server reports a different library
        /// folder (compared case-insensitively), that folder too.
        /// </summary>
        private bool EliminarFicherosLibrerias()
        {
            EliminarFicherosLibreriasCarpeta("Librerias");

            string lcCarpeta = Params._ObtenerCarpetaLibreriasServidor("");
            if (string.Compare("Librerias", lcCarpeta, StringComparison.OrdinalIgnoreCase) != 0)
            {
                EliminarFicherosLibreriasCarpeta(lcCarpeta);
            }

            return true;
        }

        /// <summary>
        /// Deletes from the server folder each library file whose name is not present in the
        /// install's Librerias_net folder and queues the same delete for terminals in ACTUA.
        /// Skipped unless the shared database is the main one.
        /// </summary>
        private bool EliminarFicherosLibreriasCarpeta(string tcCarpeta)
        {
            if (!_EsComunesPripal(_cDataBaseComunes))
            {
                return true;
            }

            DirectoryInfo loDirLibNet = new DirectoryInfo(Path.Combine(Params._Rutainstall, "Librerias_net"));
            var laFicLibNet = loDirLibNet.GetFiles("brinoria.*.dll");

            var loDir = new DirectoryInfo(Path.Combine(Params._Rutaservidor, tcCarpeta));
            List<string> lcNomFile = loDir.GetFiles("brinoria.*.dll").AsEnumerable().Select(x => x.Name).ToList();
            // brinoria.exe is always checked as well, even though the file pattern does not cover
            // it.
            lcNomFile.Add("brinoria.exe");

            string lcSql = "";
            foreach (string lcFile in lcNomFile)
            {
                // Name matching is case-insensitive. The install set is read with the dll pattern
                // only, so the added executable name never matches it and is always deleted and
                // queued.
                if (laFicLibNet.Where(x => string.Compare(x.Name, lcFile, true) == 0).Count() == 0)
                {
                    Functions._EliminarFichero(Path.Combine(Params._Rutaservidor, tcCarpeta, lcFile));

                    lcSql += "FuncionsFitxer(THISFORM.terminal + \"" + tcCarpeta + "\\" + lcFile + "\", \"BORRAR\")" + Environment.NewLine;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcSql))
            {
                // Written as a type 6 ACTUA row only when at least one file was selected for
                // deletion.
                InsertarActua(lcSql, "", 6);
            }

            return true;
        }

        /// <summary>
        /// Blanks licencia, clave and clave2 on every CODCOM row of the shared database.
        /// </summary>
        private void ConversionCodcom()
        {
            string lcSQL = @"
                            UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "CODCOM") + @" 
                            SET licencia = '' , 
                                clave    = '' , 
                                clave2   = ''";
            EjecutarSql(lcSQL, "CODCOM");
        }

        /// <summary>
        /// Inserts one ACTUA row with a fresh code, the current local time, the command text in
        /// proced and the given comment and type. Returns false when the insert fails, after
        /// reporting the error.
        /// </summary>
        private bool InsertarActua(string tcEjecutar, string tcComment, int tnTipo)
        {
            string lcSql = "";

            DataTable ldt = new DataTable();

            string lcCodigo = ObtenerCodigoActua();

            lcSql += "INSERT INTO  " + DB.SQLDatabaseReal(_cDataBaseComunes, "ACTUA") + " (codigo, tipo, fecha, proced, comentario) VALUES (" +
                     DB.SQLString(lcCodigo) + " , " +
                     DB.SQLString(tnTipo) + " , " +
                     DB.SQLString(DateTime.Now) + " , " +
                     DB.SQLString(tcEjecutar) + " , " +
                     DB.SQLString(tcComment) + " ); ";

            bool llImportOk = DB.SQLExec(lcSql);

            if (!llImportOk)
            {
                NotificarError("ERROR No se ha podido añadir registre en la tabla 'ACTUA'. " + Environment.NewLine + DB.Error_Message + ".");
            }

            Functions._DisposeDatatable(ldt);

            return llImportOk;
        }

        /// <summary>
        /// Returns the lowest free three-digit code starting at "001", zero-padded. Example:
        /// existing numeric codes 001, 002 and 004 give "003". If the query fails, finds no numeric
        /// codes, or 001 to 999 are all taken, the result is "000".
        /// </summary>
        private string ObtenerCodigoActua()
        {
            DataTable ldt = new DataTable();
            string lcCodigo = "000";
            string lcCod = string.Empty;
            if (DB.SQLExec("SELECT distinct codigo from " + DB.SQLDatabaseReal(_cDataBaseComunes, "ACTUA") +
                        " where ISNUMERIC(codigo) = 1 ", ref ldt) && ldt != null && ldt.Rows.Count > 0)
            {
                for (int i = 1; i < 1000; i++)
                {
                    // Pads to three digits: i = 12 gives "0" + "12" = "012".
                    lcCod = new string('0', 3 - i.ToString().Trim().Length) + i.ToString();
                    if (ldt.Select("codigo = " + lcCod).Count() == 0)
                    {
                        lcCodigo = lcCod;
                        break;
                    }
                }
            }
            return lcCodigo;
        }

        /// <summary>
        /// Runs one statement and reports failures with the table name; the result is not returned.
        /// </summary>
        private void EjecutarSql(string tcSql, string tcTabla)
        {
            if (!DB.SQLExec(tcSql))
            {
                NotificarError("ERROR Se ha producido un error en la actualización de la tabla " + tcTabla + ". " + Environment.NewLine + DB.Error_Message + ".");
            }
        }
    }
}
