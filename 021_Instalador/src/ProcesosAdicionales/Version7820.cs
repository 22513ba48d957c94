/*
 * Applies one installer step's database updates, run as a post-process for three actions: Comunes,
 * Gestion and Addon. _Execute receives an InfoGrupo and an action and stores both in fields. The
 * action then picks a phase whose dictionary maps a message fragment to the name of a private
 * worker method. Execute resolves each name by reflection, invokes the worker, and reports
 * progress through NotificarProgreso or NotificarError. The workers build T-SQL text from database
 * names read out of the stored InfoGrupo and pass it to DB.SQLExec, so an entry point must set the
 * group before any worker runs.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Instalador.Clases;

using System.Windows.Forms;
using System.ServiceProcess;



namespace Instalador.ProcesosAdicionales
{
    public class Version7820 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Holds the group passed to the last _Execute or _ExecuteProcesFinal call. It is null
        /// until one of them runs, so reading either database-name property earlier throws
        /// NullReferenceException.
        /// </summary>
        private InfoGrupo _oInfoGrupo = null;
        /// <summary>
        /// Gestion target database name, taken from _EjercicioActual of the stored group. The
        /// schema checks lower-case it and wrap it in square brackets themselves, while the data
        /// updates pass it to DB.SQLDatabaseReal.
        /// </summary>
        private string _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        /// <summary>
        /// Comunes target database name. Besides the Comunes workers, ActualizarOperarioTrans reads
        /// OPCEMP and OPERARIO through it while running in the Gestion phase.
        /// </summary>
        private string _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        public override string _Descripcion
        {
            get { return "Procesos actualización versión 7820"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        public override bool _ProcesoFinal
        {
            get { return true; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// A new list is built on every read. Its three actions are exactly the three cases
        /// _Execute handles, so adding an action here without a matching case makes _Execute return
        /// false for it.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> toListaAccion = new List<AccionProcesoAdicional>();

                toListaAccion.Add(AccionProcesoAdicional.Gestion);
                toListaAccion.Add(AccionProcesoAdicional.Comunes);
                toListaAccion.Add(AccionProcesoAdicional.Addon);

                return toListaAccion;
            }
        }

        public Version7820()
        {
        }

        /// <summary>
        /// Stores the group and action for the workers, then runs the phase for that action. An
        /// action outside the three cases leaves lbExecute at false, so the call reports failure
        /// instead of doing nothing successfully.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool lbExecute = false;


            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbExecute = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbExecute = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbExecute = ExecuteProcesosAddon();
                    break;
            }

            return lbExecute;
        }

        /// <summary>
        /// Dispatches like _Execute but starts from true. The Addon case and any unlisted action
        /// therefore report success without work, and the Comunes and Gestion final phases contain
        /// no steps and return true as well.
        /// </summary>
        public override bool _ExecuteProcesFinal(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool lbExecute = true;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbExecute = ExecuteProcesosComunesFinal();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbExecute = ExecuteProcesosGestionFinal();
                    break;
                case AccionProcesoAdicional.Addon:
                    break;
                default:
                    break;
            }

            return lbExecute;
        }

        /// <summary>
        /// Lists the Comunes steps. Each key is the text placed after 'Proceso actualización' in
        /// the progress messages. Each value must be the exact name of a parameterless private
        /// instance method of this class, because Execute finds it by reflection.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            bool lbExecute = true;

            // A collection initializer calls Add for each entry, so a repeated key throws
            // ArgumentException here, before any step runs.
            Dictionary<string, string> loDictPeticions = new Dictionary<string, string>()
            {
                { " de actualización de plantillas Factura Electrónica", "ActualizarPlantillasFacturaElectronica" },
                { " de actualización del nombre del add-on Mi Asesoría en tabla MODULOS", "ActualizarNombreAddon" },
                { " de actualización de la información de la tabla SOCIAL365", "RevisarTablaSocial365" },
                { " de revisión del campo MAYUS de las tablas IVACJRESII, IVACJSOSII", "RevisarCampoMayusComunesSII" },
            };

            // This phase returns the result of Execute.
            lbExecute = Execute(loDictPeticions);

            return lbExecute;
        }

        /// <summary>
        /// The Gestion final pass has no steps; it always returns true.
        /// </summary>
        private bool ExecuteProcesosGestionFinal()
        {
            bool lbExecute = true;            

            return lbExecute;
        }

        /// <summary>
        /// The Comunes final pass has no steps; it always returns true.
        /// </summary>
        private bool ExecuteProcesosComunesFinal()
        {
            bool lbExecute = true;
            return lbExecute;
        }

        /// <summary>
        /// Gestion steps, resolved the same way as the Comunes list. RevisarCampoAlmacen_Art_Ultcos
        /// changes the schema of art_ultcos, and the other entries update data.
        /// </summary>
        private bool ExecuteProcesosGestion()
        {
            bool lbExecute = true;

            Dictionary<string, string> loDictPeticions = new Dictionary<string, string>()
            {
                { " de revisión del campo ALMACEN de la tabla ART_ULTCOS", "RevisarCampoAlmacen_Art_Ultcos" },
                { " de actualización del nombre del add-on Mi Asesoría en tabla PROGRAMS", "ActualizarNombreAddonPrograms" },
                { " de actualización del coste unitario de los albaranes de transformación", "ActualizarCosteUnitarioTrans" },
                { " de actualización del operario de los albaranes de transformación", "ActualizarOperarioTrans" },
                { " de revisión del campo MAYUS de las tablas IVAREPSII, IVASOPSII, IVAEXESII", "RevisarCampoMayusGestionSII" },
            };

            // This phase returns the result of Execute.
            lbExecute = Execute(loDictPeticions);

            return lbExecute;
        }

        /// <summary>
        /// The add-on phase has no steps and reports success.
        /// </summary>
        private bool ExecuteProcesosAddon()
        {
            bool lbExecute = true;

            return lbExecute;
        }

        /// <summary>
        /// Runs every entry of the dictionary through reflection. GetMethod with NonPublic |
        /// Instance only finds non-public instance members, so a public or static worker is
        /// reported as missing. Invoke passes no arguments, so a worker that declares parameters
        /// throws, and the catch reports that. A missing method goes to NotificarError but leaves
        /// lbExecute true. The boolean a worker returns is not read, so only a thrown exception
        /// turns the phase result to false.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbExecute = true;
            Type type = this.GetType();

            foreach (KeyValuePair<string, string> item in toDictProcesos)
            {
                try
                {
                    MethodInfo method = type.GetMethod(item.Value, BindingFlags.NonPublic | BindingFlags.Instance);
                    // The null-conditional call skips Invoke when the lookup failed, and the check
                    // below picks the message. Exceptions raised inside a worker reach the catch
                    // wrapped in TargetInvocationException, so ex.Message there is the wrapper's
                    // text.
                    method?.Invoke(this, null);

                    if (method == null)
                    {
                        NotificarError("El método " + item.Value + " no existe en " + this._Descripcion);
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                    }
                }
                catch (Exception ex)
                {
                    // A failing step does not end the loop. The remaining entries still run, and
                    // the phase returns false.
                    lbExecute = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return lbExecute;
        }

        /// <summary>
        /// Brings company electronic-invoice templates in line with the general template of the
        /// same type. A plefact_c row with a non-blank empresa is a company template, and a row
        /// with blank empresa and the same tipo is the general one. For each such pair, SQL is
        /// appended to one StringBuilder: an UPDATE that copies descripcio and descpadre onto
        /// matching detail lines, plus, for tipo 3 and 4, guarded inserts of fixed line numbers.
        /// The whole batch is sent once at the end.
        /// </summary>
        private bool ActualizarPlantillasFacturaElectronica()
        {            
            bool lbExecute = false;
            string lcNumFactura = string.Empty;
            DataTable loDatatable = new DataTable();
            StringBuilder loSentencia = new StringBuilder();

            // All template headers are loaded into one table, which serves both as the loop source
            // and for finding each general template.
            lbExecute = DB.SQLExec("SELECT * from  " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_c"), ref loDatatable);
            
            // With no headers there is nothing to align, so the method returns true without any
            // message.
            if (loDatatable == null || loDatatable.Rows.Count == 0)
            {
                Functions._DisposeDatatable(loDatatable);
                return true;
            }

            foreach (DataRow r in loDatatable.Rows)
            {
                // Trim().Any() is true only when empresa holds a non-whitespace character, so
                // general templates are never treated as targets.
                if (Convert.ToString(r["empresa"]).Trim().Any())
                {
                    string lcCodigoNew = Convert.ToString(r["codigo"]);
                    string lcEmpresa = Convert.ToString(r["empresa"]);
                    int lnTipo = Convert.ToInt16(r["tipo"]);

                    // Searches the loaded rows, not the database, for the first general template
                    // of the same tipo. Example: headers ('', 'G3', tipo 3) and ('01', 'C3', tipo
                    // 3) give lcCodigoAnterior 'G3' while row '01' is processed. A company
                    // template whose type has no general template gets null and is skipped.
                    string lcCodigoAnterior = loDatatable.AsEnumerable()
                                                        .Where(x => x.Field<int>("tipo") == lnTipo && string.IsNullOrWhiteSpace(x.Field<string>("empresa")))
                                                        .Select(y => y.Field<string>("codigo"))
                                                        .FirstOrDefault();

                    // Si existe modelo general empezamos el proceso de añadir las diferencias del detalle
                    // las lineas que han de insertar en el detalle, en base al tipo de plantilla
                    if (!string.IsNullOrWhiteSpace(lcCodigoAnterior))
                    {
                        // Detail lines are paired on LINEA, ORDENXML, CAMPOXML and PADREXML. Only
                        // company lines with a twin in the general template change; a line present
                        // on just one side is left alone.
                        loSentencia.Append (@"
                                    UPDATE a 
                                    SET a.descripcio = b.descripcio, a.descpadre = b.descpadre 
                                    FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + " AS a\r\n" +
                                   @"INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @" AS b 
                                        ON a.LINEA = b.LINEA AND a.ORDENXML = b.ORDENXML AND a.CAMPOXML = b.CAMPOXML AND a.PADREXML = b.PADREXML and 
                                           b.empresa='' and b.codigo = " + DB.SQLString(lcCodigoAnterior) + @" 
                                    WHERE a.codigo=" + DB.SQLString(lcCodigoNew) + " and a.empresa = " + DB.SQLString(lcEmpresa));

                        // Types 3 and 4 also receive whole lines copied from the general template.
                        // Each IF NOT EXISTS checks the company template for that linea, so a
                        // rerun adds no duplicates, and a linea absent from the general template
                        // inserts nothing. Tipo 3 appends five guarded inserts (241 to 245) and
                        // tipo 4 six (247 to 252).
                        if (lnTipo == 3)
                        {
                            List<int> lnLiniesNoCopiar = new List<int>() { 241, 242, 243, 244, 245 };
                            foreach (int lnLinia in lnLiniesNoCopiar)
                            {
                                loSentencia.Append(@"IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @"
                                                     WHERE codigo=" + DB.SQLString(lcCodigoNew) + " and empresa = " + DB.SQLString(lcEmpresa) + " and linea = " + DB.SQLString(lnLinia) + ")" + @"
                                       INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @" 
                                        (empresa, codigo, linea, ordenxml, campoxml, padrexml, modif, descripcio, descpadre)  
                                        SELECT " + DB.SQLString(lcEmpresa) + " as empresa, " + DB.SQLString(lcCodigoNew) + @" as codigo, b.linea, 
                                               b.ordenxml, b.campoxml, b.padrexml, b.modif, b.descripcio, b.descpadre" + "\r\n" +
                                        "FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + " AS b\r\n" +
                                        @"WHERE b.codigo=" + DB.SQLString(lcCodigoAnterior) + " and b.empresa = '' and b.linea =  " + DB.SQLString(lnLinia));
                            }
                        }
                        else if (lnTipo == 4)
                        {
                            // Same guarded copy as the tipo 3 branch, using this branch's own line
                            // list.
                            List<int> lnLiniesNoCopiar = new List<int>() { 247, 248, 249, 250, 251, 252 };
                            foreach (int lnLinia in lnLiniesNoCopiar)
                            {
                                loSentencia.Append(@"IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @"
                                                     WHERE codigo=" + DB.SQLString(lcCodigoNew) + " and empresa = " + DB.SQLString(lcEmpresa) + " and linea = " + DB.SQLString(lnLinia) + ")" + @"
                                       INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @" 
                                              (empresa, codigo, linea, ordenxml, campoxml, padrexml, modif, descripcio, descpadre)  
                                        SELECT " + DB.SQLString(lcEmpresa) + " as empresa, " + DB.SQLString(lcCodigoNew) + @" as codigo, b.linea, 
                                               b.ordenxml, b.campoxml, b.padrexml, b.modif, b.descripcio, b.descpadre" + "\r\n" +
                                        "FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + " AS b\r\n" +
                                        @"WHERE b.codigo=" + DB.SQLString(lcCodigoAnterior) + " and b.empresa = '' and b.linea =  " + DB.SQLString(lnLinia));
                            }
                        }
                    }
                }
            }

            // The batch is sent only when some company template had a general one. Otherwise
            // lbExecute keeps the result of the initial SELECT and no message is shown.
            if (!string.IsNullOrWhiteSpace(loSentencia.ToString()))
            {
                lbExecute = DB.SQLExec(loSentencia.ToString());

                if (lbExecute)
                {
                    NotificarProgreso("Se ha actualizado el detalle de las plantillas de Factura electrónica de la tabla 'plefact_d'.");
                }
                else
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el detalle de las plantillas de Factura electrónica de la tabla 'plefact_d'.");
                }
            }

            // The header table is released here and on the early return for an empty result.
            Functions._DisposeDatatable(loDatatable);

            return lbExecute;
        }

        /// <summary>
        /// Makes ALMACEN in art_ultcos char(2) NOT NULL with the Modern_Spanish_CS_AI collation.
        /// SQL Server will not alter a column used by an index or primary key, so primary2 and the
        /// primary key are dropped first, together with ALMACEN's default. All three are recreated
        /// afterwards under the same names. Nothing happens unless ComprobacionPrevia confirms that
        /// ALMACEN.CODIGO has a max_length of 2.
        /// </summary>
        private bool RevisarCampoAlmacen_Art_Ultcos()
        {
            bool lbExecute = true;
            string lcSql = string.Empty;

            if (ComprobacionPrevia())
            {
                // Both names are resolved before anything is dropped so they can be reused when
                // recreating. When nothing is found, the helpers build a bracketed fallback name
                // from the database, table and column.
                string lcKey = DefinicioPrimaryKey(_cDataBaseGestionDestino.ToLower(), "art_ultcos", "artalmtalcol");
                string lcConstraint = DefinicioConstraint(_cDataBaseGestionDestino.ToLower(), "art_ultcos", "almacen");
                // Each drop depends on an existence check, so a table that lacks primary2, its key
                // or its default still goes through the rest of the sequence.
                if (ExisteIndex(_cDataBaseGestionDestino.ToLower(), "art_ultcos", "primary2"))
                {
                    lcSql = " DROP INDEX [primary2] ON [" + _cDataBaseGestionDestino.ToLower() + "].dbo.[art_ultcos]";
                    // The && chain short-circuits. Once any statement returns false, DB.SQLExec is
                    // not called for any later statement in this method, and only the message at
                    // the end reports it.
                    lbExecute = lbExecute && DB.SQLExec(lcSql);
                }

                if (ExistePrimaryKey(_cDataBaseGestionDestino.ToLower(), lcKey))
                {
                    lcSql = " ALTER TABLE [" + _cDataBaseGestionDestino.ToLower() + "].dbo.[art_ultcos] DROP CONSTRAINT " + lcKey + " WITH (ONLINE = OFF)";
                    lbExecute = lbExecute && DB.SQLExec(lcSql);
                }

                if (ExisteConstraint(_cDataBaseGestionDestino.ToLower(), lcConstraint))
                {
                    lcSql = " ALTER TABLE [" + _cDataBaseGestionDestino.ToLower() + "].dbo.[art_ultcos] DROP CONSTRAINT " + lcConstraint;
                    lbExecute = lbExecute && DB.SQLExec(lcSql);
                }

                // Runs whenever the chain is still true. If a dependant remains on ALMACEN this
                // step fails, and through the chain every recreation below is skipped.
                lcSql = " ALTER TABLE [" + _cDataBaseGestionDestino.ToLower() + "].dbo.[art_ultcos] ALTER COLUMN ALMACEN char(2) COLLATE Modern_Spanish_CS_AI NOT NULL";
                lbExecute = lbExecute && DB.SQLExec(lcSql);

                // primary2 returns as a nonclustered index on ARTICULO, ALMACEN, TALLA and COLOR,
                // placed on the filegroup named in its ON clause.
                lcSql = " CREATE NONCLUSTERED INDEX [primary2] ON [" + _cDataBaseGestionDestino.ToLower() + "].[dbo].[art_ultcos] " + Environment.NewLine +
                        " ( " + Environment.NewLine +
                        " [ARTICULO] ASC, " + Environment.NewLine +
                        " [ALMACEN] ASC, " + Environment.NewLine +
                        " [TALLA] ASC, " + Environment.NewLine +
                        " [COLOR] ASC " + Environment.NewLine +
                        " ) " + Environment.NewLine +
                        " WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviai]";
                lbExecute = lbExecute && DB.SQLExec(lcSql);

                // The primary key returns as clustered on the same four columns, on the PRIMARY
                // filegroup. It cannot be created if two rows share all four values, and that
                // failure stops the chain before the default is restored.
                lcSql = " ALTER TABLE [" + _cDataBaseGestionDestino.ToLower() + "].[dbo].[art_ultcos] ADD CONSTRAINT " + lcKey + " PRIMARY KEY CLUSTERED " + Environment.NewLine +
                        " ( " + Environment.NewLine +
                        " [ARTICULO] ASC, " + Environment.NewLine +
                        " [ALMACEN] ASC, " + Environment.NewLine +
                        " [TALLA] ASC, " + Environment.NewLine +
                        " [COLOR] ASC " + Environment.NewLine +
                        " ) " + Environment.NewLine +
                        " WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                lbExecute = lbExecute && DB.SQLExec(lcSql);

                // Restores an empty-string default on ALMACEN under the name found or built
                // earlier.
                lcSql = " ALTER TABLE [" + _cDataBaseGestionDestino.ToLower() + "].dbo.[art_ultcos] ADD CONSTRAINT " + lcConstraint + " DEFAULT('') FOR [ALMACEN]";
                lbExecute = lbExecute && DB.SQLExec(lcSql);


                // Problems are reported only through NotificarProgreso with DB.Error_Message. The
                // method returns true on every path, including when ComprobacionPrevia is false.
                if (!lbExecute)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoAlmacen_Art_Ultcos' revisando columnas'." + Environment.NewLine + DB.Error_Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs both Comunes SII checks in turn. Their results are not combined, so this step
        /// returns true however they end.
        /// </summary>
        private bool RevisarCampoMayusComunesSII()
        {
            RevisarCampoMayusIVACJRESII();
            RevisarCampoMayusIVACJSOSII();
            return true;
        }

        /// <summary>
        /// Repairs IVACJRESII rows whose invoice number differs from the IVACJREPER number only in
        /// letter case. The SELECT pairs rows on empresa, cuenta and the upper-cased trimmed
        /// number. It keeps source rows with SIIESTADO and SIITIPENV above zero whose number
        /// contains a lowercase letter, and drops pairs whose trimmed numbers already compare
        /// equal. Each remaining pair becomes one UPDATE that sets mayus to 1 and copies the source
        /// number. All UPDATEs are sent together.
        /// </summary>
        private bool RevisarCampoMayusIVACJRESII()
        {
            bool lbExecute = true;
            int lnRegistros = 0;
            string lcFactura = "";
            string lcMensajeError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoMayusComunesSII'";
            DataTable loDatatableFacturas = new DataTable();
            StringBuilder loQuery = new StringBuilder();
            StringBuilder loQuequ = new StringBuilder();

            // Under Latin1_General_BIN, '%[a-z]%' compares by code point and so matches only the
            // ASCII letters a to z; an accented lowercase letter alone does not qualify.
            loQuery.Append(@"
                SELECT i.empresa, i.factura as numfra, i.cuenta, ih.factura as histfra
                FROM  " + DB.SQLDatabase("comunes", "ivacjresii") + @" ih
                    INNER JOIN " + DB.SQLDatabase("comunes", "ivacjreper") + @" i ON ih.EMPRESA = i.EMPRESA AND upper(ltrim(rtrim(ih.FACTURA))) = upper(ltrim(rtrim(i.FACTURA))) AND ih.CUENTA = i.CUENTA
                WHERE i.SIIESTADO > 0 AND i.SIITIPENV > 0
                  AND i.FACTURA COLLATE Latin1_General_BIN LIKE '%[a-z]%'
                  AND ltrim(rtrim(ih.FACTURA)) != ltrim(rtrim(i.FACTURA))
                GROUP by i.empresa, i.factura, i.cuenta, ih.factura
            ");

            if (loQuery.Length > 0)
            {
                lbExecute = DB.SQLExec(loQuery.ToString(), ref loDatatableFacturas);
            }

            // A failed SELECT is the only path that returns false. An empty result returns true
            // with no message.
            if (!lbExecute)
            {
                NotificarProgreso(lcMensajeError + " en la consulta a IVACJREPER." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            else if (loDatatableFacturas != null && loDatatableFacturas.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatatableFacturas.Rows)
                {
                    // The source number is trimmed and left-padded to 75 characters. Example:
                    // 'fa-12' becomes 70 spaces followed by 'fa-12'.
                    lcFactura = Convert.ToString(dr["numfra"]).Trim().PadLeft(75);

                    // The target row is found by its current number from histfra, together with
                    // empresa and cuenta. The statements are separated by semicolons and go out in
                    // one call.
                    loQuequ.Append(@"
                        UPDATE " + DB.SQLDatabase("comunes", "ivacjresii") + @"
                        SET mayus = 1, 
                            factura = " + DB.SQLString(lcFactura) + @"
                        WHERE empresa = " + DB.SQLString(dr["empresa"]) + @" and
                              factura = " + DB.SQLString(dr["histfra"]) + @" and
                              cuenta = " + DB.SQLString(dr["cuenta"]) + @" 
                    ; "
                    );
                }

                if (loQuequ.Length > 0)
                {
                    // The success message appears only when the count returned through lnRegistros
                    // is above zero.
                    lbExecute = DB.SQLExec(loQuequ.ToString(), out lnRegistros);
                }

                if (!lbExecute)
                {
                    NotificarProgreso(lcMensajeError + " en los updates a IVACJRESII." + Environment.NewLine + DB.Error_Message);
                }
                else if (lnRegistros > 0)
                {
                    NotificarProgreso("Se han actualizado " + lnRegistros.ToString() + " registros en la tabla IVACJRESII.");
                }
            }

            // Returns true even when the UPDATE batch fails; that failure shows only in the
            // progress message.
            return true;
        }

        /// <summary>
        /// Same repair as RevisarCampoMayusIVACJRESII, applied to IVACJSOSII against the source
        /// table IVACJSOPOR.
        /// </summary>
        private bool RevisarCampoMayusIVACJSOSII()
        {
            bool lbExecute = true;
            int lnRegistros = 0;
            string lcFactura = "";
            string lcMensajeError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoMayusComunesSII'";
            DataTable loDatatableFacturas = new DataTable();
            StringBuilder loQuery = new StringBuilder();
            StringBuilder loQuequ = new StringBuilder();

            loQuery.Append(@"
                SELECT i.empresa, i.factura as numfra, i.cuenta, ih.factura as histfra
                FROM  " + DB.SQLDatabase("comunes", "ivacjsosii") + @" ih
                    INNER JOIN " + DB.SQLDatabase("comunes", "ivacjsopor") + @" i ON ih.EMPRESA = i.EMPRESA AND upper(ltrim(rtrim(ih.FACTURA))) = upper(ltrim(rtrim(i.FACTURA))) AND ih.CUENTA = i.CUENTA
                WHERE i.SIIESTADO > 0 AND i.SIITIPENV > 0
                  AND i.FACTURA COLLATE Latin1_General_BIN LIKE '%[a-z]%'
                  AND ltrim(rtrim(ih.FACTURA)) != ltrim(rtrim(i.FACTURA))
                GROUP by i.empresa, i.factura, i.cuenta, ih.factura
            ");

            if (loQuery.Length > 0)
            {
                lbExecute = DB.SQLExec(loQuery.ToString(), ref loDatatableFacturas);
            }

            if (!lbExecute)
            {
                NotificarProgreso(lcMensajeError + " en la consulta a IVACJSOPOR." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            else if (loDatatableFacturas != null && loDatatableFacturas.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatatableFacturas.Rows)
                {
                    // PadLeft never shortens, so a number that is 75 characters or longer after
                    // trimming is stored as is.
                    lcFactura = Convert.ToString(dr["numfra"]).Trim().PadLeft(75);

                    loQuequ.Append(@"
                        UPDATE " + DB.SQLDatabase("comunes", "ivacjsosii") + @"
                        SET mayus = 1, 
                            factura = " + DB.SQLString(lcFactura) + @"
                        WHERE empresa = " + DB.SQLString(dr["empresa"]) + @" and
                              factura = " + DB.SQLString(dr["histfra"]) + @" and
                              cuenta = " + DB.SQLString(dr["cuenta"]) + @" 
                    ; "
                    );
                }

                if (loQuequ.Length > 0)
                {
                    lbExecute = DB.SQLExec(loQuequ.ToString(), out lnRegistros);
                }

                if (!lbExecute)
                {
                    NotificarProgreso(lcMensajeError + " en los updates a IVACJSOSII." + Environment.NewLine + DB.Error_Message);
                }
                else if (lnRegistros > 0)
                {
                    NotificarProgreso("Se han actualizado " + lnRegistros.ToString() + " registros en la tabla IVACJSOSII.");
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the three Gestion SII checks in turn. RevisarCampoMayusIVAREPSII can also return
        /// false when its UPDATE batch fails, but none of the three results is read here.
        /// </summary>
        private bool RevisarCampoMayusGestionSII()
        {
            RevisarCampoMayusIVAREPSII();
            RevisarCampoMayusIVASOPSII();
            RevisarCampoMayusIVAEXESII();
            return true;
        }

        /// <summary>
        /// Same repair against IVAREPER, whose number column is NUMFRA. Selecting it unaliased
        /// keeps the name numfra, so the loop reads dr["numfra"] exactly as in the FACTURA-based
        /// variants, which alias their column to numfra.
        /// </summary>
        private bool RevisarCampoMayusIVAREPSII()
        {
            bool lbExecute = true;
            int lnRegistros = 0;
            string lcFactura = "";
            string lcMensajeError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoMayusGestionSII'";
            DataTable loDatatableFacturas = new DataTable();
            StringBuilder loQuery = new StringBuilder();
            StringBuilder loQuequ = new StringBuilder();

            loQuery.Append(@"
                SELECT i.empresa, i.numfra, i.cuenta, ih.factura as histfra
                FROM  " + DB.SQLDatabase("gestion", "ivarepsii") + @" ih
                    INNER JOIN " + DB.SQLDatabase("gestion", "ivareper") + @" i ON ih.EMPRESA = i.EMPRESA AND upper(ltrim(rtrim(ih.FACTURA))) = upper(ltrim(rtrim(i.NUMFRA))) AND ih.CUENTA = i.CUENTA
                WHERE i.SIIESTADO > 0 AND i.SIITIPENV > 0
                  AND i.NUMFRA COLLATE Latin1_General_BIN LIKE '%[a-z]%'
                  AND ltrim(rtrim(ih.FACTURA)) != ltrim(rtrim(i.NUMFRA))
                GROUP by i.empresa, i.numfra, i.cuenta, ih.factura
            ");

            if (loQuery.Length > 0)
            {
                lbExecute = DB.SQLExec(loQuery.ToString(), ref loDatatableFacturas);
            }

            if (!lbExecute)
            {
                NotificarProgreso(lcMensajeError + " en la consulta a IVAREPER." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            else if (loDatatableFacturas != null && loDatatableFacturas.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatatableFacturas.Rows)
                {
                    lcFactura = Convert.ToString(dr["numfra"]).Trim().PadLeft(75);

                    loQuequ.Append(@"
                        UPDATE " + DB.SQLDatabase("gestion", "ivarepsii") + @"
                        SET mayus = 1, 
                            factura = " + DB.SQLString(lcFactura) + @"
                        WHERE empresa = " + DB.SQLString(dr["empresa"]) + @" and
                              factura = " + DB.SQLString(dr["histfra"]) + @" and
                              cuenta = " + DB.SQLString(dr["cuenta"]) + @" 
                    ; "
                    );
                }

                if (loQuequ.Length > 0)
                {
                    lbExecute = DB.SQLExec(loQuequ.ToString(), out lnRegistros);
                }

                if (!lbExecute)
                {
                    NotificarProgreso(lcMensajeError + " en los updates a IVAREPSII." + Environment.NewLine + DB.Error_Message);
                }
                else if (lnRegistros > 0)
                {
                    NotificarProgreso("Se han actualizado " + lnRegistros.ToString() + " registros en la tabla IVAREPSII.");
                }
            }

            // Unlike its siblings, this returns lbExecute, so a failed UPDATE batch yields false.
            return lbExecute;
        }

        /// <summary>
        /// Same repair for IVASOPSII against IVASOPOR, again matching on NUMFRA.
        /// </summary>
        private bool RevisarCampoMayusIVASOPSII()
        {
            bool lbExecute = true;
            int lnRegistros = 0;
            string lcFactura = "";
            string lcMensajeError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoMayusGestionSII'";
            DataTable loDatatableFacturas = new DataTable();
            StringBuilder loQuery = new StringBuilder();
            StringBuilder loQuequ = new StringBuilder();

            loQuery.Append(@"
                SELECT i.empresa, i.numfra, i.cuenta, ih.factura as histfra
                FROM  " + DB.SQLDatabase("gestion", "ivasopsii") + @" ih
                    INNER JOIN " + DB.SQLDatabase("gestion", "ivasopor") + @" i ON ih.EMPRESA = i.EMPRESA AND upper(ltrim(rtrim(ih.FACTURA))) = upper(ltrim(rtrim(i.NUMFRA))) AND ih.CUENTA = i.CUENTA
                WHERE i.SIIESTADO > 0 AND i.SIITIPENV > 0
                  AND i.NUMFRA COLLATE Latin1_General_BIN LIKE '%[a-z]%'
                  AND ltrim(rtrim(ih.FACTURA)) != ltrim(rtrim(i.NUMFRA))
                GROUP by i.empresa, i.numfra, i.cuenta, ih.factura
            ");

            if (loQuery.Length > 0)
            {
                lbExecute = DB.SQLExec(loQuery.ToString(), ref loDatatableFacturas);
            }

            if (!lbExecute)
            {
                NotificarProgreso(lcMensajeError + " en la consulta a IVASOPOR." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            else if (loDatatableFacturas != null && loDatatableFacturas.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatatableFacturas.Rows)
                {
                    lcFactura = Convert.ToString(dr["numfra"]).Trim().PadLeft(75);

                    loQuequ.Append(@"
                        UPDATE " + DB.SQLDatabase("gestion", "ivasopsii") + @"
                        SET mayus = 1, 
                            factura = " + DB.SQLString(lcFactura) + @"
                        WHERE empresa = " + DB.SQLString(dr["empresa"]) + @" and
                              factura = " + DB.SQLString(dr["histfra"]) + @" and
                              cuenta = " + DB.SQLString(dr["cuenta"]) + @" 
                    ; "
                    );
                }

                if (loQuequ.Length > 0)
                {
                    lbExecute = DB.SQLExec(loQuequ.ToString(), out lnRegistros);
                }

                if (!lbExecute)
                {
                    NotificarProgreso(lcMensajeError + " en los updates a IVASOPSII." + Environment.NewLine + DB.Error_Message);
                }
                else if (lnRegistros > 0)
                {
                    NotificarProgreso("Se han actualizado " + lnRegistros.ToString() + " registros en la tabla IVASOPSII.");
                }
            }

            return true;
        }

        /// <summary>
        /// Same repair for IVAEXESII against IVA_EXEN. Its number column is FACTURA, aliased to
        /// numfra like the Comunes variants.
        /// </summary>
        private bool RevisarCampoMayusIVAEXESII()
        {
            bool lbExecute = true;
            int lnRegistros = 0;
            string lcFactura = "";
            string lcMensajeError = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoMayusGestionSII'";
            DataTable loDatatableFacturas = new DataTable();
            StringBuilder loQuery = new StringBuilder();
            StringBuilder loQuequ = new StringBuilder();

            loQuery.Append(@"
                SELECT i.empresa, i.factura as numfra, i.cuenta, ih.factura as histfra
                FROM  " + DB.SQLDatabase("gestion", "ivaexesii") + @" ih
                    INNER JOIN " + DB.SQLDatabase("gestion", "iva_exen") + @" i ON ih.EMPRESA = i.EMPRESA AND upper(ltrim(rtrim(ih.FACTURA))) = upper(ltrim(rtrim(i.FACTURA))) AND ih.CUENTA = i.CUENTA
                WHERE i.SIIESTADO > 0 AND i.SIITIPENV > 0
                  AND i.FACTURA COLLATE Latin1_General_BIN LIKE '%[a-z]%'
                  AND ltrim(rtrim(ih.FACTURA)) != ltrim(rtrim(i.FACTURA))
                GROUP by i.empresa, i.factura, i.cuenta, ih.factura
            ");

            if (loQuery.Length > 0)
            {
                lbExecute = DB.SQLExec(loQuery.ToString(), ref loDatatableFacturas);
            }

            if (!lbExecute)
            {
                NotificarProgreso(lcMensajeError + " en la consulta a IVA_EXEN." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            else if (loDatatableFacturas != null && loDatatableFacturas.Rows.Count > 0)
            {
                foreach (DataRow dr in loDatatableFacturas.Rows)
                {
                    lcFactura = Convert.ToString(dr["numfra"]).Trim().PadLeft(75);

                    loQuequ.Append(@"
                        UPDATE " + DB.SQLDatabase("gestion", "ivaexesii") + @"
                        SET mayus = 1, 
                            factura = " + DB.SQLString(lcFactura) + @"
                        WHERE empresa = " + DB.SQLString(dr["empresa"]) + @" and
                              factura = " + DB.SQLString(dr["histfra"]) + @" and
                              cuenta = " + DB.SQLString(dr["cuenta"]) + @" 
                    ; "
                    );
                }

                if (loQuequ.Length > 0)
                {
                    lbExecute = DB.SQLExec(loQuequ.ToString(), out lnRegistros);
                }

                if (!lbExecute)
                {
                    NotificarProgreso(lcMensajeError + " en los updates a IVAEXESII." + Environment.NewLine + DB.Error_Message);
                }
                else if (lnRegistros > 0)
                {
                    NotificarProgreso("Se han actualizado " + lnRegistros.ToString() + " registros en la tabla IVAEXESII.");
                }
            }


            return true;
        }

        /// <summary>
        /// Cleans up SOCIAL365 rows with a blank empresa and a non-empty usuario or password. Tipo
        /// 101 rows are deleted; tipo 102, 106 and 103 rows get fixed url values. The later lines
        /// are written DB.SQLExec(...) &amp;&amp; lbExecute, so each call is evaluated before the
        /// flag and every statement is sent even after an earlier failure. The result is false if
        /// any of the three returned false.
        /// </summary>
        private bool RevisarTablaSocial365()
        {
            bool lbExecute = true;

            lbExecute = DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "SOCIAL365") + @" WHERE empresa = '' AND tipo = 101 AND (password!='' OR usuario!='')");
            lbExecute = DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "SOCIAL365") + @" SET url = 'https://es-kb.sage.com/portal/ss/?tabid=3&searchaliases=custom_es_cincuenta' WHERE empresa = '' AND (tipo = 102 OR tipo = 106) AND (password!='' OR usuario!='')") && lbExecute;
            lbExecute = DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "SOCIAL365") + @" SET url = 'https://communityhub.sage.com/es/sage-50/' WHERE empresa = '' AND tipo = 103 AND (password!='' OR usuario!='')") && lbExecute;

            return lbExecute;
        }

        /// <summary>
        /// Guard for RevisarCampoAlmacen_Art_Ultcos. It reads max_length of column CODIGO in table
        /// ALMACEN from the Gestion database's catalog views. max_length counts bytes, so char(2)
        /// or varchar(2) gives 2 and passes, while nchar(2) gives 4 and fails. A missing table or
        /// column gives no row and therefore false.
        /// </summary>
        private bool ComprobacionPrevia()
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.max_length from [" + _cDataBaseGestionDestino.ToLower() + "].sys.columns i " +
                       " INNER JOIN [" + _cDataBaseGestionDestino.ToLower() + "].sys.tables t ON t.object_id = i.object_id AND t.name = 'ALMACEN' AND i.name = 'CODIGO' ",
                       ref loDatatable);

            return loDatatable.Rows.Count > 0 && Convert.ToInt32(loDatatable.Rows[0]["max_length"]) == 2;
        }

        /// <summary>
        /// Returns the name of the default constraint on column tcCampo, or a bracketed fallback.
        /// Example: tcBd 'gestion01', tcTabla 'art_ultcos' and tcCampo 'ALMACEN' with no default
        /// found give '[df__gestion01__art_ultcos__almacen]'. A name read from
        /// sys.default_constraints comes back without brackets.
        /// </summary>
        private string DefinicioConstraint(string tcBd, string tcTabla, string tcCampo)
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.name from [" + tcBd + "].sys.default_constraints i " +
                       " INNER JOIN [" + tcBd + "].sys.columns c ON c.default_object_id = i.object_id AND c.name = '" + tcCampo + "' " +
                       " INNER JOIN [" + tcBd + "].sys.tables t ON t.object_id = i.parent_object_id AND t.name = '" + tcTabla + "' ",
                        ref loDatatable);

            if (loDatatable.Rows.Count > 0)
            {
                return loDatatable.Rows[0]["name"].ToString();
            }

            return "[df__" + tcBd + "__" + tcTabla + "__" + tcCampo.ToLower() + "]";
        }

        /// <summary>
        /// Returns the name of tcTabla's primary key from sys.objects rows of type 'PK'. When the
        /// table has none it returns '[pk__' + database + '__' + table + '__' + lower-cased tcCampo
        /// + ']'; tcCampo is used only in that fallback.
        /// </summary>
        private string DefinicioPrimaryKey(string tcBd, string tcTabla, string tcCampo)
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.name from [" + tcBd + "].sys.objects i " +
                       " INNER JOIN [" + tcBd + "].sys.tables t ON t.object_id = i.parent_object_id AND t.name = '" + tcTabla + "' " +
                       " where i.type = 'PK' ",
                        ref loDatatable);

            if (loDatatable.Rows.Count > 0)
            {
                return loDatatable.Rows[0]["name"].ToString();
            }

            return "[pk__" + tcBd + "__" + tcTabla + "__" + tcCampo.ToLower() + "]";
        }

        /// <summary>
        /// True when any object of type PK in tcBd has exactly the name tcIndex. The lookup is not
        /// restricted to one table.
        /// </summary>
        private bool ExistePrimaryKey(string tcBd, string tcIndex)
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.name from [" + tcBd + "].sys.objects i " +
                       " where i.type = 'PK' and i.name = " + DB.SQLString(tcIndex),
                        ref loDatatable);

            return loDatatable.Rows.Count > 0;
        }

        /// <summary>
        /// True when a default constraint named tcConstraint exists anywhere in tcBd.
        /// </summary>
        private bool ExisteConstraint(string tcBd, string tcConstraint)
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.name from [" + tcBd + "].sys.default_constraints i " +
                       " where i.name = " + DB.SQLString(tcConstraint),
                        ref loDatatable);

            return loDatatable.Rows.Count > 0;
        }

        /// <summary>
        /// True when an index named tcIndex belongs to an object named tcTable in tcBd.
        /// RevisarCampoAlmacen_Art_Ultcos uses it to decide whether primary2 must be dropped.
        /// </summary>
        private bool ExisteIndex(string tcBd, string tcTable, string tcIndex)
        {
            string lcSql = string.Empty;
            DataTable loDatatable = new DataTable();

            DB.SQLExec(" select i.name from [" + tcBd + "].sys.indexes i " +
                       " INNER JOIN [" + tcBd + "].sys.objects t ON t.object_id = i.object_id AND t.name = '" + tcTable + "' " +
                       " where i.name = " + DB.SQLString(tcIndex),
                        ref loDatatable);

            return loDatatable.Rows.Count > 0;
        }

        /// <summary>
        /// Sets nombre2 in MODULOS to the value in lcNombreModulo for rows whose upper-cased nombre
        /// equals the fixed key. The row still matches on a rerun, so the success message can
        /// appear again. An error is reported with DB.Error_Message and returns false.
        /// </summary>
        private bool ActualizarNombreAddon()
        {
            bool lbExecute = false;
            string lcSql = string.Empty;
            string lcNombreModulo = "Mi Asesoría";
            int lnAfectados = 0;

            lbExecute = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + @" 
                                       SET nombre2 = " + DB.SQLString(lcNombreModulo) + @"
                                       WHERE UPPER(nombre) = 'PORTALCLI'", out lnAfectados);

            if (!lbExecute)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el nombre del add-on " + lcNombreModulo + " en la tabla MODULOS. (" + DB.Error_Message + ")");
            }
            else if (lnAfectados > 0)
            {
                NotificarProgreso("Se ha actualizado el nombre del add-on " + lcNombreModulo + " en la tabla MODULOS.");
            }

            return lbExecute;
        }

        /// <summary>
        /// Renames the PROGRAMS rows whose lower-cased nombre equals the old text to the value in
        /// lcNombreModulo. Once renamed, a row no longer matches, so a second run affects nothing
        /// and shows no message.
        /// </summary>
        private bool ActualizarNombreAddonPrograms()
        {
            bool lbExecute = false;
            string lcSql = string.Empty;
            string lcNombreModulo = "Mi Asesoría";
            int lnAfectados = 0;

            lbExecute = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PROGRAMS") + @" 
                                       SET nombre = " + DB.SQLString(lcNombreModulo) + @"
                                       WHERE LOWER(nombre) = 'portal del cliente'", out lnAfectados);

            if (!lbExecute)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el nombre del add-on " + lcNombreModulo + " en la tabla PROGRAMS. (" + DB.Error_Message + ")");
            }
            else if (lnAfectados > 0)
            {
                NotificarProgreso("Se ha actualizado el nombre del add-on " + lcNombreModulo + " en la tabla PROGRAMS.");
            }

            return lbExecute;
        }

        /// <summary>
        /// Fills costeunit on C_TRANS lines that still hold 0 with COST_ULT1 from the articulo row
        /// joined on ARTICULO = CODIGO. Lines whose article is missing keep 0. So do lines whose
        /// article has a COST_ULT1 of 0, and those match again on every run.
        /// </summary>
        private bool ActualizarCosteUnitarioTrans()
        {
            string lcSql = string.Empty;
            int lnAfectados = 0;
            bool lbExecute = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_TRANS") + @" 
                                       SET costeunit = b.COST_ULT1
                                       FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_TRANS") + " A " +
                                       "INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "articulo") + @" b ON A.ARTICULO = B.CODIGO
                                       WHERE a.costeunit = 0 ", out lnAfectados);

            if (!lbExecute)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el coste unitario de los albaranes de transformación. (" + DB.Error_Message + ")");
            } 
            else if (lnAfectados > 0)
            {
                NotificarProgreso("Se ha actualizado el coste unitario de los albaranes de transformación.");
            }

            return lbExecute;
        }

        /// <summary>
        /// Fills a blank operario on C_TRANS lines, one company at a time. It reads OPCEMP rows
        /// with TIPO_OPC 10500 from the Comunes database and handles only those whose estado
        /// converts to true. For each company it takes OPERARIO from CODIGOS, and if that is blank,
        /// the first CODIGO of OPERARIO in CODIGO order. It then writes that value into the
        /// company's lines whose operario is empty.
        /// </summary>
        private bool ActualizarOperarioTrans()
        {
            bool lbExecute = true;
            string lcSql = string.Empty;
            string lcOperario = string.Empty;
            DataTable loConsulta = new DataTable();
            DataTable loConsultaTrans = new DataTable();

            DB.SQLExec("SELECT EMPRESA, ESTADO FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "OPCEMP") + " WHERE TIPO_OPC = 10500", ref loConsulta);

            foreach (DataRow dr in loConsulta.Rows)
            {
                // Convert.ToBoolean throws InvalidCastException on a DBNull estado; Execute's
                // catch then reports the whole step as failed.
                if (Convert.ToBoolean(dr["estado"]))
                {
                    DB.SQLExec("SELECT OPERARIO AS CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CODIGOS") + " WHERE EMPRESA = " + DB.SQLString(dr["empresa"]) + " ", ref loConsultaTrans);
                    if (loConsultaTrans.Rows.Count > 0)
                    {
                        lcOperario = loConsultaTrans.Rows[0]["CODIGO"].ToString();
                    }

                    // A blank operario from CODIGOS triggers the fallback lookup in the Comunes
                    // OPERARIO table.
                    if (string.IsNullOrWhiteSpace(lcOperario))
                    {
                        DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "OPERARIO") + " ORDER BY CODIGO ", ref loConsultaTrans);
                        if (loConsultaTrans.Rows.Count > 0)
                        {
                            lcOperario = loConsultaTrans.Rows[0]["CODIGO"].ToString();
                        }
                    }

                    // Writing DB.SQLExec before && lbExecute keeps one company's failure from
                    // skipping the next company's UPDATE. The flag ends false if any of them
                    // failed.
                    lbExecute = DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_TRANS") + @" 
                                       SET operario = " + DB.SQLString(lcOperario) + @"
                                       WHERE operario = '' AND empresa = " + DB.SQLString(dr["empresa"]) + " ") && lbExecute;
                }
            }

            if (!lbExecute)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el coste unitario de los albaranes de transformación. (" + DB.Error_Message + ")");
            }

            return lbExecute;
        }
    }
}
