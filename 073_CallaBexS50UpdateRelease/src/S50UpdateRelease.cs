/*
 * Applies one-off schema and data updates to the SQL Server databases of each company group. Most
 * steps follow one shape: a driver loads the group codes into _GruposEmp through GrupoempTools and
 * calls a per-group worker. The worker addresses the common database named "COMU" plus the group
 * code and, where needed, walks the databases listed in that database's ejercici or modulos table.
 * Changes are SQL text sent through DB.SQLExec. Each insert is either guarded by an existence
 * check or preceded by a delete, so a rerun leaves one copy. Progress lines go to the inherited
 * _Log.
 */
namespace CallaBex.S50UpdateRelease
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using CallaBex.S50.S50Update;
    using CallaBex.S50.S50Update.Classes;
    using CallaBex.S50.Update.Classes;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.functions.Clases;

    /// <summary>
    /// Derives from the base update class. The steps share state only through _GruposEmp and the
    /// inherited _Log. No step reads results left by another step, except that CheckDesktops can
    /// reuse a group list that an earlier step left in _GruposEmp.
    /// </summary>
    public class S50UpdateRelease : Sage50UpdateRelease
    {
        /// <summary>
        /// Holds the group codes for the current run. Every driver except CheckDesktops replaces
        /// this list through the out argument of _Obtener_Numero_Grupos, so it holds whatever the
        /// last loading driver received. CargarGrupos loads it only when it is null or empty.
        /// </summary>
        List<string> _GruposEmp = new List<string>();

        public S50UpdateRelease() : base()
        {
        }

        /// <summary>
        /// Override of the base hook. It writes a start line and an end line to _Log and returns
        /// true, so the caller sees success. It does not call any of the steps defined below.
        /// </summary>
        public override Boolean _UpdateRelease()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio");
            this._Log.SaveInfo("UpdateRelease - Fin");
            return true;
        }
        /// <summary>
        /// Loads the group codes and runs the per-group prorrata status copy for each code in list
        /// order. With an empty list only the two log lines are written.
        /// </summary>
        private void _ActualizarIvasoporProrrataEnviadosSII()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ActualizarIvasoporProrrataEnviadosSII");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.ActualizarIvasoporProrrataEnviadosSII(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ActualizarIvasoporProrrataEnviadosSII");
        }
        /// <summary>
        /// For one group, finds the default ejercici database. Inside it, it pairs ivasopor rows
        /// that share empresa, cuenta, numfra and tipo_iva, both have proaplicar=1 and differ in
        /// pronodeduc. When one side of a pair has siiestado&gt;0 and the other has 0, the nonzero
        /// side's siiestado and siitipenv are copied onto the zero side. Both candidate sets are
        /// read before any update runs.
        /// </summary>
        private void ActualizarIvasoporProrrataEnviadosSII(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - Inicio Grupo " + tcGrupo);

            // Me vuelvo a cargar el ejercicio predeterminado... 
            DataTable dt = new DataTable();
            // Fills dt with the conexion values of the ejercici rows flagged predet=1, highest
            // ruta first. Only the first row is used below, so when several rows are flagged
            // default, the one with the greatest ruta wins.
            this.ObtenerEjerciciosPredet(tcGrupo, ref dt);

            // With no default ejercici in the group's common database there is nothing to scan, so
            // the group ends after logging.
            if (dt.Rows.Count == 0)
            {
                this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - No detectado ejercicio predeterminado");
                this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - Fin Grupo " + tcGrupo);
                return;
            }

            // This is the database name used as a bracketed prefix in every query below. Trim
            // removes any padding the stored value carries, which would otherwise end up inside
            // the brackets.
            string conexion = dt.Rows[0]["conexion"].ToString().Trim();

            this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - Ejercicio predeterminado: " + conexion);
            
            DataTable dtIvasoprorrataOrigen = new DataTable();
            // Pre-check: if no ivasopor row has proaplicar=1, neither pair query can match, so the
            // group stops here. Only the row count of this table is used.
            DB.SQLExec("select empresa, cuenta, numfra, tipo_iva from  [" + conexion + "].dbo.ivasopor where proaplicar=1", ref dtIvasoprorrataOrigen);
            if (dtIvasoprorrataOrigen.Rows.Count == 0)
            {
                this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - No se han detectado registros de IVASOPOR de prorrata (IVASOPOR.PROAPLICAR=1");
                this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - Fin Grupo " + tcGrupo);
                return;
            }
            
            this._Log.SaveInfo(String.Format("ActualizarIvasoporProrrataEnviadosSII - Detectados {0} registros en IVASOPOR con PROAPLICAR=.T.", dtIvasoprorrataOrigen.Rows.Count));

            //ivasopor PROAPLICAR=.T., PRONODEDUC=.F., SIIESTADO<>0 / SIIESTADO>0
            //ivasopora PROAPLICAR=.T., PRONODEDUC=.T., SIIESTADO=0 / SIIESTADO>0
            DataTable dtIvasoprorrata1 = new DataTable();
            // Set 1 holds rows with pronodeduc=0 and siiestado>0 whose pronodeduc=1 partner still
            // has siiestado=0. Rows with any blank key column are excluded, so blank keys never
            // form pairs. Example: partner A (pronodeduc=0, siiestado=2, siitipenv=1) and partner
            // B (pronodeduc=1, siiestado=0) put A in this set.
            DB.SQLExec(@"select s1.empresa, s1.cuenta, s1.numfra, s1.tipo_iva, s1.siiestado, s1.siitipenv, s1.proaplicar, s1.pronodeduc 
                       from [" + conexion + @"].dbo.ivasopor s1 
                       where s1.proaplicar=1 and s1.pronodeduc=0 and s1.siiestado>0 and s1.empresa!='' and s1.cuenta!='' and s1.numfra!='' and s1.tipo_iva!='' 
                       and exists (select * from [" + conexion + @"].dbo.ivasopor s2 
                       where s2.empresa=s1.empresa and s2.numfra=s1.numfra and s2.cuenta=s1.cuenta and 
                       s2.tipo_iva=s1.tipo_iva and s2.proaplicar=1 and s2.pronodeduc=1 and s2.siiestado=0) ",
                ref dtIvasoprorrata1);

            this._Log.SaveInfo(String.Format("ActualizarIvasoporProrrataEnviadosSII - Detectados {0} registros en IVASOPOR con PROAPLICAR=.T. y PRONODEDUC=.F. y SIIESTADO>0 con su registro respectivo con PROAPLICAR=.T. y PRONODEDUC=.T. con SIIESTADO=0", dtIvasoprorrata1.Rows.Count));

            // Set 2 mirrors set 1 with the flags swapped: the pronodeduc=1 row has the nonzero
            // siiestado and its pronodeduc=0 partner has 0. A pair cannot be in both sets, because
            // set 1 needs the pronodeduc=1 side at siiestado=0 while this set needs it above 0.
            DataTable dtIvasoprorrata2 = new DataTable();
            DB.SQLExec(@"select s1.empresa, s1.cuenta, s1.numfra, s1.tipo_iva, s1.siiestado, s1.siitipenv, s1.proaplicar, s1.pronodeduc 
                       from [" + conexion + @"].dbo.ivasopor s1 
                       where s1.proaplicar=1 and s1.pronodeduc=1 and s1.siiestado>0 and s1.empresa!='' and s1.cuenta!='' and s1.numfra!='' and s1.tipo_iva!='' 
                       and exists (select * from [" + conexion + @"].dbo.ivasopor s2 
                       where s2.empresa=s1.empresa and s2.numfra=s1.numfra and s2.cuenta=s1.cuenta and 
                       s2.tipo_iva=s1.tipo_iva and s2.proaplicar=1 and s2.pronodeduc=0 and s2.siiestado=0) ",
                ref dtIvasoprorrata2);

            this._Log.SaveInfo(String.Format("ActualizarIvasoporProrrataEnviadosSII - Detectados {0} registros en IVASOPOR con PROAPLICAR=.T. y PRONODEDUC=.T. y SIIESTADO>0 con su registro respectivo con PROAPLICAR=.T. y PRONODEDUC=.F. con SIIESTADO=0", dtIvasoprorrata2.Rows.Count));

            // These variables are reused by both loops. contador totals the affected-row counts
            // for the log line after each loop, and aux receives the count of one statement.
            string empresa = "";
            string cuenta = "";
            string numfra = "";
            string tipo_iva = "";
            int siiestado = 0;
            int siitipenv = 0;
            int contador = 0;
            int aux = 0;

            // Registros con proaplicar=.t. y pronodeduc=.f. y siiestado>0
            // Copiarse el estado en el registro equivalente donde proaplicar=.t. y pronodeduc=.t. siiestado=0
            foreach (DataRow drow in dtIvasoprorrata1.Rows)
            {
                empresa = Convert.ToString(drow["empresa"]);
                cuenta = Convert.ToString(drow["cuenta"]);
                numfra = Convert.ToString(drow["numfra"]);
                tipo_iva = Convert.ToString(drow["tipo_iva"]);
                // siiestado cannot be NULL here, because the select only returned rows with
                // siiestado>0.
                siiestado = Convert.ToInt32(drow["siiestado"]);
                siitipenv = Convert.ToInt32(drow["siitipenv"]);
                // The IF EXISTS re-checks at run time that the partner still has siiestado=0. The
                // UPDATE then writes to every row with the same four keys, proaplicar=1 and
                // pronodeduc=1. {0} and {5} are the same database name. Text keys pass through
                // DB.SQLString, and the two integers are formatted directly. Continuing the
                // example, B becomes siiestado=2 and siitipenv=1.
                string strUpdate = String.Format(@"if exists (select empresa,cuenta,numfra,tipo_iva from [{0}].dbo.ivasopor 
                           where empresa={1} and cuenta={2} and numfra={3} and tipo_iva={4} 
                           and proaplicar=1 and pronodeduc=1 and siiestado=0) 
                           update [{5}].dbo.ivasopor set siiestado={6}, siitipenv={7} 
                           where empresa={8} and cuenta={9} and numfra={10} and tipo_iva={11} 
                           and proaplicar=1 and pronodeduc=1", conexion, DB.SQLString(empresa), DB.SQLString(cuenta), DB.SQLString(numfra), DB.SQLString(tipo_iva), conexion, siiestado, siitipenv, DB.SQLString(empresa), DB.SQLString(cuenta), DB.SQLString(numfra), DB.SQLString(tipo_iva));

                aux = 0;
                // Adds the count reported through aux, so the log line after the loop gives the
                // total rows changed by the whole first pass.
                DB.SQLExec(strUpdate, out aux);
                contador += aux;
            }

            this._Log.SaveInfo(String.Format("ActualizarIvasoporProrrataEnviadosSII - Actualizados {0} registros en IVASOPOR con PROAPLICAR=.T. y PRONODEDUC=.T. y SIIESTADO=0 a partir de su registro respectivo con PROAPLICAR=.T. y PRONODEDUC=.F. con SIIESTADO>0", contador));

            // Both counters restart at zero so the next log line reports only the second pass.
            contador = 0;
            aux = 0;
            // Registros con proaplicar=.t. y pronodeduc=.t. y siiestado>0
            // Copiarse el estado en el registro equivalente donde proaplicar=.t. y pronodeduc=.f. siiestado=0
            foreach (DataRow drow in dtIvasoprorrata2.Rows)
            {
                empresa = Convert.ToString(drow["empresa"]);
                cuenta = Convert.ToString(drow["cuenta"]);
                numfra = Convert.ToString(drow["numfra"]);
                tipo_iva = Convert.ToString(drow["tipo_iva"]);
                siiestado = Convert.ToInt32(drow["siiestado"]);
                siitipenv = Convert.ToInt32(drow["siitipenv"]);
                // This is the first-pass statement with pronodeduc 0 and 1 exchanged. The partner
                // that is checked and updated here is the pronodeduc=0 row.
                string strUpdate = String.Format(@"if exists (select empresa,cuenta,numfra,tipo_iva from [{0}].dbo.ivasopor 
                           where empresa={1} and cuenta={2} and numfra={3} and tipo_iva={4} 
                           and proaplicar=1 and pronodeduc=0 and siiestado=0) 
                           update [{5}].dbo.ivasopor set siiestado={6}, siitipenv={7} 
                           where empresa={8} and cuenta={9} and numfra={10} and tipo_iva={11} 
                           and proaplicar=1 and pronodeduc=0", conexion, DB.SQLString(empresa), DB.SQLString(cuenta), DB.SQLString(numfra), DB.SQLString(tipo_iva), conexion, siiestado, siitipenv, DB.SQLString(empresa), DB.SQLString(cuenta), DB.SQLString(numfra), DB.SQLString(tipo_iva));

                aux = 0;
                DB.SQLExec(strUpdate, out aux);
                contador += aux;
            }

            this._Log.SaveInfo(String.Format("ActualizarIvasoporProrrataEnviadosSII - Actualizados {0} registros en IVASOPOR con PROAPLICAR=.T. y PRONODEDUC=.F. y SIIESTADO=0 a partir de su registro respectivo con PROAPLICAR=.T. y PRONODEDUC=.T. con SIIESTADO>0", contador));
            
            this._Log.SaveInfo("ActualizarIvasoporProrrataEnviadosSII - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// Fetches the conexion column of the group's ejercici rows with predet=1, ordered by ruta
        /// descending. The common database is "COMU" plus the group code; for example, group 05
        /// queries [COMU05].dbo.ejercici.
        /// </summary>
        private void ObtenerEjerciciosPredet(string tcGrupo, ref DataTable dtEjercicios)
        {
            string tcDb = "COMU" + tcGrupo;
            string query = "Select conexion From [" + tcDb + "].dbo.ejercici where predet=1 order by ruta desc";

            // The ref parameter is reassigned, so the table object the caller passed in is
            // replaced rather than filled.
            dtEjercicios = new DataTable();

            DB.SQLExec(query, ref dtEjercicios);
        }
        /// <summary>
        /// For each group, rewrites one path text inside the DESKTOP column of USRDESKTOP rows
        /// whose ID is 1000 or more. It then logs how many rows each common database reported.
        /// </summary>
        private void CheckDesktops()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso de revisión de escritorios");

            string DesktopPathFrom = "A\\u0026sientos/Entrada de asientos";
            string DesktopPathTo = "A\\u0026sientos/Asientos contables";
            // Unlike the other drivers, this loads groups only when _GruposEmp is null or empty.
            // It therefore reuses a list that an earlier step left in the same instance.
            CargarGrupos();
            
            foreach (string tcGrupo in _GruposEmp)
            {
                int numeroUpdates = 0; ;
                string tcDB = "COMU" + tcGrupo;
                // The cast to varchar(max) gives REPLACE a type it accepts even if DESKTOP is a
                // legacy text column. Every row with ID >= 1000 is rewritten, including rows that
                // do not contain the pattern, so numeroUpdates counts all of them, not only the
                // changed ones.
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDB, "USRDESKTOP") + @" 
                                  SET [DESKTOP] = REPLACE(cast(DESKTOP as varchar(max)), '" + DesktopPathFrom + "', '" + DesktopPathTo + @"')   
                                where ID >= 1000", out numeroUpdates);
                this._Log.SaveInfo(String.Format("En el comunes {0} se han actualizado {1} registros", tcDB, numeroUpdates));
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso de revisión de escritorios");
        }
        /// <summary>
        /// Loads the group codes only when none are held yet, so calling it again does not query
        /// again.
        /// </summary>
        private void CargarGrupos()
        {
            string tcResult = "";
            string tcMsgErr = "";
            if (this._GruposEmp == null || this._GruposEmp.Count == 0)
            {
                GrupoempTools._Obtener_Numero_Grupos(out tcResult, out tcMsgErr, out this._GruposEmp);
            }
        }
        /// <summary>
        /// Adds a FILECHECK column to SN_SincLog in every ejercici database of every group.
        /// DB.SQLExisteCampo guards each database, so a rerun changes nothing where the column
        /// already exists.
        /// </summary>
        private void CrearCampoFileCheckSNSincLog()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearCampoFileCheckSNSincLog");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearCampoFileCheckSNSincLog(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearCampoFileCheckSNSincLog");
        }
        private void CrearCampoFileCheckSNSincLog(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("CrearCampoFileCheckSNSincLog - Inicio Grupo " + tcGrupo);

            // Me vuelvo a cargar todos los ejercicios... 
            DataTable dt = new DataTable();
            // Unlike ObtenerEjerciciosPredet, this returns every ejercici row, not only the
            // default one.
            this.ObtenerTodosEjercicios(tcGrupo, ref dt);

            foreach (DataRow item in dt.Rows)
            {
                string conexion = item["conexion"].ToString().Trim();

                this._Log.SaveInfo("CrearCampoFileCheckSNSincLog - Inicio Ejercicio : " + conexion);

                if (!DB.SQLExisteCampo(conexion, "SN_SincLog", "FILECHECK"))
                {
                    // FILECHECK is created as CHAR(64) with a case-sensitive, accent-insensitive
                    // collation. It is NOT NULL with default '', so existing rows receive an empty
                    // string when the column is added.
                    this.CreateDBCampo(conexion, "SN_SincLog", "FILECHECK", "CHAR(64) COLLATE Modern_Spanish_CS_AI", "''");
                }

                this._Log.SaveInfo("CrearCampoFileCheckSNSincLog - Fin Ejercicio " + conexion);
            }

            this._Log.SaveInfo("CrearCampoFileCheckSNSincLog - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each group, adds a SELLO bit column to FC_TERM and FC_TERMEMP in the database of the
        /// module row named FACTUCERT.
        /// </summary>
        private void CrearCamposSello()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearCampoSelloFC_TERM");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearCamposSello(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearCampoSelloFC_TERM");
        }
        private void CrearCamposSello(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("CrearCampoSelloFC_TERM - Inicio Grupo " + tcGrupo);

            // Me vuelvo a cargar todos los modulos... 
            DataTable dt = new DataTable();
            this.ObtenerTodosLosModulos(tcGrupo, ref dt);

            foreach (DataRow item in dt.Rows)
            {
                // Only the FACTUCERT row is processed. The comparison uses the trimmed name and is
                // case-sensitive in C#, so a lower-case 'factucert' row would be skipped.
                if (item["nombre"].ToString().Trim() != "FACTUCERT")
                {
                    continue;
                }

                // The target database comes from nom_conex here, not from a conexion column.
                string nom_conex = item["nom_conex"].ToString().Trim();

                this._Log.SaveInfo("CrearCampoSello FC_TERM - Inicio módulo : " + nom_conex);

                // Each table is checked on its own, so a database that already has SELLO on only
                // one of the two tables gets it added on the other.
                if (!DB.SQLExisteCampo(nom_conex, "FC_TERM", "SELLO"))
                {
                    // The default "(0)" becomes DEFAULT ((0)) in CreateDBCampo, so existing rows
                    // read 0 once the BIT NOT NULL column is added.
                    this.CreateDBCampo(nom_conex, "FC_TERM", "SELLO", "BIT", "(0)");
                }


                this._Log.SaveInfo("CrearCampoSello FC_TERM - Fin módulo " + nom_conex);

                this._Log.SaveInfo("CrearCampoSello FC_TERMEMP - Inicio módulo : " + nom_conex);


                if (!DB.SQLExisteCampo(nom_conex, "FC_TERMEMP", "SELLO"))
                {
                    this.CreateDBCampo(nom_conex, "FC_TERMEMP", "SELLO", "BIT", "(0)");
                }

                this._Log.SaveInfo("CrearCampoSello FC_TERMEMP - Fin módulo " + nom_conex);
            }

            this._Log.SaveInfo("CrearCampoSelloFC_TERM - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// Works like ObtenerEjerciciosPredet but without the predet filter: it returns every
        /// ejercici row of the group, highest ruta first, in a newly created table.
        /// </summary>
        private void ObtenerTodosEjercicios(string tcGrupo, ref DataTable dtEjercicios)
        {
            string tcDb = "COMU" + tcGrupo;
            string query = "Select conexion From [" + tcDb + "].dbo.ejercici order by ruta desc";

            dtEjercicios = new DataTable();

            DB.SQLExec(query, ref dtEjercicios);
        }
        /// <summary>
        /// Replaces dtModulos with the nombre and nom_conex of every row in the group's modulos
        /// table, ordered by nom_conex descending.
        /// </summary>
        private void ObtenerTodosLosModulos(string tcGrupo, ref DataTable dtModulos)
        {
            string tcDb = "COMU" + tcGrupo;
            string query = "Select nombre, nom_conex From [" + tcDb + "].dbo.modulos order by nom_conex desc";

            dtModulos = new DataTable();

            DB.SQLExec(query, ref dtModulos);
        }
        /// <summary>
        /// Builds an ALTER TABLE ADD for one column and returns DB.SQLExec's success flag. A blank
        /// defaultValue makes the column nullable with no default. Any other value makes it NOT
        /// NULL with a named default, e.g. D1, FC_TERM, SELLO, BIT and (0) give ADD SELLO BIT NOT
        /// NULL CONSTRAINT [df__D1__FC_TERM__SELLO] DEFAULT ((0)). defaultValue is raw SQL, so text
        /// defaults must arrive quoted, as "''" is.
        /// </summary>
        private Boolean CreateDBCampo(string bbdd, string tabla, string nuevoCampo, string typeCampo, string defaultValue)
        {
            string command = " ALTER TABLE " + DB.SQLDatabase(bbdd, tabla) + " ADD " + nuevoCampo + " " + typeCampo;
            if (String.IsNullOrWhiteSpace(defaultValue))
            {
                command = command + " NULL";
            }
            else
            {
                command = command + " NOT NULL CONSTRAINT [df__" + bbdd + "__" + tabla + "__" + nuevoCampo + "] DEFAULT (" + defaultValue + ")";
            }
            return DB.SQLExec(command);
        }
        /// <summary>
        /// Adds the MENU50 entry with ID 92560 under parent 92500 in each group's common database,
        /// unless a row with that ID already exists.
        /// </summary>
        private void CrearEntradaMenuSageConnect()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearEntradaMenuSageConnect");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearEntradaMenuSageConnect(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearEntradaMenuSageConnect");
        }
        private void CrearEntradaMenuSageConnect(string tcGrupo)
        {
            this._Log.SaveInfo("CrearEntradaMenuSageConnect - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla10 = "MENU50";
            string query10 = "SELECT * FROM " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE ID = 92560";
            DataTable dt10 = new DataTable();

            DB.SQLExec(query10, ref dt10);

            // The existence test checks the ID only, so a row already at 92560 is left unchanged
            // even if its other columns differ.
            if (dt10.Rows.Count == 0)
            {
                // CHECKSUM is inserted as a fixed literal here. It is not recomputed the way the
                // entries of CrearEntradaMenuSageExpenses are.
                DB.SQLExec("insert into " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
                "([ID],[PARENT],[NOMBRE],[PANTALLA],[MODULO],[NET],[CONDICION],[EXPRESION],[CHECKSUM],[SOLUCION],[SMALLPROF]) " +
                 "values(92560,92500,'Sage Connect','_AbrirSageConnectWeb()','SAGE CONNECT',1,'wl_einvoice','','d5ba0cc6337066229f2f62aadbc436cc3fa22758',0,0)");
            }

            this._Log.SaveInfo("CrearEntradaMenuSageConnect - Fin Grupo " + tcGrupo);
        }
        private void CrearEntradaMenuSageExpenses()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearEntradaMenuSageExpenses");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearEntradaMenuSageExpenses(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearEntradaMenuSageExpenses");
        }
        /// <summary>
        /// Rebuilds one module's MENU50 entries. It deletes every row of that module, inserts a
        /// top-level row (ID 92700, PARENT 0) with three children (92710, 92750, 92760), then
        /// recomputes each row's checksum. Deleting first keeps a rerun from duplicating the
        /// entries.
        /// </summary>
        private void CrearEntradaMenuSageExpenses(string tcGrupo)
        {
            this._Log.SaveInfo("CrearEntradaMenuSageExpenses - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla10 = "MENU50";
            // UPPER makes the delete catch the module name in any letter case.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE UPPER(MODULO) = 'SAGE EXPENSES'");


            DataTable dt = new DataTable();
            // The four INSERTs go in one batch separated by semicolons. CHECKSUM starts empty and
            // is filled by the loop below.
            DB.SQLExec(string.Empty +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([ID], [PARENT], [NOMBRE], [PANTALLA], [MODULO], [NET], [CONDICION], [EXPRESION], [CHECKSUM], [SOLUCION], [SMALLPROF]) " +
            "VALUES(92700, 0, '&Archivos', '', 'SAGE EXPENSES', 1, 'wl_expenses', '', '', 0, 0); " +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([ID], [PARENT], [NOMBRE], [PANTALLA], [MODULO], [NET], [CONDICION], [EXPRESION], [CHECKSUM], [SOLUCION], [SMALLPROF]) " +
            "VALUES(92710, 92700, 'Conectar empresa', '_SageExpensesConectarEmpresa()', 'SAGE EXPENSES', 1, 'wl_expenses', '', '', 0, 0); " +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([ID], [PARENT], [NOMBRE], [PANTALLA], [MODULO], [NET], [CONDICION], [EXPRESION], [CHECKSUM], [SOLUCION], [SMALLPROF]) " +
            "VALUES(92750, 92700, 'Importar gastos', '_SageExpensesImportarGastos()', 'SAGE EXPENSES', 1, 'wl_expenses', '', '', 0, 0); " +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([ID], [PARENT], [NOMBRE], [PANTALLA], [MODULO], [NET], [CONDICION], [EXPRESION], [CHECKSUM], [SOLUCION], [SMALLPROF]) " +
            "VALUES(92760, 92700, 'Sage Expenses', '_AbrirSageExpensesWeb()', 'SAGE EXPENSES', 1, 'wl_expenses', '', '', 0, 0); "
            );

            // Rereads the just-inserted rows with the same case-insensitive filter to get their
            // id, nombre and condicion.
            DB.SQLExec("select * from " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE UPPER(MODULO) = 'SAGE EXPENSES'", ref dt);
            foreach (DataRow item in dt.Rows)
            {
                // Criptografia.GenerarChecksumOpciones derives the checksum from the trimmed
                // nombre and condicion, so it must be recomputed whenever either of those changes.
                // The row is addressed by its id.
                DB.SQLExec("UPDATE " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
                "SET checksum = " + DB.SQLString(Criptografia.GenerarChecksumOpciones(Convert.ToString(item["nombre"]).Trim(), Convert.ToString(item["condicion"]).Trim())) + " " +
                "WHERE id = " + Convert.ToString(item["id"]));
            }

            this._Log.SaveInfo("CrearEntradaMenuSageExpenses - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// Public driver that replaces the TIPOSIMP rows with CODIGO 31 and 32 in each group's
        /// common database.
        /// </summary>
        public void CrearRegistrosComunesTiposImp()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearRegistrosComunesTiposImp");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearRegistrosComunesTiposImp(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearRegistrosComunesTiposImp");
        }
        private void CrearRegistrosComunesTiposImp(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("CrearRegistrosComunesTiposImp - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla10 = "TIPOSIMP";
            // Deleting both codes first makes the step repeatable. After a run each code has
            // exactly one row with the values below, as long as the insert batch succeeds.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE CODIGO=31 OR CODIGO=32");

            DataTable dt = new DataTable();
            // Two INSERTs in one batch, with DESCRIP padded with trailing spaces. The two rows
            // differ only in PORC_IMP (1.00 and 0.70) and IGIC_IMPLI (0 and 1).
            DB.SQLExec(" " +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([CODIGO], [DESCRIP], [PORC_IMP], [TIPO], [CERO], [NOSUJETO], [IGIC_IMPLI], [PORC_REC], [ACTIVO], [POR_REAL]) " +
            "VALUES(31, 'Especifico                                                                                          ', 1.00, 1, 0, 0, 0, 0.00, 1, 1.00) " +
            "INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + " " +
            "([CODIGO], [DESCRIP], [PORC_IMP], [TIPO], [CERO], [NOSUJETO], [IGIC_IMPLI], [PORC_REC], [ACTIVO], [POR_REAL]) " +
            "VALUES(32, 'Especifico                                                                                          ', 0.70, 1, 0, 0, 1, 0.00, 1, 1.00) "
            );

            this._Log.SaveInfo("CrearRegistrosComunesTiposImp - Fin Grupo " + tcGrupo);
        }
        private void CrearEntradaFormsNet()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso CrearEntradaFormsNet");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.CrearEntradaFormsNet(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso CrearEntradaFormsNet");
        }
        /// <summary>
        /// Adds the FORMSNET row for FORMVFP AUTOFACTURA, pointing to a .NET form class, when no
        /// row with that FORMVFP exists.
        /// </summary>
        private void CrearEntradaFormsNet(string tcGrupo)
        {
            this._Log.SaveInfo("CrearEntradaFormsNet - Inicio Grupo " + tcGrupo);

            DataTable dt = new DataTable();

            string tcDb = "COMU" + tcGrupo;
            string tcTabla10 = "FORMSNET";

            // The lookup value is sent as a typed Char parameter through DB.SQLExecParams instead
            // of being concatenated into the query text.
            List<DB.QueryParams> queryParams = new List<DB.QueryParams>();
            queryParams.Add(new DB.QueryParams("@FORMVFP", "AUTOFACTURA", SqlDbType.Char));

            DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE FORMVFP = @FORMVFP", ref dt, queryParams);
            if (dt.Rows.Count == 0)
            {
                // The row is inserted with S50=1, a single-space GUID_ID and the other flags at 0.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla10) + "([FORMVFP],[FORMNET],[EQUIVFP],[ZALLAVIA],[MURANO],[STANDALONE],[GUID_ID],[S50]) " +
                "values('AUTOFACTURA','brinoria.docsven.Forms.frmDocVentaFraAutoFactura',0,0,0,0,' ',1)");
            }

            this._Log.SaveInfo("CrearEntradaFormsNet - Fin Grupo " + tcGrupo);
        }
        private void ModificarCampoShortcutMenu50()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ModificarCampoShortcutMenu50");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.ModificarCampoShortcutMenu50(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ModificarCampoShortcutMenu50");
        }
        /// <summary>
        /// For each group, assigns keyboard shortcuts to eight MENU50 entries, matched by ID.
        /// </summary>
        private void ModificarCampoShortcutMenu50(string tcGrupo)
        {
            this._Log.SaveInfo("ModificarCampoShortcutMenu50 - Inicio Grupo " + tcGrupo);

            // These are parallel lists: entry i of ids goes with entry i of shortcuts. For
            // example, ids[0]=1010 gets "Ctrl+Mayús.+A" and ids[7]=5420 gets "Ctrl+Mayús.+T". Both
            // lists must keep the same length and order, because the loop indexes shortcuts by
            // position in ids.
            List<int> ids = new List<int>() { 1010, 3810, 3820, 3830, 5460, 10020, 10550, 5420 };
            List<string> shortcuts = new List<string> { "Ctrl+Mayús.+A", "Ctrl+Mayús.+X", "Ctrl+Mayús.+Y", "Ctrl+Mayús.+Z", "Ctrl+Mayús.+F", "Ctrl+Mayús.+C", "Ctrl+Mayús.+G", "Ctrl+Mayús.+T" };

            string tcDb = "COMU" + tcGrupo;
            string tcTabla10 = "MENU50";
            // String.Join turns the list into "1010,3810,3820,3830,5460,10020,10550,5420" for the
            // IN clause.
            string query10 = "SELECT * FROM " + DB.SQLDatabase(tcDb, tcTabla10) + " WHERE ID IN (" + String.Join(",", ids) + ") ORDER BY ID";
            DataTable dt10 = new DataTable();

            DB.SQLExec(query10, ref dt10);

            // If none of the listed IDs is present there is nothing to update, and the loop is
            // skipped.
            if (dt10.Rows.Count > 0)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    // DataTable.Select filters the loaded rows in memory, so IDs missing from
                    // MENU50 get no UPDATE at all.
                    if (dt10.Select("ID = " + ids[i].ToString()).Length > 0)
                    {
                        // The shortcut text is placed between single quotes as it stands. None of
                        // the listed values contains a quote.
                        DB.SQLExec("UPDATE " + DB.SQLDatabase(tcDb, tcTabla10) +
                           " SET SHORTCUT = '" + shortcuts[i] + "' WHERE ID = " + ids[i]);
                    }
                }
            }

            this._Log.SaveInfo("ModificarCampoShortcutMenu50 - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each group, deletes one CONFIG row in the common database, then rebuilds the
        /// ARTICULO column and the primary key of ART_FOTO in every ejercici database.
        /// </summary>
        private void ModificarTablaArtFoto()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ModificarTablaArtFoto");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.EliminarRegistroConfig(item);
                this.ModificarTablaArtFotoGrupo(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ModificarTablaArtFoto");
        }
        private void ModificarTablaArtFotoGrupo(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("ModificarTablaArtFoto - Inicio Grupo " + tcGrupo);

            // Me vuelvo a cargar todos los ejercicios... 
            DataTable dt = new DataTable();
            this.ObtenerTodosEjercicios(tcGrupo, ref dt);

            foreach (DataRow item in dt.Rows)
            {
                string conexion = item["conexion"].ToString().Trim();

                this._Log.SaveInfo("ModificarTablaArtFoto - Inicio Ejercicio : " + conexion);
                // The target type is CHAR(20) with a case-sensitive, accent-insensitive collation.
                // The 20 passed here is also the length limit that ModifyDBCampo checks against.
                this.ModifyDBCampo(conexion, "ART_FOTO", "ARTICULO", "[CHAR] (20) COLLATE Modern_Spanish_CS_AI", 20);

                this._Log.SaveInfo("ModificarTablaArtFoto - Fin Ejercicio " + conexion);
            }
            // Releases the ejercici table through FUNCTIONS._DisposeDatatable once every database
            // of the group is processed.
            FUNCTIONS._DisposeDatatable(dt);

            this._Log.SaveInfo("ModificarTablaArtFoto - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// Changes one column's type and rebuilds ART_FOTO's primary key around it, returning the
        /// result of the final batch. It returns false without changes when the column is not found
        /// (length 0), when its max_length exceeds tnLong, or when no single unique index covers
        /// it. With tnLong 20, lengths 12 and 20 are processed and 30 is skipped, so a rerun on a
        /// converted table repeats the rebuild.
        /// </summary>
        private Boolean ModifyDBCampo(string tcDb, string tcTabla, string tcCampo, string typeCampo, int tnLong)
        {
            // max_length in sys.columns is a byte count, which for a non-Unicode CHAR column
            // equals the declared length.
            int tnLongActual = this.GetLongitudCampo(tcDb, tcTabla, tcCampo);
            if (tnLongActual == 0 || tnLongActual > tnLong)
            {
                return false;
            }
            // The unique index or key found here is the constraint that the batch below drops by
            // name.
            string tcIndice = this.GetIndiceCampo(tcDb, tcTabla, tcCampo);
            if (String.IsNullOrWhiteSpace(tcIndice))
            {
                return false;
            }
            this._Log.SaveInfo("ModificarTablaArtFoto - Base de datos " + tcDb);


            // USE switches this batch to tcDb, so the DROP INDEX resolves dbo and tcTabla inside
            // that database. The index name primary2 is fixed.
            string command = "USE [" + tcDb + "]; " + Environment.NewLine;
            command = command + "DROP INDEX [dbo].[" + tcTabla + "].[primary2];" + Environment.NewLine;
            // A failure to drop primary2, for instance when no such index exists, is only logged.
            // The method then goes on to the key rebuild.
            if (DB.SQLExec(command))
            {
                this._Log.SaveInfo("ModificarTablaArtFoto - Base de datos " + tcDb + " eliminado indice.");
            }
            else
            {
                this._Log.SaveInfo("ModificarTablaArtFoto - Base de datos " + tcDb + " error eliminando indice: " + DB.Error_Message);
            }

            // The constraint has to be dropped before ALTER COLUMN, because SQL Server will not
            // alter a column that belongs to a key. The three statements go in one batch. The key
            // is recreated as a clustered primary key on ARTICULO, IMAGEN and LINEA in filegroup
            // zallaviad, named from the lower-cased database, for example
            // pk__d1__art_foto__artimalin.
            command = "ALTER TABLE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " DROP CONSTRAINT [" + tcIndice + "]; " + Environment.NewLine;
            command = command + "ALTER TABLE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " ALTER COLUMN [" + tcCampo + "] " + typeCampo + " NOT NULL;" + Environment.NewLine;
            command = command + "ALTER TABLE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " ADD CONSTRAINT [pk__" + tcDb.ToLower() + "__art_foto__artimalin]  " +
                "PRIMARY KEY CLUSTERED ( [ARTICULO] ASC,  [IMAGEN] ASC,  [LINEA] ASC) " +
                "WITH ( STATISTICS_NORECOMPUTE = OFF,  IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)  ON [zallaviad]";

            // The drop, the column change and the new key run as one batch. The outcome and
            // DB.Error_Message are logged either way.
            Boolean execCommand = DB.SQLExec(command);
            if (execCommand)
            {
                this._Log.SaveInfo("ModificarTablaArtFoto - Base de datos " + tcDb + " correcto.");
            }
            else
            {
                this._Log.SaveInfo("ModificarTablaArtFoto - Base de datos " + tcDb + " error : " + DB.Error_Message);
            }
            return execCommand;
        }
        /// <summary>
        /// Returns max_length for the column, matching table and column names case-insensitively
        /// through UPPER. It returns 0 when the query yields no row, more than one row (for
        /// example, the same table name in two schemas), or NULL.
        /// </summary>
        private int GetLongitudCampo(string tcDb, string tcTabla, string tcCampo)
        {
            int lonActual = 0;
            string strComm = "select max_length as longitud from [" + tcDb + "].sys.columns col " +
                "inner join [" + tcDb + "].sys.tables tab on col.object_id = tab.object_id " + 
                "where upper(tab.name)=" + DB.SQLString(tcTabla.ToUpper()) + " and upper(col.name)=" + DB.SQLString(tcCampo.ToUpper());
            DataTable dt = new DataTable();
            DB.SQLExec(strComm, ref dt);
            if (dt != null && dt.Rows.Count == 1)
            {
                lonActual = (dt.Rows[0]["longitud"] == DBNull.Value) ? 0 : Convert.ToInt32(dt.Rows[0]["longitud"]);
            }
            FUNCTIONS._DisposeDatatable(dt);
            return lonActual;
        }
        /// <summary>
        /// Returns the name of a unique index that includes the column, or an empty string.
        /// ind.type &gt; 0 excludes the heap entry, and is_unique = 1 keeps primary keys and unique
        /// indexes. A name is returned only when exactly one row matches, so a column in two unique
        /// indexes yields empty and ModifyDBCampo skips the table.
        /// </summary>
        private string GetIndiceCampo(string tcDb, string tcTabla, string tcCampo)
        {
            string nameIndice = string.Empty;
            string strComm = "SELECT ind.name as indice " +
                                "FROM [" + tcDb + "].sys.indexes ind " +
                                "INNER JOIN [" + tcDb + "].sys.index_columns ic ON  ind.object_id = ic.object_id and ind.index_id = ic.index_id " +
                                "INNER JOIN [" + tcDb + "].sys.columns col ON ic.object_id = col.object_id and ic.column_id = col.column_id " +
                                "INNER JOIN [" + tcDb + "].sys.tables t ON ind.object_id = t.object_id " +
                                "WHERE UPPER(t.name) = " + DB.SQLString(tcTabla.ToUpper()) + " and " +
                                      "upper(col.name) = " + DB.SQLString(tcCampo.ToUpper()) + " and " +
                                      "ind.type > 0 and ind.is_unique = 1";
            DataTable dt = new DataTable();
            DB.SQLExec(strComm, ref dt);
            if (dt != null && dt.Rows.Count == 1)
            {
                nameIndice = (dt.Rows[0]["indice"] == DBNull.Value) ? "" : Convert.ToString(dt.Rows[0]["indice"]);
            }
            FUNCTIONS._DisposeDatatable(dt);
            return nameIndice;
        }
        /// <summary>
        /// Deletes the CONFIG row whose CLAVE, DB, FICHERO and NOMBRE match. The values are
        /// compared in upper case, so the stored letter case does not matter.
        /// </summary>
        private void EliminarRegistroConfig(string tcGrupo)
        {
            string tcDb = "COMU" + tcGrupo;
            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(tcDb, "CONFIG") + " \r\n                              where UPPER(CLAVE) = 'ARTICULO' and UPPER(DB) = 'GESTION' and UPPER(FICHERO)='ART_FOTO' and UPPER(NOMBRE)='ARTICULO'");
        }
        private void InsertarProcesosDeRecalculoDeFacturas()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso InsertarProcesosDeRecalculoDeFacturas");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.InsertarProcesosDeRecalculoDeFacturas(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso InsertarProcesosDeRecalculoDeFacturas");
        }
        /// <summary>
        /// Installs four invoice recalculation processes in LISTADOS: purchases and sales, each
        /// with the Contabilizar option off or on. Only the presence of the FACCOMRECALC row with
        /// S50=1 is tested. If it exists, none of the four is written again; if it is missing, all
        /// four are inserted even if the others already exist.
        /// </summary>
        private void InsertarProcesosDeRecalculoDeFacturas(string tcGrupo)
        {
            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "LISTADOS";

            // Clears rows of the recalculation class whose S50 is not 1 before the inserts. Rows
            // with S50=1 are kept.
            string deleteQuery = "DELETE FROM " + DB.SQLDatabaseReal(tcDb, tcTabla) + " WHERE CLASE = 'brinoria.listados.Procesos.RecalculoFacturas' AND S50 <> 1";
            // Each INSERT stores a form layout as XML in FORM, and all four set S50=1, so after a
            // run the check below finds FACCOMRECALC. This purchase variant sets the Ventas and
            // Contabilizar checkbox defaults to .F. and .F.
            string insertRecalculoCompra = @"INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) + @" ([ID], [PANTALLA], [NOMBRE], [FORM], [CLASE], [CLASEPADRE], [ADICIONAL], [TIPO], [FINAL], [ZALLAVIA], [MURANO], [STANDALONE], [S50], [SELIVA], [AD_S50_NET], [PERS], [PERSMODULO], [GUID_ID], [CONDICION], [CHECKSUM], [FIRMA], [TAREA], [MULTIEJER], [SOLUCION], [SMALLPROF], [UPDATE], [VISTA], [SOLOFACTU]) VALUES (0, N'FACCOMRECALC                  ', N'Recalcular Facturas Compra                        ', N'<?xml version=""1.0"" encoding=""Windows-1252"" standalone=""yes""?>
<VFPData>
<curxmlform><objecte_base>Formulari</objecte_base><nom_objecte>Formulari</nom_objecte><height>520</height><width>520</width><caption>Recalcularfacturascompra</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>filtro_base</objecte_base><nom_objecte>filtro_opcion</nom_objecte><top>460</top><left>40</left><height>156</height><width>484</width><caption>Opciones</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>465</top><left>40</left><height>30</height><width>330</width><caption>Ventas</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.F.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>475</top><left>40</left><height>30</height><width>330</width><caption>Contabilizar</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.F.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
</VFPData>', N'brinoria.listados.Procesos.RecalculoFacturas                                                                                                           ', N'brinoria.listados.Clases.Procesos                                                                                                                      ', N'                                                                                                                                                      ', 2, 2, 0, 0, 0, 1, 0, 1, 0, N'Todos                         ', N'AF647889-9241-4F45-BAE1-C4BE2BD95DF1              ', N'                                                                                                                                                                                                                                                          ', 'a741943ab485e36b896538d3f387f212cd430137', N'                                                                                                                                                                                                                                                          ', 0, 0, 2, 1000, N'{""_Url"":"""",""_Usuario"":"""",""_Password"":""b9d11b2ed77a463ab6f85b63084d6e81z96/YwF6RJuuV9iG80aYizw1eU/QS6/5zc+VaU189AE="",""_Carpeta"":"""",""_Fichero"":""""}', 1, 1)";
            // Purchase variant with recalculation and Contabilizar. Ventas defaults to .F.,
            // Contabilizar to .T., and the layout positions are shifted.
            string insertRecalculoYContabilizarCompra = @"INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) + @" ([ID], [PANTALLA], [NOMBRE], [FORM], [CLASE], [CLASEPADRE], [ADICIONAL], [TIPO], [FINAL], [ZALLAVIA], [MURANO], [STANDALONE], [S50], [SELIVA], [AD_S50_NET], [PERS], [PERSMODULO], [GUID_ID], [CONDICION], [CHECKSUM], [FIRMA], [TAREA], [MULTIEJER], [SOLUCION], [SMALLPROF], [UPDATE], [VISTA], [SOLOFACTU]) VALUES (0, N'FACCOMRECCON                  ', N'Recalcular y Contabilizar Facturas Compra         ', N'<?xml version=""1.0"" encoding=""Windows-1252"" standalone=""yes""?>
<VFPData>
<curxmlform><objecte_base>Formulari</objecte_base><nom_objecte>Formulari</nom_objecte><height>520</height><width>520</width><caption>Recalcularycontabilizarfacturascompra</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>filtro_base</objecte_base><nom_objecte>filtro_opcion</nom_objecte><top>550</top><left>40</left><height>156</height><width>484</width><caption>Opciones</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>555</top><left>40</left><height>30</height><width>330</width><caption>Ventas</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.F.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>565</top><left>40</left><height>30</height><width>330</width><caption>Contabilizar</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.T.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
</VFPData>', N'brinoria.listados.Procesos.RecalculoFacturas                                                                                                           ', N'brinoria.listados.Clases.Procesos                                                                                                                      ', N'                                                                                                                                                      ', 2, 2, 0, 0, 0, 1, 0, 1, 0, N'Todos                         ', N'76C17B64-92C6-475D-81EC-0647797E34B8              ', N'                                                                                                                                                                                                                                                          ', '9c9cb6d97fd07da29cdd9902d9b508e091b956c7', N'                                                                                                                                                                                                                                                          ', 0, 0, 2, 1000, N'{""_Url"":"""",""_Usuario"":"""",""_Password"":""b6e98888213d427c806ec521f68a5dddsIrrRMpe6TuoA1KjGZ4lpmDdwrHzWOaBLxvAFFYsTck="",""_Carpeta"":"""",""_Fichero"":""""}', 1, 1)";
            // Sales variant. Ventas defaults to .T. and Contabilizar to .F., with the same
            // positions as the first purchase variant.
            string insertRecalculoVenta = @"INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) + @" ([ID], [PANTALLA], [NOMBRE], [FORM], [CLASE], [CLASEPADRE], [ADICIONAL], [TIPO], [FINAL], [ZALLAVIA], [MURANO], [STANDALONE], [S50], [SELIVA], [AD_S50_NET], [PERS], [PERSMODULO], [GUID_ID], [CONDICION], [CHECKSUM], [FIRMA], [TAREA], [MULTIEJER], [SOLUCION], [SMALLPROF], [UPDATE], [VISTA], [SOLOFACTU]) VALUES (0, N'FACVENRECALC                  ', N'Recalcular Facturas Venta                         ', N'<?xml version=""1.0"" encoding=""Windows-1252"" standalone=""yes""?>
<VFPData>
<curxmlform><objecte_base>Formulari</objecte_base><nom_objecte>Formulari</nom_objecte><height>520</height><width>520</width><caption>Recalcularfacturasventa</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>filtro_base</objecte_base><nom_objecte>filtro_opcion</nom_objecte><top>460</top><left>40</left><height>156</height><width>484</width><caption>Opciones</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>465</top><left>40</left><height>30</height><width>330</width><caption>Ventas</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.T.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>475</top><left>40</left><height>30</height><width>330</width><caption>Contabilizar</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.F.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
</VFPData>', N'brinoria.listados.Procesos.RecalculoFacturas                                                                                                           ', N'brinoria.listados.Clases.Procesos                                                                                                                      ', N'                                                                                                                                                      ', 2, 2, 0, 0, 0, 1, 0, 1, 0, N'Todos                         ', N'12089669-C826-4E6A-9CE6-0E60DB64A1AA              ', N'                                                                                                                                                                                                                                                          ', '736e158d9c12bb14072ae1038f2f9155777e57fd', N'                                                                                                                                                                                                                                                          ', 0, 0, 2, 1000, N'{""_Url"":"""",""_Usuario"":"""",""_Password"":""3c638b7223924031b359332e1e7aefc8U1GlihL++5MOGA9w29GBz+yECShDgmSS/DpKEEFOmG8="",""_Carpeta"":"""",""_Fichero"":""""}', 1, 1)";
            // Sales variant with Contabilizar. Both checkbox defaults are .T., and the layout
            // positions differ from the other three.
            string insertRecalculoYContabilizarVenta = @"INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) + @" ([ID], [PANTALLA], [NOMBRE], [FORM], [CLASE], [CLASEPADRE], [ADICIONAL], [TIPO], [FINAL], [ZALLAVIA], [MURANO], [STANDALONE], [S50], [SELIVA], [AD_S50_NET], [PERS], [PERSMODULO], [GUID_ID], [CONDICION], [CHECKSUM], [FIRMA], [TAREA], [MULTIEJER], [SOLUCION], [SMALLPROF], [UPDATE], [VISTA], [SOLOFACTU]) VALUES (0, N'FACVENRECCON                  ', N'Recalcular y Contabilizar Facturas Venta          ', N'<?xml version=""1.0"" encoding=""Windows-1252"" standalone=""yes""?>
<VFPData>
<curxmlform><objecte_base>Formulari</objecte_base><nom_objecte>Formulari</nom_objecte><height>520</height><width>520</width><caption>Recalcularycontabilizarfacturasventa</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>filtro_base</objecte_base><nom_objecte>filtro_opcion</nom_objecte><top>625</top><left>40</left><height>156</height><width>484</width><caption>Opciones</caption><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>630</top><left>40</left><height>30</height><width>330</width><caption>Ventas</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.T.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
<curxmlform><objecte_base>ewt_checkbox</objecte_base><nom_objecte>ewt_checkbox1</nom_objecte><top>640</top><left>40</left><height>30</height><width>330</width><caption>Contabilizar</caption><nombre_filtro>chkopcion</nombre_filtro><desde>ewt_checkbox1</desde><vdesde>.T.</vdesde><intervalo>false</intervalo><filtro_visible>false</filtro_visible><empresa/><mascara_n/></curxmlform>
</VFPData>', N'brinoria.listados.Procesos.RecalculoFacturas                                                                                                           ', N'brinoria.listados.Clases.Procesos                                                                                                                      ', N'                                                                                                                                                      ', 2, 2, 0, 0, 0, 1, 0, 1, 0, N'Todos                         ', N'39C7AE6D-4457-4F00-A4A8-C55CFF301F2F              ', N'                                                                                                                                                                                                                                                          ', '48e034899cafd2adbaa28eac50f06cbae7d27c0a', N'                                                                                                                                                                                                                                                          ', 0, 0, 2, 1000, N'{""_Url"":"""",""_Usuario"":"""",""_Password"":""7479c35645de4789abf4a0f9171091a68n26Fhc4ec/1aZymWv/0GZswpRmXFavf0RW3ditNtvo="",""_Carpeta"":"""",""_Fichero"":""""}', 1, 1)";

            this._Log.SaveInfo("InsertarProcesosDeRecalculoDeFacturas - Inicio Grupo " + tcGrupo);

            DataTable dt = new DataTable();
            // PANTALLA is stored padded with trailing spaces. SQL Server ignores trailing spaces
            // when comparing with =, so 'FACCOMRECALC' still matches the inserted value.
            string query = "SELECT * FROM " + DB.SQLDatabase(tcDb, tcTabla) + " WHERE PANTALLA = 'FACCOMRECALC' AND S50 = 1";

            DB.SQLExec(query, ref dt);
            if (dt.Rows.Count == 0)
            {
                // Each statement runs on its own, so a failing insert does not prevent the ones
                // after it.
                DB.SQLExec(deleteQuery);
                DB.SQLExec(insertRecalculoCompra);
                DB.SQLExec(insertRecalculoYContabilizarCompra);
                DB.SQLExec(insertRecalculoVenta);
                DB.SQLExec(insertRecalculoYContabilizarVenta);
            }
            this._Log.SaveInfo("InsertarProcesosDeRecalculoDeFacturas - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each group, updates the existing SOCIAL365 entries of TIPO 100 and 105, then adds
        /// the TIPO 109 entry if it is missing.
        /// </summary>
        private void ActualizarDatosSocial365()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ActualizarDatosSocial365");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.ActualizarDatosSocial365Grupo(item);
                this.CrearEntradasSocial365(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ActualizarDatosSocial365");
        }
        private void ActualizarDatosSocial365Grupo(string tcGrupo)
        {
            this._Log.SaveInfo("ActualizarDatosSocial365Grupo - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "SOCIAL365";

            // URL and OPCIONMNU are set on every TIPO 100 or 105 row across all empresas. Both
            // values are quoted through DB.SQLString.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + Environment.NewLine +
            " SET URL = " + DB.SQLString("https://portal.example") + ", OPCIONMNU = " + DB.SQLString("Portal My Sage") + Environment.NewLine +
            " WHERE TIPO = 100 OR TIPO = 105 ");

            this._Log.SaveInfo("ActualizarDatosSocial365Grupo - Fin Grupo " + tcGrupo);
        }
        private void CrearEntradasSocial365(string tcGrupo)
        {
            this._Log.SaveInfo("CrearEntradasSocial365 - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "SOCIAL365";
            string query = "SELECT * FROM " + DB.SQLDatabase(tcDb, tcTabla) + " WHERE TIPO = 109";

            DataTable dt = new DataTable();
            DB.SQLExec(query, ref dt);
            // The check covers TIPO 109 across all empresas, so one such row anywhere in the table
            // blocks the insert.
            if (dt.Rows.Count == 0)
            {
                // The row is inserted with EMPRESA of two spaces, fixed-width blank USUARIO and
                // PASSWORD, NULL ULT_SINC and menu text padded with spaces.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase(tcDb, tcTabla) + " " +
                "([EMPRESA], [TIPO], [USUARIO], [PASSWORD], [URL], [REFRESHTOKEN], [RESOURCEIDS], [CLIENTID], [CLOUDBCK], [CONTACT], [FRECUENCIA], [ULT_SINC], [OPCIONMNU], [SOLUCION], [SMALLPROF], [PERS]) " +
                "VALUES('  ', 109, '                                                                                                                                                                                                        ', '                                                                                                                                                                                                        ', 'https://u.example/es-es/                                                                                                                                                                                ', '', '', '', 0, 0, 0, NULL, 'Sage University                                                                                     ', 1, 10, 0)");
            }

            this._Log.SaveInfo("CrearEntradasSocial365 - Fin Grupo " + tcGrupo);
        }
        private void VaciarUsuarioPasswordSocial365()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso VaciarUsuarioPasswordSocial365");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.VaciarUsuarioPasswordSocial365Grupo(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso VaciarUsuarioPasswordSocial365");
        }
        private void VaciarUsuarioPasswordSocial365Grupo(string tcGrupo)
        {
            this._Log.SaveInfo("VaciarUsuarioPasswordSocial365Grupo - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "SOCIAL365";

            // Blanks USUARIO and PASSWORD only where EMPRESA is not blank. SQL Server ignores
            // trailing spaces in comparisons, so an EMPRESA made of spaces, such as the '  '
            // written by CrearEntradasSocial365, equals '' and is left alone. A NULL EMPRESA is
            // also skipped.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + Environment.NewLine +
            " SET USUARIO = '', PASSWORD = ''" + Environment.NewLine +
            " WHERE EMPRESA != '' ");

            this._Log.SaveInfo("VaciarUsuarioPasswordSocial365Grupo - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each group, moves two MENU50 entries out of IDs 5461 and 5462, then adds the new
        /// entry at 5461. The order matters: the insert runs only when no row has ID 5461, so
        /// without the move, the separator at 5461 would block it.
        /// </summary>
        private void ActualizarDatosMenuS50()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ActualizarDatosMenuS50");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.ActualizarDatosMenuS50(item);
                this.CrearEntradaMenuS50(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ActualizarDatosMenuS50");
        }
        private void ActualizarDatosMenuS50(string tcGrupo)
        {
            this._Log.SaveInfo("ActualizarDatosMenuS50 - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "MENU50";

            // Each move is guarded by NOMBRE as well as ID, so only the expected separator and the
            // 'Impresión documentos' row move. A different row at those IDs stays where it is.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET ID = 5465 \r\n                       WHERE ID = 5461 AND NOMBRE = '-'");

            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET ID = 5466 \r\n                        WHERE ID = 5462 AND NOMBRE = 'Impresión documentos'");

            this._Log.SaveInfo("ActualizarDatosMenuS50 - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// Inserts the entry with ID 5461 under parent 5400 when it is absent. It then recomputes
        /// CHECKSUM for every MENU50 row of the group, not only the new one.
        /// </summary>
        private void CrearEntradaMenuS50(string tcGrupo)
        {
            this._Log.SaveInfo("CrearEntradaMenuS50 - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "MENU50";

            string query = "SELECT * FROM " + DB.SQLDatabaseReal(tcDb, tcTabla) + " WHERE ID = 5461";

            DataTable dt = new DataTable();
            DB.SQLExec(query, ref dt);
            if (dt.Rows.Count == 0)
            {
                // CHECKSUM is inserted blank and filled by the loop below. CONDICION is the text
                // 'wl_autofacturacompras || EvaluarCondicion', which is one of the inputs to that
                // checksum.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) + @"
                                ([ID],[PARENT],[NOMBRE],[PANTALLA],[MODULO],[NET],[CONDICION],[EXPRESION],[CHECKSUM],[SOLUCION],[SMALLPROF])
                                VALUES(5461, 5400, N'Autofacturas', N'AUTOFACTURA', N'COMPRAS ', 1, N'wl_autofacturacompras || EvaluarCondicion', N'  ', N'  ', 0, 0)");
            }

            // Actualiza checksums
            DataTable dtAct = new DataTable();
            // Issues one UPDATE per MENU50 row, each keyed by id, so the time taken grows with the
            // size of the menu table.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(tcDb, tcTabla) + "", ref dtAct);
            foreach (DataRow item in dtAct.Rows)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET " +
                "checksum = " + DB.SQLString(Criptografia.GenerarChecksumOpciones(Convert.ToString(item["nombre"]).Trim(), Convert.ToString(item["condicion"]).Trim())) + " " +
                "WHERE id = " + Convert.ToString(item["id"]));
            }
            dt.Clear();

            this._Log.SaveInfo("CrearEntradaMenuS50 - Fin Grupo " + tcGrupo);
        }
        private void RevisarVERIFACTU()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso RevisarVERIFACTU");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.RevisarCampoCERTEMP_FACTUCERT(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso RevisarVERIFACTU");
        }
        /// <summary>
        /// Sets CertEmp to true in the CFG_ADDON table of the FACTUCERT add-on database, for rows
        /// with Activar or ActivarFut true, a Sistema equal to one of two SistemasAddons values,
        /// and both cert flags false. It returns false silently when no database is registered and
        /// false with a log line when the update fails. The affected count is logged only when it
        /// is above zero.
        /// </summary>
        protected internal bool RevisarCampoCERTEMP_FACTUCERT(string grupo)
        {
            Boolean bRdo = false;
            int nRegistros = 0;
            string sError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoCERTEMP_FACTUCERT'";
            string strTablaCFG_ADDON = "CFG_ADDON";
            // Resolves the add-on database from the tablas column of the modulos row named
            // FACTUCERT. An empty result skips the update and leaves bRdo false.
            string strNombreDB = this.DatabaseAddons(grupo, "FACTUCERT");
            StringBuilder strSQL = new StringBuilder();

            if (!String.IsNullOrWhiteSpace(strNombreDB))
            {
                // {6} appears twice, so CertEmp and the other cert flag are both compared with
                // DB.SQLFalse(). The two Sistema values are the integer casts of the enum members.
                strSQL.Append(string.Format(@"
                UPDATE {0}
                SET CertEmp = {1}
                WHERE (Activar = {2} OR ActivarFut = {3}) AND (Sistema = {4} OR Sistema = {5}) AND CertEmp = {6} AND CertSage = {6}",
                   DB.SQLDatabaseReal(strNombreDB, strTablaCFG_ADDON),
                   DB.SQLTrue(), DB.SQLTrue(), DB.SQLTrue(),
                   (int)SistemasAddons.Desde_2020, (int)SistemasAddons.Desde_2016_2019, DB.SQLFalse()));
                if (strSQL.Length > 0)
                {
                    bRdo = DB.SQLExec(strSQL.ToString(), out nRegistros);
                }
                if (!bRdo)
                {
                    this._Log.SaveInfo(sError + " en los updates a CFG_ADDON." + Environment.NewLine + DB.Error_Message);
                }
                else
                {
                    if (nRegistros > 0)
                    {
                        this._Log.SaveInfo("Se ha actualizado el campo CERTEMP en " + nRegistros.ToString() + " registros en la tabla CFG_ADDON.");
                    }
                }
            }
            return bRdo;
        }
        /// <summary>
        /// Returns the trimmed tablas value of the group's modulos row whose Nombre equals addons;
        /// tcTablaMENU50 holds "modulos". It takes the first row when several match and returns an
        /// empty string when the query fails or finds nothing.
        /// </summary>
        private string DatabaseAddons(string tcGrupo, string addons)
        {
            string tcDb = string.Empty;
            StringBuilder tcQuery = new StringBuilder();
            DataTable tcResultado = new DataTable();

            string tcBD = "COMU" + tcGrupo;
            string tcTablaMENU50 = "modulos";
            Boolean lRdoComprobacion = false;

            tcQuery.Append(string.Format("Select tablas From {0} where Nombre={1}", DB.SQLDatabase(tcBD, tcTablaMENU50), DB.SQLString(addons)));

            if (tcQuery.Length > 0)
            {
                lRdoComprobacion = DB.SQLExec(tcQuery.ToString(), ref tcResultado);
            }

            if (lRdoComprobacion && tcResultado.Rows.Count > 0)
            {
                tcDb = Convert.ToString(tcResultado.Rows[0]["tablas"]).Trim();
            }

            return tcDb;
        }
        private void EliminarVariableHideSXPFunctions()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso EliminarVariableHideSXPFunctions");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.EliminarVariableHideSXPFunctions(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso EliminarVariableHideSXPFunctions");
        }
        /// <summary>
        /// Removes the VARIABLE row named wl_hidesxpfunctions with TIPO 'L' from the group's common
        /// database, if present. Exceptions are caught and logged, so the driver goes on to the
        /// next group.
        /// </summary>
        private void EliminarVariableHideSXPFunctions(string tcGrupo)
        {
            this._Log.SaveInfo("EliminarVariableHideSXPFunctions - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTablaVARIABLE = "VARIABLE";

            try
            {
                DataTable dt = new DataTable();
                // Comprobar si existe la variable 'wl_hidesxpfunctions'
                DB.SQLExec(@"SELECT tipo, variable " + Environment.NewLine +
                 "FROM " + DB.SQLDatabaseReal(tcDb, tcTablaVARIABLE) + " " + Environment.NewLine +
                 "WHERE VARIABLE=" + DB.SQLString("wl_hidesxpfunctions") + " AND TIPO='L'", ref dt);

                // Eliminar la variable
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The delete repeats the filter of the check, so rows with the same name but
                    // another TIPO remain.
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(tcDb, tcTablaVARIABLE) + " WHERE VARIABLE='wl_hidesxpfunctions' AND TIPO='L'");
                }
            }
            catch (Exception ex)
            {
                this._Log.SaveInfo("Error al eliminar la variable 'wl_hidesxpfunctions' en el grupo " + tcGrupo + ". Detalle del error: " + ex.Message);
            }

            this._Log.SaveInfo("EliminarVariableHideSXPFunctions - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each group, renames a module label in MENU50, then the matching rows in the PROGRAMS
        /// and MENUS tables of every ejercici database.
        /// </summary>
        private void ActualizarDatosMenuSageConnect()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso ActualizarDatosMenuSageConnect");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.ActualizarDatosMenuSageConnect(item);
                this.ActualizarDatosTablaPrograms(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso ActualizarDatosMenuSageConnect");
        }
        private void ActualizarDatosMenuSageConnect(string tcGrupo)
        {
            this._Log.SaveInfo("ActualizarDatosMenuSageConnect - Inicio Grupo " + tcGrupo);

            string tcDb = "COMU" + tcGrupo;
            string tcTabla = "MENU50";

            // Every row with the old module label moves to 'AUTOMATIZAR COBROS'. The match here is
            // exact, unlike the UPPER comparison used on MENUS later.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET MODULO = 'AUTOMATIZAR COBROS'\r\n                       WHERE MODULO = 'SAGE CONNECT' ");

            // Only entry 92560 gets the new display name, which changes the nombre that feeds its
            // checksum.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET NOMBRE = 'Automatizar cobros'\r\n                        WHERE ID = 92560");

            // Actualiza checksums
            DataTable dtAct = new DataTable();
            // Checksums depend on nombre and condicion, so they are recomputed for every row now
            // under the new module label.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(tcDb, tcTabla) + " WHERE MODULO = 'AUTOMATIZAR COBROS'", ref dtAct);
            foreach (DataRow item in dtAct.Rows)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcDb, tcTabla) + " SET " +
                "checksum = " + DB.SQLString(Criptografia.GenerarChecksumOpciones(Convert.ToString(item["nombre"]).Trim(), Convert.ToString(item["condicion"]).Trim())) + " " +
                "WHERE id = " + Convert.ToString(item["id"]));
            }

            this._Log.SaveInfo("ActualizarDatosMenuSageConnect - Fin Grupo " + tcGrupo);
        }
        /// <summary>
        /// For each ejercici database, keeps PROGRAMS from holding both the old and the new name.
        /// If a row with the new name exists, the old-named rows are deleted; otherwise they are
        /// renamed. MENUS rows with the old module label, compared in upper case, then take the new
        /// label. PROGRAMS matches use lower(), so the stored case does not matter.
        /// </summary>
        private void ActualizarDatosTablaPrograms(string tcGrupo)
        {
            this._Log.SaveInfo("ActualizarDatosTablaPrograms - Inicio Grupo " + tcGrupo);

            string tcTablaPrograms = "PROGRAMS";
            string tcTablaMENUS = "MENUS";
            string query = string.Empty;

            // Me vuelvo a cargar todos los ejercicios... 
            DataTable dt = new DataTable();
            this.ObtenerTodosEjercicios(tcGrupo, ref dt);

            foreach (DataRow item in dt.Rows)
            {
                string conexion = item["conexion"].ToString().Trim();

                this._Log.SaveInfo("ActualizarDatosTablaPrograms - Inicio Ejercicio : " + conexion);

                DataTable dtAux = new DataTable();
                query = "SELECT * FROM " + DB.SQLDatabaseReal(conexion, tcTablaPrograms) + " WHERE lower(NOMBRE) = 'automatizar cobros' ";
                // The branch depends on the query both succeeding and finding the new name. A
                // failed query takes the rename branch.
                if (DB.SQLExec(query, ref dtAux) && dtAux.Rows.Count > 0)
                {
                    query = "DELETE FROM " + DB.SQLDatabaseReal(conexion, tcTablaPrograms) + " WHERE lower(NOMBRE) = 'sage connect' ";
                    DB.SQLExec(query);
                }
                else
                {
                    query = "UPDATE " + DB.SQLDatabaseReal(conexion, tcTablaPrograms) + " SET NOMBRE = 'Automatizar cobros' " + 
                        " WHERE lower(NOMBRE) = 'sage connect' ";
                }

                // Runs the statement left in query by the branch above.
                DB.SQLExec(query);

                query = "UPDATE " + DB.SQLDatabaseReal(conexion, tcTablaMENUS) + " SET MODULO = 'AUTOMATIZAR COBROS' " +
                    " WHERE UPPER(MODULO) = 'SAGE CONNECT' ";

                DB.SQLExec(query);

                this._Log.SaveInfo("ActualizarDatosTablaPrograms - Fin Ejercicio " + conexion);
            }

            this._Log.SaveInfo("ActualizarDatosTablaPrograms - Fin Grupo " + tcGrupo);
        }
        private void InsertarOpcionMenuUsuarioAccesoEmpresaConPassword()
        {
            this._Log.SaveInfo("UpdateRelease - Inicio proceso InsertarOpcionMenuUsuarioAccesoEmpresaConPassword");

            string result = "";
            string msgerr = "";
            GrupoempTools._Obtener_Numero_Grupos(out result, out msgerr, out this._GruposEmp);

            foreach (string item in this._GruposEmp)
            {
                this.InsertarOpcionMenuUsuarioGrupo(item);
            }

            this._Log.SaveInfo("UpdateRelease - Fin proceso InsertarOpcionMenuUsuarioAccesoEmpresaConPassword");
        }
        /// <summary>
        /// Adds MENU50 entry 15025 under parent 15000, with a fixed CHECKSUM, when no row with that
        /// ID exists. Any exception is caught and logged, so a failure in one group does not stop
        /// the others.
        /// </summary>
        private void InsertarOpcionMenuUsuarioGrupo(string tcGrupo)
        {
            // <codigo> : Grupo actual
            this._Log.SaveInfo("InsertarOpcionMenuUsuarioAccesoEmpresaConPassword - Inicio Grupo " + tcGrupo);
            try
            {
                string tcDb = "COMU" + tcGrupo;
                string tcTabla = "MENU50";

                // Comprobar si existe la opción en grupo
                DataTable dt = new DataTable();
                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabaseReal(tcDb, tcTabla) + " WHERE id=15025", ref dt);
                if (dt.Rows.Count == 0)
                {
                    DB.SQLExec(@"INSERT INTO " + DB.SQLDatabaseReal(tcDb, tcTabla) +
                    " ([ID],[PARENT],[NOMBRE],[PANTALLA],[MODULO],[NET],[CONDICION],[EXPRESION],[CHECKSUM],[SOLUCION],[SMALLPROF]) VALUES (15025,15000,'Acceder a empresa con password','AccederEmpresaConPassword()','USUARIO',1,'EvaluarCondicion','','0068e485e44dd64a1c8db67e0e7eae5cdc43b826',0,0)");
                }

                FUNCTIONS._DisposeDatatable(dt);
            }
            catch (Exception ex)
            {
                this._Log.SaveInfo("Error al insertar la opción de menú 'Acceder a empresa con password' en el grupo " + tcGrupo + ". Detalle del error: " + ex.Message);
            }

            this._Log.SaveInfo("InsertarOpcionMenuUsuarioAccesoEmpresaConPassword - Fin Grupo " + tcGrupo);
        }
    }
}
