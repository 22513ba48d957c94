/*
 * Updates data left by three optional add-ons (amortiza, visitas, lotes) after installation. Each
 * add-on that is registered in the group with a database name gets its own update method, which
 * rewrites rows in the add-on database, the year databases or the shared database. ExisteAddon
 * looks up the add-on and stores it in _oInfoAddon, and each update method reads its database name
 * from that field, so the lookup must come directly before the call. The group comes from
 * _Execute. That method ignores the action and reports success whatever the update methods return.
 * All SQL goes through _EjecutarSql, tagged with the table it touches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSAddons: ProcesoDTSPostBase
    {
        /// <summary>
        /// Group passed to the last _Execute call; the database properties below read from it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Add-on found by the most recent ExisteAddon call, or null when the key was not found.
        /// </summary>
        private InfoBd _oInfoAddon;

        private string _cDataBaseGestion
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        private string _cDataBaseComunes
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        #region Get/Set

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Registers this process only for the Addon action.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laAccionesProceso = new List<AccionProcesoAdicional>();
                laAccionesProceso.Add(AccionProcesoAdicional.Addon);
                return laAccionesProceso;
            }
        }

        public override string _Descripcion
        {
            get { return "Actualizar información de los add-ons"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }

        #endregion Get/Set

        #region -- Métodos públicos --

        /// <summary>
        /// Stores the group before any update runs, because every private method reads it through
        /// _oInfoGrupo; toAction is not consulted.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            return ActualizarAddons();
        }

        #endregion Métodos públicos

        /// <summary>
        /// Checks the add-ons in a fixed order. Each check overwrites _oInfoAddon, so each update
        /// uses the add-on that was just found. The boolean results of the update methods are not
        /// collected.
        /// </summary>
        private bool ActualizarAddons()
        {
            _oInfoAddon = null;

            if (ExisteAddon("amortiza"))
            {
                ActualizarAmortiza();
            }

            if (ExisteAddon("visitas"))
            {
                ActualizarVisitas();
            }

            if (ExisteAddon("lotes"))
            {
                ActualizarLotes();
            }

            return true;
        }

        /// <summary>
        /// For each of ACUMULADA, PERDIDA and GASTOS, fills blank values in partinve with the value
        /// from the planamor row that has the same empresa and cuenta; non-blank values are kept.
        /// The three UPDATEs are sent as one batch.
        /// </summary>
        private bool ActualizarAmortiza()
        {
            string lcBd = _oInfoAddon._bd;
            string lcCmdSQL = string.Empty;
            List<string> laCampos = new List<string> { "ACUMULADA", "PERDIDA", "GASTOS" };
            foreach (string lcCampo in laCampos)
            {
                lcCmdSQL += @"
                          update " + DB.SQLDatabaseReal(lcBd, "partinve") + @" 
                                set " + lcCampo + " = plana." + lcCampo + @"
                          from " + DB.SQLDatabaseReal(lcBd, "partinve") + @" part
                          inner join " + DB.SQLDatabaseReal(lcBd, "planamor") + @" plana ON plana.empresa = part.empresa and plana.cuenta = part.cuenta
                          where part." + lcCampo + " = ''";
            }

            if (!string.IsNullOrWhiteSpace(lcCmdSQL))
            {
                _EjecutarSql(lcCmdSQL, "PARTINVE");
            }

            // The PI_SECUN steps run only when that table has a PLANCONT column; without it the
            // method ends after the partinve update.
            if (!DB._SQLExisteCampo("PI_SECUN", lcBd, "PLANCONT"))
            {
                return true;
            }

            // Every existing PI_SECUN row is set to plan '01' before the insert, so old rows and
            // new rows end up with the same plan.
            lcCmdSQL = "UPDATE " + DB.SQLDatabaseReal(lcBd, "PI_SECUN") + " SET PLANCONT = '01'";

            _EjecutarSql(lcCmdSQL, "PI_SECUN");

            // Adds one row at 100 percent and plan '01' for each partinve entry whose SECUN is
            // non-empty and not yet in PI_SECUN. Existing entries are detected by comparing the
            // concatenated string EMPRESA+CUENTA+REFERENCIA+SECUN.
            lcCmdSQL = @"
                      INSERT INTO " + DB.SQLDatabaseReal(lcBd, "PI_SECUN") + " (EMPRESA, CUENTA, REFERENCIA, SECUN, PORCEN, PLANCONT) " +
                      " SELECT EMPRESA, CUENTA, REFERENCIA, SECUN, 100, '01' FROM  " + DB.SQLDatabaseReal(lcBd, "PARTINVE") + "  " +
                      @" WHERE SECUN!='' 
                            AND EMPRESA+CUENTA+REFERENCIA+SECUN NOT IN (SELECT EMPRESA+CUENTA+REFERENCIA+SECUN FROM " + DB.SQLDatabaseReal(lcBd, "PI_SECUN") + ")";

            _EjecutarSql(lcCmdSQL, "PI_SECUN");

            return true;
        }

        /// <summary>
        /// Copies contact data from the add-on AGENDA table into PRCLIENT of a year database.
        /// Existing clients are updated by matching ficha to codigo, missing ones are inserted, and
        /// the VISITAS module entries are then deleted from the shared database.
        /// </summary>
        private bool ActualizarVisitas()
        {
            string lcBd = _oInfoAddon._bd;
            string lcSentencia = string.Empty;

            DataTable ldtAgendaOld = new DataTable();
            // Only the first entry of the year dictionary is used; First() throws if _dicEjer is
            // empty.
            string lcBdEjer = _oInfoGrupo._dicEjer.First().Value._bd;

            // The always-false filter returns no rows but fills the column list, which decides the
            // optional fields below.
            lcSentencia = "SELECT * from  " + DB.SQLDatabaseReal(lcBd, "AGENDA") + " where 1=0";

            string lcInsertCamposAdd = string.Empty;
            string lcSelectCamposAdd = string.Empty;

            // If this schema query fails, the UPDATE is skipped but the INSERT further down still
            // runs, with only its base columns.
            if (DB.SQLExec(lcSentencia, ref ldtAgendaOld))
            {
                #region -- Actualizar con valores del addon en PRCLIENT

                // MOBIL always comes from TEL_MOBIL. Each further SET clause is added only when
                // AGENDA has that column, so the statement names no column the add-on table lacks.
                // E_MAIL is written to EMAIL.
                string lcUpdateFieldsAdd = "SET MOBIL = a.TEL_MOBIL";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("vendedor") ? ", VENDEDOR   = a.VENDEDOR " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("cargo") ? ", CARGO      = a.CARGO " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("E_MAIL") ? ", EMAIL      = a.E_MAIL " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("PAIS") ? ", PAIS       = a.PAIS " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("RUTA") ? ", RUTA       = a.RUTA " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("ACTIVI") ? ", ACTIVI     = a.ACTIVI " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("NOCOMUSMS") ? ", NOCOMUSMS  = a.NOCOMUSMS " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("NOCOMUEMA") ? ", NOCOMUEMA  = a.NOCOMUEMA " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("NOCOMUCAR") ? ", NOCOMUCAR  = a.NOCOMUCAR " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("FBLOQNOSMS") ? ", FBLOQNOSMS = a.FBLOQNOSMS " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("FBLOQNOEMA") ? ", FBLOQNOEMA = a.FBLOQNOEMA " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("FBLOQNOCAR") ? ", FBLOQNOCAR = a.FBLOQNOCAR " : "";
                lcUpdateFieldsAdd += ldtAgendaOld.Columns.Contains("NOCOMUOBS") ? ", NOCOMUOBS  = a.NOCOMUOBS " : "";

                // The same optional columns are added to the INSERT only when the add-on table has them.
                foreach (string[] laCampo in new[] { new[] { "E_MAIL", "EMAIL" }, new[] { "CARGO", "CARGO" }, new[] { "VENDEDOR", "VENDEDOR" },
                    new[] { "RUTA", "RUTA" }, new[] { "ACTIVI", "ACTIVI" }, new[] { "PAIS", "PAIS" }, new[] { "NOCOMUSMS", "NOCOMUSMS" },
                    new[] { "NOCOMUEMA", "NOCOMUEMA" }, new[] { "NOCOMUCAR", "NOCOMUCAR" }, new[] { "FBLOQNOSMS", "FBLOQNOSMS" },
                    new[] { "FBLOQNOEMA", "FBLOQNOEMA" }, new[] { "FBLOQNOCAR", "FBLOQNOCAR" }, new[] { "NOCOMUOBS", "NOCOMUOBS" } })
                {
                    // Each pair holds the AGENDA name first and the PRCLIENT name second. With
                    // only E_MAIL and CARGO present, the lists become ",[EMAIL],[CARGO]" for the
                    // INSERT and ",[E_MAIL],[CARGO]" for the SELECT, so positions stay aligned.
                    if (ldtAgendaOld.Columns.Contains(laCampo[0]))
                    {
                        lcInsertCamposAdd += ",[" + laCampo[1] + "]";
                        lcSelectCamposAdd += ",[" + laCampo[0] + "]";
                    }
                }

                // Joined update: every PRCLIENT row whose codigo equals an AGENDA ficha receives
                // the values listed in lcUpdateFieldsAdd.
                lcSentencia = @"
                          UPDATE " + DB.SQLDatabaseReal(lcBdEjer, "PRCLIENT") + "  " + lcUpdateFieldsAdd + @"
                          FROM " + DB.SQLDatabaseReal(lcBdEjer, "PRCLIENT") + @" p 
                          INNER JOIN " + DB.SQLDatabaseReal(lcBd, "AGENDA") + " a ON a.ficha = p.codigo";

                _EjecutarSql(lcSentencia, "PRCLIENT");

                Functions._DisposeDatatable(ldtAgendaOld);

                #endregion
            }

            #region -- Insertar lo que no existe en PRCLIENT


            // Contacts whose ficha is not yet a PRCLIENT code are inserted. Like the UPDATE
            // above, the optional columns are named only when the add-on table has them. A NULL
            // observa becomes an empty string.
            lcSentencia = @"
                INSERT INTO " + DB.SQLDatabaseReal(lcBdEjer, "PRCLIENT") + @" 
                    ([CODIGO],[MOBIL],[NOMBRE],[DIRECCION],[POBLACION],[PROVINCIA],[CIF]
                    ,[TELEFONO],[FAX],[HTTP],[OBSERVA],[CONTACTO],[IDIOMA]" + lcInsertCamposAdd + @")
                
                SELECT [ficha] as codigo, [TEL_MOBIL] as MOBIL, [NOMBRE], [DIRECCION] ,[POBLACION] ,[PROVINCIA] ,[CIF] 
		                ,[TEL_PARTI]  ,[FAX] , [HTTP] , (CASE WHEN [observa] IS NULL THEN '' ELSE [observa] END) AS [observa]
                        ,[CONTACTO] ,[IDIOMA]" + lcSelectCamposAdd + @"
	            from " + DB.SQLDatabaseReal(lcBd, "AGENDA") + @"
	            WHERE ficha not in (SELECT CODIGO FROM " + DB.SQLDatabaseReal(lcBdEjer, "PRCLIENT") + ")";


            // The NOT IN filter means that on a repeated run no second row is inserted for a
            // codigo that already exists.
            _EjecutarSql(lcSentencia, "PRCLIENT");

            #endregion -- Insertar lo que no existe en PRCLIENT

            #region -- Eliminar el addon de visitas --

            // Both deletes go to the shared database in one batch. They run whatever happened in
            // the copy steps, because the _EjecutarSql results are not checked here.
            lcSentencia = "DELETE FROM  " + DB.SQLDatabaseReal(_cDataBaseComunes, "MODULOS") + " WHERE nombre='VISITAS'; ";
            lcSentencia += "DELETE FROM  " + DB.SQLDatabaseReal(_cDataBaseComunes, "PRGS") + " WHERE modulo='VISITAS'; ";
            _EjecutarSql(lcSentencia, "MODULOS");

            #endregion Eliminar el addon de visitas

            return true;
        }

        /// <summary>
        /// Actualizar el depositario.
        /// </summary>
        /// <returns></returns>
        private bool ActualizarLotes()
        {
            // For every year database, product references in c_prod are rebuilt from the last 8
            // characters of numero. This applies only to companies whose configura row in the
            // add-on database has MULT_PRO set, and all the UPDATEs are sent in one batch.
            string lcReferencia = string.Empty;
            string lcSentencia = string.Empty;
            string lcBdComunes = _oInfoAddon._bd;
            foreach (KeyValuePair<string, InfoBd> loItem in _oInfoGrupo._dicEjer)
            {
                lcReferencia = loItem.Value._bd.Trim();

                #region -- Actualizar las referencias de: Productos + numero de línea donde se encuentra la referencia en el fichero c_prod

                lcSentencia += @"
                          update " + DB.SQLDatabaseReal(lcReferencia, "c_prod") + @" 
                                set referencia = right(numero, 8) 
                          from " + DB.SQLDatabaseReal(lcReferencia, "c_prod") + @" prod
                          inner join " + DB.SQLDatabaseReal(lcBdComunes, "configura") + @" config ON prod.empresa = config.EMPRESA
                          where MULT_PRO = " + DB.SQLTrue() + ";";

                #endregion Referencias
            }

            if (!string.IsNullOrWhiteSpace(lcSentencia))
            {
                _EjecutarSql(lcSentencia, "C_PROD");
            }

            #region -- Modificar la opción de módulo multilote del fichero configura --

            // Clears MULT_PRO for every company after the reference rewrite; if it ran first, the
            // join filter above would match no rows.
            lcSentencia = "update " + DB.SQLDatabaseReal(lcBdComunes, "configura") + " set MULT_PRO = " + DB.SQLFalse();
            _EjecutarSql(lcSentencia, "CONFIGURA");

            #endregion
            return true;
        }

        /// <summary>
        /// Returns false when the key is not in _dicAddons (the field is then null) or when the
        /// entry has a blank database name; on true, _oInfoAddon holds the entry for the next
        /// update method.
        /// </summary>
        private bool ExisteAddon(string tcAddon)
        {
            _oInfoAddon = null;
            _oInfoGrupo._dicAddons.TryGetValue(tcAddon, out _oInfoAddon);

            if (_oInfoAddon == null || string.IsNullOrWhiteSpace(_oInfoAddon._bd))
            {
                return false;
            }
            return true;
        }
    }
}
