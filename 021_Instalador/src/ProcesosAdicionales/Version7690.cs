/*
 * Runs the post-install data updates for one group, against either its common database or its
 * current exercise's management database, depending on the action passed to _Execute. _Execute
 * stores the group and the action in fields that the database-name properties and several steps
 * read, so it must run before any step. Each action builds a table that maps progress descriptions
 * to method names. Execute then invokes those private methods by reflection one after another,
 * reports each outcome through NotificarProgreso, and returns false if any step fails or throws.
 * The steps build SQL text with DB.SQLDatabaseReal and run it through UpdateRows or DB.SQLExec,
 * mostly as conditional UPDATEs that leave already-correct rows alone.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// Implementación de la ejecución de la actualización para la versión 7690
    /// </summary>
    public class Version7690 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Group passed to _Execute. Both database-name properties dereference it, so reading them
        /// before _Execute assigns it throws NullReferenceException.
        /// </summary>
        InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Name of the management database, taken from the group's current exercise; most steps
        /// write there.
        /// </summary>
        string _cDataBaseGestionDestino
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }

        }

        /// <summary>
        /// Name of the database shared by the group. The Comunes steps read it, and so do the
        /// queries that join common tables with management ones.
        /// </summary>
        string _cDataBaseComunesDestino
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        /// <summary>
        /// Descripción del proceso adicional de tratamiento.
        /// </summary>
        public override string _Descripcion
        {
            get
            {
                return "Procesos actualización";
            }
        }

        /// <summary>
        /// Gestión de si un proceso de tratamiento se ejecuta siempre.
        /// </summary>
        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        /// <summary>
        /// Indica si el proceso debe de ejecutarse al principio o al final de la instalación.
        /// </summary>
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Acciones donde se puede ejecutar.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            // Builds a new list on every read holding the two actions this process handles,
            // Comunes and Gestion, which match the two branches of _Execute.
            get
            {
                List<AccionProcesoAdicional> laAccion = new List<AccionProcesoAdicional>();
                laAccion.Add(AccionProcesoAdicional.Comunes);
                laAccion.Add(AccionProcesoAdicional.Gestion);
                return laAccion;
            }
        }
        /// <summary>
        /// Base codes for the surcharge accounts. RevisarCuentasRecargoCuentasEstandard passes them
        /// to Functions._CuentaRellenarConCeros with the configured account length before writing
        /// them to CODCOM and CUENTAS.
        /// </summary>
        private string _cCuentaRecargoSoportado = "47200002";
        private string _cCuentaRecargoRepercutido = "47700002";
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public Version7690()
        {
        }

        /// <summary>
        /// Ejecución del proceso.
        /// No es virtual, es la declarada en la clase abstracta.
        /// </summary>
        /// <param name="toInfoGrupo"><see cref="InfoGrupo"/> con información del grupo.</param>
        /// <param name="toAction"><see cref="AccionProcesoAdicional"/> con la actualización a realizar.</param>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // Both fields must be set before dispatch. The steps read _oInfoGrupo through the
            // database properties, and ActualizarCampoSmallprof and RevisarFechasBisiesto branch
            // on _oAction.
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool llResult = false;

            // An action other than Comunes or Gestion matches no case, so no step runs and the
            // result stays false.
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    llResult = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    llResult = ExecuteProcesosGestion();
                    break;
            }
            return llResult;
        }

        /// <summary>
        /// Procesos sobre la sdoCOMUNES.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            bool llResult = true;


            // Keys are the texts shown in progress messages and values are method names resolved
            // by Execute. Add throws on a repeated key, so each description must be unique within
            // a list.
            Dictionary<string, string> ldict = new Dictionary<string, string>();
            ldict.Add(@"de la información de smallprof (Comunes)", nameof(ActualizarCampoSmallprof));
            ldict.Add(@"de fechas de años bisiestos (Comunes)", nameof(RevisarFechasBisiesto));

            llResult = Execute(ldict);

            return llResult;
        }

        /// <summary>
        /// Procesos sobre la sdoGESTION.
        /// </summary>
        private bool ExecuteProcesosGestion()
        {
            bool llResult = true;

            Dictionary<string, string> ldict = new Dictionary<string, string>();
            // Fourteen steps for the management database. ActualizarCampoSmallprof and
            // RevisarFechasBisiesto also appear in the common list; they choose their tables by
            // reading _oAction, so the same method touches a different database in each pass. A
            // failing step does not stop the steps that follow.
            ldict.Add(@"de la información de smallprof", nameof(ActualizarTipoTiposIGIC));
            ldict.Add(@"de la fecha de los años bisiestos (Gestión)", nameof(ActualizarCampoSmallprof));
            ldict.Add(@"de los tipos impositivos", nameof(ActualizarTiposImpositivos));
            ldict.Add(@"de la fecha registro del SII", nameof(ActualizarSIIFechaRegistro));
            ldict.Add(@"de la máscara de la moneda", nameof(ActualizarMascaraMoneda));
            ldict.Add(@"de la configuración de las tarifas", nameof(ActualizarTarifas));
            ldict.Add(@"de CNAE", nameof(ActualizarCNAE));
            ldict.Add(@"de la serie de facturas automáticas", nameof(ActualizarSerieAlbaranesFacturasAutomaticas));
            ldict.Add(@"de los contadores de series", nameof(ActualizarContadoresSeries));
            ldict.Add(@"de fechas de años bisiestos (Gestión)", nameof(RevisarFechasBisiesto));
            ldict.Add(@"de paises inexistentes", nameof(RevisarPaisesMonedasInexistentes));
            ldict.Add(@"de las cuentas de recargo", nameof(RevisarCuentasRecargoCuentasEstandard));
            ldict.Add(@"del modelo 349 de los proveedores", nameof(ActualizarProveedoresModelo349));
            ldict.Add(@"de cuentas de situación de nivel 4", nameof(ActualizarSituacion2Nivel4));

            llResult = Execute(ldict);

            return llResult;
        }

        /// <summary>
        /// Métodos a ejecutar, llamando a través de su nombre de método y su descripción.
        /// </summary>
        /// <param name="toDictProcesos">Diccionario, en la key la descripción, en la Value el método.</param>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool llResult = true;

            // Steps are looked up on the runtime type. Private methods of this class are found
            // only while that type is Version7690 itself, since reflection on a derived type does
            // not return a base class's private members.
            Type loType = GetType();

            foreach (var item in toDictProcesos)
            {
                try
                {
                    // Methods are looked up by name among non-public instance members. A name that
                    // matches no method makes GetMethod return null, so nothing runs and the step
                    // is still reported as executed. Exceptions thrown inside the target come out
                    // wrapped in TargetInvocationException, so loEx.Message is that wrapper's
                    // text. A step that returns false without throwing is reported as an error.
                    object loResultado = loType.GetMethod(item.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);

                    if (loResultado is bool && !(bool)loResultado)
                    {
                        llResult = false;
                        NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización {item.Key}'.");
                    }
                    else
                    {
                        NotificarProgreso($"   El subproceso 'Proceso actualizacion {item.Key}' se ha ejecutado correctamente.");
                    }
                }
                catch (Exception loEx)
                {
                    // ExecuteProcesosComunes and ExecuteProcesosGestion return this result.
                    llResult = false;
                    NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización {item.Key}'." + Environment.NewLine + loEx.Message);
                }
            }

            // Stays true only when no step returned false and none threw.
            return llResult;
        }

        /// <summary>
        ///     Actualiza el tipo de los ivas igic a 0
        /// 
        /// </summary>
        protected internal bool ActualizarTipoTiposIGIC()
        {
            // _EjecutarMetodo receives this method's name, version 7690 and the group. When it
            // returns false, returning true here makes Execute report the skipped step as a
            // success. Being protected internal still counts as non-public for the reflection
            // lookup in Execute, so the step is found.
            if (!_EjecutarMetodo(this, nameof(ActualizarTipoTiposIGIC), 7690, _oInfoGrupo))
            {
                return true;
            }

            // Sets tipo to 1 on rows whose name contains IGIC in any letter case, whose rate is
            // one of the listed values and whose tipo is still 0. Rows already at 1 are not
            // touched, so a rerun changes nothing. Example: a row with iva 7, tipo 0 and nombre
            // 'Igic general' becomes tipo 1.
            string lcSql = $@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "tipo_iva")} SET tipo = 1 
                              WHERE iva IN (3, 6.5, 7, 9.5, 13.5, 15, 20) AND tipo = 0 AND UPPER(nombre) LIKE '%IGIC%'";

            // UpdateRows reports only whether the statement ran, so an update that matches zero
            // rows still returns true.
            return UpdateRows(lcSql);
        }

        /// <summary>
        /// Actualiza el campo smallprof.
        /// </summary>
        /// <returns>Devuelve <c>true</c> si actualiza más de un registro.</returns>
        private bool ActualizarCampoSmallprof()
        {
            // Stays empty for any action other than Comunes or Gestion. The check below turns that
            // into a success without touching the database.
            string lcSql = string.Empty;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lcSql = SQLUpdateSmallProf(_cDataBaseComunesDestino, "MODULOS");
                    break;
                case AccionProcesoAdicional.Gestion:
                    // For management, the same three-statement block is generated for MENUS,
                    // MODULOS and PROGRAMS and joined with line breaks, so all nine UPDATEs run in
                    // one UpdateRows call.
                    lcSql = SQLUpdateSmallProf(_cDataBaseGestionDestino, "MENUS");
                    lcSql = lcSql + Environment.NewLine + 
                            SQLUpdateSmallProf(_cDataBaseGestionDestino, "MODULOS");
                    lcSql = lcSql + Environment.NewLine +
                            SQLUpdateSmallProf(_cDataBaseGestionDestino, "PROGRAMS");
                    break;
                default:
                    break;
            }


            if (string.IsNullOrWhiteSpace(lcSql))
            {
                return true;
            }
            return UpdateRows(lcSql);
        }

        private string SQLUpdateSmallProf(string tcDataBase, string tcTabla)
        {
            // Maps solucion to smallprof as 2 to 1000, 1 to 10 and 0 to 0, skipping rows already
            // at the target; other solucion values are left alone. Example: a row with solucion 1
            // and smallprof 0 becomes 10. The statements are separated only by line breaks and run
            // together as one batch.
            string lcSql = $"UPDATE {DB.SQLDatabaseReal(tcDataBase, tcTabla)}{Environment.NewLine}"
                         + $" SET smallprof = 1000 WHERE solucion = 2 AND smallprof != 1000 {Environment.NewLine}"
                         + $"UPDATE {DB.SQLDatabaseReal(tcDataBase, tcTabla)}{Environment.NewLine}"
                         + $" SET smallprof = 10 WHERE solucion = 1 AND smallprof != 10 {Environment.NewLine}"
                         + $"UPDATE {DB.SQLDatabaseReal(tcDataBase, tcTabla)}{Environment.NewLine}"
                         + " SET smallprof = 0 WHERE solucion = 0 AND smallprof != 0 ";

            return lcSql;
        }

        private bool ActualizarTiposImpositivos()
        {
            string lcDatabaseComunes = _cDataBaseComunesDestino;
            string lcDatabaseGestion = _oInfoGrupo._EjercicioActual._bd;
            DataTable ldt = new DataTable();

            // Reads the positive tax-type codes to decide whether the mapping below is needed.
            string lcSql = $"SELECT tipo_imp {Environment.NewLine}"
                          + $" FROM {DB.SQLDatabaseReal(lcDatabaseGestion, "TIPO_IVA")}{Environment.NewLine}"
                          + $" WHERE tipo_imp > 0";
            bool llOk = DB.SQLExec(lcSql, ref ldt, 0, false);

            bool llhayCero = false;
            // If the SELECT fails, llOk is false and llhayCero stays false, so no update is
            // attempted and the step reports failure. If it succeeds with no rows, no VAT type has
            // a positive tipo_imp yet and the update below fills them.
            if (llOk && ldt != null)
            {
                if (ldt.Rows.Count == 0)
                {
                    llhayCero = true;
                }
                else
                {
                    llhayCero = Convert.ToInt16(ldt.Rows[0]["tipo_imp"]) == 0;
                }
            }
            Functions._DisposeDatatable(ldt);

            if (llhayCero == true)
            {
                // Copies the codigo of the TIPOSIMP row that agrees on tipo, rate and the cero
                // flag, with nosujeto matched against exento. VAT rows with no such match are not
                // updated. Example: a row with iva 21, tipo 0, cero 0 and exento 0 takes the
                // codigo of the TIPOSIMP row with porc_imp 21, tipo 0, cero 0 and nosujeto 0.
                lcSql = $"UPDATE {DB.SQLDatabaseReal(lcDatabaseGestion, "TIPO_IVA")} set tipo_imp = tipos.codigo {Environment.NewLine}"
                         + $" FROM {DB.SQLDatabaseReal(lcDatabaseGestion, "TIPO_IVA")} iva {Environment.NewLine}"
                         + $" INNER JOIN {DB.SQLDatabaseReal(lcDatabaseComunes, "TIPOSIMP")} tipos on tipos.tipo = iva.tipo and tipos.porc_imp = iva.iva and tipos.cero = iva.cero and tipos.nosujeto = iva.exento";
                llOk = UpdateRows(lcSql);
            }

            return llOk;
        }


        /// <summary>
        /// Actualización de fechaRegistroSII
        /// 
        /// </summary>
        private bool ActualizarSIIFechaRegistro()
        {
            string lcSql = string.Empty;

            // Fills a missing SII registration date with the entry date fecha_asi. The IS NULL
            // filter leaves dates that are already set untouched, so a rerun changes nothing.
            lcSql = $"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "IVASOPOR")} SET siifregis = fecha_asi {Environment.NewLine}"
                  + $" WHERE siifregis IS NULL; {Environment.NewLine}";
            // The IVA_EXEN update is appended only for the application type checked here; for any
            // other type only IVASOPOR is touched.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                lcSql = lcSql + $" UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "IVA_EXEN")} SET siifregis = fecha_asi {Environment.NewLine}"
                      + $" WHERE siifregis IS NULL";
            }

            return UpdateRows(lcSql);
        }


        /// <summary>
        /// Actualiza las máscaras de los campos de la columna grantotal
        /// </summary>
        private bool ActualizarMascaraMoneda()
        {
            string lcSql = string.Empty;
            bool llOk = true;
            // Width used when MONEDA has no row or the read fails.
            int lnLen = 18; //hack
            lcSql = "SELECT TOP 1 grantotal,total,subtotal,preuventa " + Environment.NewLine
              + "FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MONEDA");

            DataTable loDataTableMoneda = new DataTable();
            llOk = DB.SQLExec(lcSql, ref loDataTableMoneda, 0, false);
            if (llOk && loDataTableMoneda != null)
            {
                if (loDataTableMoneda.Rows.Count > 0)
                {
                    // The width comes from the first row's grantotal as returned by the query, and
                    // all four mask columns are padded to that same width.
                    lnLen = Convert.ToString(loDataTableMoneda.Rows[0]["grantotal"]).Length;
                }
            }
            // The UPDATE has no WHERE clause, so every MONEDA row is rewritten with its masks
            // right-aligned by PADLField.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MONEDA") + Environment.NewLine
                  + " SET grantotal = " + PADLField("grantotal", lnLen) + Environment.NewLine
                  + ",total = " + PADLField("total", lnLen) + Environment.NewLine
                  + ",subtotal = " + PADLField("subtotal", lnLen) + Environment.NewLine
                  + ",preuventa = " + PADLField("preuventa", lnLen) + Environment.NewLine;

            Functions._DisposeDatatable(loDataTableMoneda);

            // When the SELECT failed, short-circuit evaluation skips the UPDATE and the step
            // reports failure.
            return llOk && UpdateRows(lcSql);
        }


        /// <summary>
        /// Actualiza la configuración de las tarifas.
        /// </summary>
        private bool ActualizarTarifas()
        {
            string lcSql = string.Empty;
            // Runs three statements in one batch: coste 2 or 5 gives tipocalc 1, coste 3 or 4
            // gives tipocalc 2, and minimo is cleared where tipocalc is 0. The clearing runs after
            // the reassignment, so a tariff just moved to tipocalc 1 or 2 keeps its minimo.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "TARIFAS") +
                " SET tipocalc = 1 WHERE (coste = 2 OR coste = 5) AND tipocalc != 1" + Environment.NewLine +
                "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "TARIFAS") +
                " SET tipocalc = 2 WHERE (coste = 3 OR coste = 4) AND tipocalc != 2 " + Environment.NewLine +
                "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "TARIFAS") +
                " SET minimo = 0 WHERE tipocalc = 0 AND minimo != 0 ";

            return UpdateRows(lcSql);
        }

        /// <summary>
        /// Actualizar el alfanumérico para el campo MODCONFI.CNAE
        /// </summary>
        private bool ActualizarCNAE()
        {
            string lcSql = string.Empty;
            // Prefixes a zero to codes whose trimmed value is three bytes long, for example ' 123
            // ' becomes '0123'. Four-byte codes no longer match, so a rerun leaves them alone.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MODCONFI") +
                Environment.NewLine + " SET cnae = '0' + ltrim(rtrim(cnae)) " + Environment.NewLine +
                " WHERE datalength(ltrim(rtrim(cnae))) = 3 ";

            return UpdateRows(lcSql);
        }

        /// <summary>
        /// Revisa si las empresas normales si debido a la nueva implantación de group
        /// tienen serie de facturas automáticas creada.
        /// </summary>
        private bool ActualizarSerieAlbaranesFacturasAutomaticas()
        {
            bool llOk = true;
            // Runs only when Params._Licencia starts with "SY"; any other licence returns true
            // without touching the database.
            if (Params._Licencia.StartsWith("SY"))
            {
                string lcContaSFSerie = "SD";
                string lcSql = string.Empty;
                DataTable ldtEmpresaData = new DataTable();
                DataTable ldtLetrasData = DataTableEmpresasNormales();

                lcSql = "SELECT codigo FROM "
                                + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "LETRAS") + Environment.NewLine
                                + $" WHERE codigo = {DB.SQLString(lcContaSFSerie)}";
                // The serie "SD" must exist in the common LETRAS table before it is assigned. If
                // the read fails, llOk is false and no update runs.
                llOk = DB.SQLExec(lcSql, ref ldtEmpresaData);
                if (llOk && ldtEmpresaData.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(ldtEmpresaData.Rows[0]["codigo"])))
                {
                    // Sets albfadi to "SD" on every EMPRESA row where it is empty, with no filter
                    // on company type. Rows that already have a serie keep it.
                    lcSql = $"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EMPRESA")}"
                        + Environment.NewLine
                        + $" SET albfadi = {DB.SQLString(lcContaSFSerie)}"
                        + Environment.NewLine
                        + " WHERE albfadi = ''";
                    llOk = UpdateRows(lcSql);
                }
                Functions._DisposeDatatable(ldtEmpresaData);
            }
            return llOk;
        }

        /// <summary>
        /// Revisa los contadores de las series para las empresas normales.
        /// </summary>
        private bool ActualizarContadoresSeries()
        {
            string lcSql = string.Empty;
            string lcEmpresa = string.Empty;
            string lcLetra = string.Empty;
            bool llOk = true;
            DataTable ldtEmpresas = new DataTable();
            DataTable ldtLetrasData = new DataTable();
            DataTable ldtSeries = new DataTable();

            // The success of the query inside DataTableEmpresasNormales is not checked here; only
            // a null table ends the step early.
            ldtEmpresas = DataTableEmpresasNormales();
            if (ldtEmpresas == null) { return true; }

            lcSql = "SELECT codigo FROM "
                            + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "LETRAS");
            // Chained with && so a failed read skips the later query and the whole insert loop.
            llOk = llOk && DB.SQLExec(lcSql, ref ldtLetrasData);


            lcSql = "SELECT empresa, serie, tipodoc " + Environment.NewLine
                            + $" FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "SERIES")}";
            // The existing series are read once, and the loop checks against this snapshot. Each
            // company, letter and document type combination is visited only once, so a row
            // inserted in the loop is never looked up again.
            llOk = llOk && DB.SQLExec(lcSql, ref ldtSeries);


            if (llOk)
            {
                bool llCommit;
                foreach (DataRow ldrEmpresa in ldtEmpresas.Rows)
                {
                    foreach (DataRow ldrSerie in ldtLetrasData.Rows)
                    {
                        // Every normal company gets a row for every letter in LETRAS and each
                        // document type from 1 to 8. Example: 2 companies and 3 letters give 48
                        // combinations, and only those missing from SERIES are inserted with
                        // contador 0.
                        for (int i = 1; i <= 8; i++) //tipos documento 1 al 8
                        {
                            lcEmpresa = Convert.ToString(ldrEmpresa["codigo"]);
                            lcLetra = Convert.ToString(ldrSerie["codigo"]);

                            List<DataRow> liExisteSerie = ldtSeries.AsEnumerable().Where(row => Convert.ToString(row["empresa"]) == lcEmpresa && Convert.ToString(row["serie"]) == lcLetra && Convert.ToInt16(row["tipodoc"]) == i).ToList<DataRow>();

                            if (liExisteSerie != null && liExisteSerie.Count == 0)
                            {
                                lcSql = $"INSERT INTO {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "SERIES")}"
                                            + Environment.NewLine + " (empresa, serie, tipodoc, contador) "
                                            + Environment.NewLine + $" VALUES ({DB.SQLString(lcEmpresa)}, {DB.SQLString(lcLetra)}, {DB.SQLString(i)}, 0)";
                                // A failed insert clears llOk, but the loop goes on with the
                                // remaining combinations.
                                llCommit = DB.SQLExec(lcSql);
                                llOk &= llCommit;
                            }
                        }
                    }
                }
            }

            Functions._DisposeDatatable(ldtEmpresas);
            Functions._DisposeDatatable(ldtLetrasData);
            Functions._DisposeDatatable(ldtSeries);

            return llOk;
        }

        /// <summary>
        /// Revisa las fecha de las tablas siguientes para los años bisiestos.
        /// </summary>        
        private bool RevisarFechasBisiesto()
        {
            // The Comunes tables carry an ejercicio column, so tlEjercicio is true for them and
            // both the SELECT and the UPDATE also key rows by it. The management tables use
            // empresa and periodo only.
            bool llOk = true;
            bool llJobCommit = true;
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    llJobCommit = RevisarFechaBisiesto(_cDataBaseComunesDestino, "data_iv2", true);
                    llOk &= llJobCommit;
                    llJobCommit = RevisarFechaBisiesto(_cDataBaseComunesDestino, "data_re2", true);
                    llOk &= llJobCommit;
                    break;
                case AccionProcesoAdicional.Gestion:
                    llJobCommit = RevisarFechaBisiesto(_cDataBaseGestionDestino, "data_iva");
                    llOk &= llJobCommit;
                    llJobCommit = RevisarFechaBisiesto(_cDataBaseGestionDestino, "data_ret");
                    llOk &= llJobCommit;
                    break;
            }

            // RevisarFechaBisiesto returns true in every path, so this result is true whatever the
            // updates did.
            return llOk;
        }

        /// <summary>
        /// Revisa la fecha repercusión de las tablas DATA_IV2 / DATA_IVA
        /// 
        /// La función es la misma para las tablas DATA_RE2 / DATA_RET 
        /// que tienen estructuras similares
        /// </summary>
        private bool RevisarFechaBisiesto(string tcDataBase, string tcTable, bool tlEjercicio = false)
        {
            string lcsql = string.Empty;
            DataTable ldatatable = new DataTable();

            
            // Selects rows whose reper or sopor falls in February of any year. The ejercicio
            // column is included only for the Comunes tables.
            lcsql = "SELECT empresa, periodo, "
                        + (tlEjercicio ? "ejercicio," : "")
                        + $"sopor, reper {Environment.NewLine}"
                        + $" FROM {DB.SQLDatabaseReal(tcDataBase, tcTable)}{Environment.NewLine}"
                        + $" WHERE MONTH(reper) = 2 OR MONTH(sopor) = 2 ";
            
            bool llOk = DB.SQLExec(lcsql, ref ldatatable, 0, false);

            if (llOk && ldatatable != null && ldatatable.Rows.Count > 0)
            {
                // Only reper decides which rows qualify: it must fall in February of a leap year
                // and not on day 29. A row selected because sopor is in February while reper is not does not
                // pass this filter. Convert.ToDateTime throws on a DBNull reper, which aborts the
                // whole step.
                List<DataRow> liRowsBisiesto = ldatatable.AsEnumerable().Where(row => Convert.ToDateTime(row["reper"]).Month == 2 && DateTime.IsLeapYear(Convert.ToDateTime(row["reper"]).Year)).ToList<DataRow>();

                liRowsBisiesto = liRowsBisiesto.Where(row => !(Convert.ToDateTime(row["reper"]).Day == 29)).ToList<DataRow>();

                // Each remaining row gets its own UPDATE, and the results of
                // ActualizarFechaBisiesto are discarded.
                liRowsBisiesto.ForEach(row =>
                {
                    ActualizarFechaBisiesto(tcDataBase, tcTable, tlEjercicio, row);                    
                });
            }
            Functions._DisposeDatatable(ldatatable);    
            // Returns true even when the SELECT or any update failed.
            return true;
        }

        
        /// <summary>
        /// Actualizar la fecha (reper y/o sopor)
        /// Válido para DATA_IV2 / DATA_IVA / DATA_RE2 / DATA_RET
        /// </summary>
        private bool ActualizarFechaBisiesto(string tcDataBase, string tcTable, bool tlEjercicio, DataRow tdrFecha)
        {
            string lcsql = string.Empty;
            string lcReper = string.Empty;
            string lcSopor = string.Empty;
            bool llOk = true;

            // The rows passed here have reper in a leap-year February on a day other than 29, so
            // RevisarFecha returns a non-empty SET item for it.
            DateTime ldtReper = Convert.ToDateTime(tdrFecha["reper"]);
            DateTime ldtSopor = Convert.ToDateTime(tdrFecha["sopor"]);

            // Each field is computed from its own date; sopor is changed only when it falls in
            // February.
            lcReper = RevisarFecha(ldtReper, "reper");
            lcSopor = ldtSopor.Month == 2 ? RevisarFecha(ldtSopor, "sopor") : string.Empty;

            // Joins both assignments into one SET list. Example: reper 2024-02-15 and sopor
            // 2024-02-10 give SET reper = 2024-02-29, sopor = 2024-02-29; with sopor 2024-03-31,
            // only reper changes.
            if (!string.IsNullOrWhiteSpace(lcSopor))
            {
                if (string.IsNullOrWhiteSpace(lcReper))
                {
                    lcReper = lcSopor;
                }
                else
                {
                    lcReper = lcReper + "," + lcSopor;
                }
            }

            if(!string.IsNullOrWhiteSpace(lcReper))
            {
                // The WHERE clause keys on empresa, periodo and, for Comunes, ejercicio, plus a
                // February date. So every row sharing that key with a February date gets the same
                // new values, not just the row that was read.
                lcsql = $"UPDATE {DB.SQLDatabaseReal(tcDataBase, tcTable)}{Environment.NewLine}"
                                     + $" SET {lcReper}{Environment.NewLine}"
                                     + $" WHERE empresa = {DB.SQLString(Convert.ToString(tdrFecha["empresa"]))}{Environment.NewLine}"
                                     + $" AND periodo = {DB.SQLString(Convert.ToString(tdrFecha["periodo"]))}{Environment.NewLine}"
                                     + (tlEjercicio ? $" AND ejercicio = {DB.SQLString(Convert.ToString(tdrFecha["ejercicio"]))}" : "") + Environment.NewLine
                                     + " AND (MONTH(reper) = 2 OR MONTH(sopor) = 2) ";
                llOk = UpdateRows(lcsql);
            }            

            return llOk;
        }


        /// <summary>
        /// Actualización de la tabla PAISES.MONEDA
        /// Revisión sobre MONEDA.CODIGO (SDOGESTION)
        /// moneda 099 a '   ' cuando no existe
        /// moneda 412 a '   ' cuando no existe
        /// </summary>        
        private bool RevisarPaisesMonedasInexistentes()
        {
            string lcSql = string.Empty;
            DataTable ldtPaises = new DataTable();

            // Lists countries whose moneda is '099' or '412', together with the matching MONEDA
            // code from the management database. DB.SQLNvl turns a missing match into three
            // spaces, which the whitespace filter below selects.
            lcSql = "SELECT p.codigo, p.moneda, " + DB.SQLNvl("m.codigo", "'   '") + " AS cod_moneda " + Environment.NewLine
                  + " FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PAISES") + " p " + Environment.NewLine
                  + " LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MONEDA") + " m ON m.codigo = p.moneda " + Environment.NewLine
                  + $" WHERE p.moneda = '099' OR p.moneda = '412'";

            bool llOk = DB.SQLExec(lcSql, ref ldtPaises, 0, false);
            if (llOk && ldtPaises != null && ldtPaises.Rows.Count > 0)
            {
                // Only countries whose currency does not exist in MONEDA are cleared. The
                // per-country update results are ignored, and the step returns the SELECT's
                // outcome.
                List<DataRow> liPaises = ldtPaises.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(Convert.ToString(row["cod_moneda"]))).ToList<DataRow>();
                liPaises.ForEach(row =>
                {
                    ActualizarMonedaPais(row);
                });
            }
            Functions._DisposeDatatable(ldtPaises);

            return llOk;
        }

        /// <summary>
        /// Actualiza la moneda del País
        /// </summary>
        private bool ActualizarMonedaPais(DataRow tdrPais)
        {
            string lcSql = string.Empty;

            // Blanks the currency of that one country, matched by codigo.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PAISES")
                  + Environment.NewLine + " SET moneda = '' "
                                + Environment.NewLine + $" WHERE codigo = {DB.SQLString(Convert.ToString(tdrPais["codigo"]))}";
            return UpdateRows(lcSql);
        }

        private bool ActualizarRutaISV()
        {
            string lcSql = string.Empty;

            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "MODCONFI") +
                  Environment.NewLine + " SET ruta_isv = '' " +
                  Environment.NewLine + " WHERE ruta_isv = ''";

            return UpdateRows(lcSql);
        }


        /// <summary>
        /// Revisa que exitan las cuentas de recargo soportado/repercutido en la tabla de 
        /// cuentas estándards (CODCOM)
        /// </summary>
        private bool RevisarCuentasRecargoCuentasEstandard()
        {
            string lcSql = string.Empty;
            string lcSetSql = string.Empty;
            bool llOk = true;
            // Account length configured for the group. When it is below 8, the step does nothing
            // and returns true.
            int lnLonCuenta = _GetLongitud(_oInfoGrupo, "LEN_CUENTAS");

            if (lnLonCuenta >= 8)
            {
                DataTable ldtCuentas = new DataTable();

                // The LEFT JOINs keep the CODCOM row even when its accounts are absent from
                // CUENTAS; the missing account codes become empty strings after Convert.ToString.
                lcSql = "SELECT c.recsop, c.recrep, cu.codigo as cuentarecsop, cure.codigo as cuentarecrep " + Environment.NewLine
                            + $" FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CODCOM")} c " + Environment.NewLine
                            + $" LEFT JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CUENTAS")} cu ON cu.codigo = c.recsop" + Environment.NewLine
                            + $" LEFT JOIN {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CUENTAS")} cure ON cure.codigo = c.recrep";

                llOk = DB.SQLExec(lcSql, ref ldtCuentas);
                if (llOk && ldtCuentas != null)
                {
                    string lcRecSOp = string.Empty;
                    string lcRecRep = string.Empty;
                    string lcCtaRecSop = string.Empty;
                    string lcCtaRecRep = string.Empty;

                    // Only the first CODCOM row is read; with no rows, every value stays empty.
                    if (ldtCuentas.Rows.Count > 0)
                    {
                        DataRow ldr = ldtCuentas.Rows[0];
                        lcRecSOp = Convert.ToString(ldr["recsop"]).Trim();
                        lcRecRep = Convert.ToString(ldr["recrep"]).Trim();
                        lcCtaRecSop = Convert.ToString(ldr["cuentarecsop"]).Trim();
                        lcCtaRecRep = Convert.ToString(ldr["cuentarecrep"]).Trim();
                    }

                    // Each blank default account in CODCOM is set to its padded constant, and the
                    // two assignments are joined into one SET list. Example: when both are blank,
                    // the SET list holds recrep first, then recsop.
                    if (string.IsNullOrWhiteSpace(lcRecRep))
                    {
                        lcSetSql = $"recrep = {DB.SQLString(Functions._CuentaRellenarConCeros(_cCuentaRecargoRepercutido, lnLonCuenta))}";
                    }

                    if (string.IsNullOrWhiteSpace(lcRecSOp))
                    {
                        lcSetSql += (string.IsNullOrWhiteSpace(lcSetSql) ? "" : ", ") + $"recsop = {DB.SQLString(Functions._CuentaRellenarConCeros(_cCuentaRecargoSoportado, lnLonCuenta))}";
                    }

                    if (!string.IsNullOrWhiteSpace(lcSetSql))
                    {
                        // The UPDATE has no WHERE clause, so all CODCOM rows receive the values;
                        // with no CODCOM rows it changes nothing.
                        lcSql = $"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CODCOM")}" + Environment.NewLine
                              + $" SET {lcSetSql}";
                        llOk = UpdateRows(lcSql);
                    }

                    // The account created is built from the constant, not from the code read from
                    // CODCOM, and is flagged as a surcharge account. NewCuenta's result does not
                    // affect llOk.
                    if (string.IsNullOrWhiteSpace(lcCtaRecRep))
                    {
                        NewCuenta(Functions._CuentaRellenarConCeros(_cCuentaRecargoRepercutido, lnLonCuenta), "RECARGO REPERCUTIDO", lnLonCuenta, true);
                    }

                    if (string.IsNullOrWhiteSpace(lcCtaRecSop))
                    {
                        NewCuenta(Functions._CuentaRellenarConCeros(_cCuentaRecargoSoportado, lnLonCuenta), "RECARGO SOPORTADO", lnLonCuenta, true);
                    }
                }
                Functions._DisposeDatatable(ldtCuentas);
            }

            return llOk;
        }

        /// <summary>
        /// Asegura que algún proveedor sin modelo 349 continúe a .T. para excluir349.
        /// </summary>
        private bool ActualizarProveedoresModelo349()
        {
            bool llOk = true;
            string lcSql = string.Empty;
            DataTable ldtProveed = new DataTable();

            // Reads the suppliers whose mod349 is false.
            lcSql = "SELECT mod349, excluir349 FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROVEED")
                                + Environment.NewLine + $" WHERE mod349 = {DB.SQLFalse()}";
            llOk = DB.SQLExec(lcSql, ref ldtProveed);
            if (llOk && ldtProveed.Rows.Count > 0)
            {
                // Field<Boolean> throws on a NULL excluir349, which Execute reports as a failed
                // step.
                List<DataRow> liItems = ldtProveed.AsEnumerable().Where(row => Convert.ToBoolean(row.Field<Boolean>("excluir349"))).ToList<DataRow>();

                // All of those suppliers are marked excluir349 only when none of them is excluded
                // yet; if at least one already is, nothing changes. Example: three suppliers with
                // excluir349 false all become true; if one is true, the other two stay false.
                if (liItems != null && liItems.Count == 0)
                {
                    lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROVEED")
                                + Environment.NewLine
                                + $" SET excluir349 = {DB.SQLTrue()}" + Environment.NewLine
                                + $" WHERE mod349 = {DB.SQLFalse()}";
                    llOk = UpdateRows(lcSql);
                }
            }
            Functions._DisposeDatatable(ldtProveed);
            return llOk;
        }

        /// <summary>
        /// Cuentas de nivel 4 - Normas de registro y valoración del balance
        /// </summary>
        private bool ActualizarSituacion2Nivel4()
        {
            string lcSql = string.Empty;

            // Sets ctasitua2 to 'A13' for the five listed level-4 codes. The != condition leaves
            // rows already at 'A13' untouched.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "NIVEL4")
                  + Environment.NewLine + " SET ctasitua2 = 'A13'"
                  + Environment.NewLine + " WHERE codigo IN ('5510','5523','5524','5525','5540') "
                  + Environment.NewLine + " AND ctasitua2 != 'A13'";


            return UpdateRows(lcSql);
        }


        #region Métodos auxiliares
        /// <summary>
        /// Returns the companies of tipo 'Normal' with their albfadi. The success of the query is
        /// not checked, and the caller disposes the table.
        /// </summary>
        private DataTable DataTableEmpresasNormales()
        {
            DataTable ldtEmpresas = new DataTable();

            DB.SQLExec("SELECT codigo, albfadi " + Environment.NewLine
                            + $" FROM {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EMPRESA")}" + Environment.NewLine
                            + $" WHERE tipo = 'Normal' ", ref ldtEmpresas);

            return ldtEmpresas;
        }

        /// <summary>
        /// Inserts one CUENTAS row with secundaria 'N' and divisa '000'. With tlRecargo, the
        /// recargo column is added to both the column list and the value list and set to true.
        /// </summary>
        private bool NewCuenta(string tcCuenta, string tcNombre, int tnLenghtCuenta, bool tlRecargo = false)
        {
            string lcSql = string.Empty;
            string lcCampoRecargo = string.Empty;
            string lcValorRecargo = string.Empty;

            if(tlRecargo)
            {
                lcCampoRecargo = ",recargo ";
                lcValorRecargo = $",{DB.SQLTrue()}";
            }
            lcSql = "INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CUENTAS")
                  + " (codigo, nombre, secundaria, divisa" + lcCampoRecargo + ") "
                  + Environment.NewLine + $" VALUES ({DB.SQLString(tcCuenta)}, {DB.SQLString(tcNombre)}, 'N', '000' "
                    + lcValorRecargo + ") ";

            return UpdateRows(lcSql);

        }


        /// <summary>
        /// Devuelve el mes o el resto de campos que impliquen ir a 
        /// un periodo remoto
        /// </summary>
        private string RevisarFecha(DateTime tdtFecha, string tcField)
        {
            string lcSql = string.Empty;

            // Returns an empty string for dates in a non-leap year or already on day 29, which
            // callers read as no change. Example: 2020-02-03 gives the field set to 29 February
            // 2020 as formatted by DB.SQLString, while 2023-02-28 gives "". The month is kept, so
            // callers pass only February dates.
            if (DateTime.IsLeapYear(tdtFecha.Year) && !(tdtFecha.Day == 29))
            {
                DateTime ldtNuevaFecha = new DateTime(tdtFecha.Year, tdtFecha.Month, 29);
                lcSql = tcField + " = " + DB.SQLString(ldtNuevaFecha);
            }
            return lcSql;
        }

        /// <summary>
        /// The affected-row count is discarded; the result says only whether DB.SQLExec reported
        /// success.
        /// </summary>
        private bool UpdateRows(string tcSql)
        {
            int lnRow = 0;
            return DB.SQLExec(tcSql, out lnRow);
        }
        /// <summary>
        /// Realiza el relleno de por la izquierda de 0-x en function del padding.
        /// </summary>
        private string PADLField(string tcField, int tnLength)
        {
            // Builds SQL that trims the field, prefixes spaces up to tnLength and cuts the result
            // to tnLength, which right-aligns the value. Example: '0,00' with length 8 becomes
            // four spaces followed by '0,00'.
            return "left(replicate(' ', " + Convert.ToString(tnLength) + " - datalength(ltrim(rtrim(" + tcField + ")))) + ltrim(rtrim(" + tcField + ")) , " + Convert.ToString(tnLength) + ") ";
        } 
        #endregion
    }
}
