/*
 * Runs the post-install upgrade steps for version 7870: one on the common database and two on the
 * database named by _EjercicioActual. _Execute records the group and action and sends control to
 * that action's routine; the Addon routine does nothing and returns true. Steps are progress text
 * mapped to private method names. Execute asks the base class about each step, invokes the needed
 * ones by reflection and catches exceptions per step. The destination-database properties read
 * _oInfoGrupo, so _Execute must assign it before any step runs.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Instalador.Clases.DB;

namespace Instalador.ProcesosAdicionales
{
    public class Version7870 : Instalador.Clases.ProcesoAdicionalBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunesDestino { get { return _oInfoGrupo._ComunesInfo._bd; } }

        #region public
        public override string _Descripcion
        {
            get { return "Procesos actualización versión 7870"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                laAcciones.Add(AccionProcesoAdicional.Comunes);
                laAcciones.Add(AccionProcesoAdicional.Addon);
                return laAcciones;
            }
        }

        public Version7870()
        {
            _nVersion = 7870;
        }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;

            bool lbOk = false;

            // Any action outside these three cases leaves lbOk false.
            switch (this._oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbOk = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbOk = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbOk = ExecuteProcesosAddon();
                    break;
            }
        
            return lbOk;
        }
        #endregion

        #region privates
        
        /// <summary>
        /// Returns the result of Execute.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            bool lbOk = true;
            
            Dictionary<string, string> laProcesos = new Dictionary<string, string>();
            // The value must match the private method name exactly for the reflection lookup in
            // Execute.
            laProcesos.Add(" de actualización de las opciones especiales", "ActualizaOpcionesEspeciales");

            lbOk = Execute(laProcesos);

            return lbOk;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lbOk = true;
            Dictionary<string, string> laProcesos = new Dictionary<string, string>();
            laProcesos.Add(" de revisión de códigos postales", "RevisarCodigosPostales");
            laProcesos.Add(" de revisión de conirpf de congasing 13", "RevisarConIRPF13");
            
            // Both step methods return bool, but Execute ignores that value, so a false return
            // from RevisarCodigosPostales still appears as run correctly.
            lbOk = Execute(laProcesos);
            return lbOk;
        }

        private bool ExecuteProcesosAddon()
        {
            bool lbOk = true;
            return lbOk;
        }

        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbOk = true;
            Type poType = this.GetType();
            // A step that throws marks the whole result false, but the remaining steps still run.
            foreach (KeyValuePair<string, string> item in toDictProcesos)
            {
                try
                {
                    // The base class decides from this instance, the method name, the version and
                    // the group whether the step is needed.
                    if (this._EjecutarMetodo(new ProcesoParams(this, item.Value, _nVersion, this._oInfoGrupo)))
                    {
                        // A name with no matching private instance method invokes nothing and is
                        // still reported as run.
                        poType.GetMethod(item.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);
                        NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' no es necesario ejecutarlo.");
                    }
                } catch (Exception ex)
                {
                    // Exceptions from the reflected method arrive wrapped in
                    // TargetInvocationException, so ex.Message is the wrapper's text.
                    lbOk = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }            
            }
            return lbOk;
        }

        private bool ActualizaOpcionesEspeciales()
        {
            // Adds option '0090' for each user who has '0069' but not '0090', copying the '0069'
            // value. RTRIM lets padded and unpadded user names match. The LEFT JOIN with IS NULL
            // leaves out users who already have '0090', so a rerun inserts nothing. opcu yields
            // one row per option the user holds; for example, 5 options give 5 joined rows, which
            // DISTINCT reduces to one insert.
            string lcUpdateOpcesp =
                "INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcespus") + " (usuario, opcesp, valor)\r\n" +
                "SELECT DISTINCT RTRIM(opcu.usuario), '0090', op69.valor\r\n" +
                "FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcespus") + " opcu\r\n" +
                "JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcespus") + " op69\r\n" +
                "     ON RTRIM(op69.usuario) = RTRIM(opcu.usuario)\r\n" +
                "     AND op69.opcesp = '0069'\r\n" +
                "LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcespus") + " op90\r\n" +
                "     ON RTRIM(op90.usuario) = RTRIM(opcu.usuario)\r\n" +
                "     AND op90.opcesp = '0090'\r\n" +
                "WHERE op90.usuario IS NULL";

            // A failure is only reported; the rename below still runs.
            if (!DB.SQLExec(lcUpdateOpcesp.ToString()))
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizaOpcionesEspeciales'." +
                    Environment.NewLine + DB.Error_Message);

            }

            // Matches by code alone, so the new name replaces whatever text option '0084' had.
            string lcUpdateOpcespnom =
                "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcesp") + "\r\n" +
                "SET NOMBRE = 'Permitir la impresión no encriptada del número de cuenta bancaria en REMESAS'\r\n" +
                "WHERE codigo = '0084'";

            if (!DB.SQLExec(lcUpdateOpcespnom.ToString()))
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizaOpcionesEspeciales'." +
                    Environment.NewLine + DB.Error_Message);
            }
            // Returns true even when either statement failed; failures only appear as progress
            // messages.
            return true;
        }

        private bool RevisarConIRPF13()
        {

            int nEjercicio;
            try
            {
                // Reads the first four characters of the database name as a number. For example, a
                // name starting '2025' gives 2025 and continues, and one starting '2023' stops at
                // the next check. A shorter name or non-digits throws, which is reported, and the
                // step ends with no change.
                nEjercicio = System.Convert.ToInt32(_oInfoGrupo._EjercicioActual._bd.Substring(0, 4));
            }
            catch
            {
                NotificarProgreso("No se pudo determinar el ejercicio actual para el proceso RevisarConIRPF13");
                return true;
            }
            if (nEjercicio < 2024)
            {
                NotificarProgreso("Proceso RevisarConIRPF13 omitido: solo se aplica en ejercicios 2024 o superiores");
                return true;
            }

            DataTable laTabla1 = new DataTable();

            // The query's success flag is not read; if laTabla1 ends up null the insert is
            // skipped, and only an empty result adds the concept.
            DB.SQLExec("select conirpf from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + " \r\n" +
                              "where conirpf = 'G45' and congasing = '13'", ref laTabla1, 0, false);

            // Each concept is inserted only when absent for congasing '13', so reruns do not
            // duplicate it.
            if (laTabla1 != null && laTabla1.Rows.Count == 0)
            {
                DB.SQLExec("insert into " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + " \r\n" +
                              "(conirpf, congasing, nombre, regbase50) \r\n" +
                              "values ('G45', '13', 'Seguridad social del titular de la actividad', 1)");
            }

            // A fresh table, so the G46 check cannot see rows left from the G45 query.
            laTabla1 = new DataTable();

            DB.SQLExec("select conirpf from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + " \r\n" +
                              "where conirpf = 'G46' and congasing = '13'", ref laTabla1, 0, false);

            if (laTabla1 != null && laTabla1.Rows.Count == 0)
            {
                DB.SQLExec("insert into " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CONIRPF") + " \r\n" +
                              "(conirpf, congasing, nombre, regbase50) \r\n" +
                              "values ('G46', '13', 'Aportaciones a mutualidades alternativas del titular de la actividad', 1)");
            }

            return true;
        }

        private bool RevisarCodigosPostales()
        {

            // When _NumeroEjercicio returns false, the step ends as success and changes nothing.
            if (!_NumeroEjercicio(_oInfoGrupo, _cDataBaseGestionDestino, 2))
            {
                return true;
            }

            DataTable laTabla1 = new DataTable();

            // Finds codes that have exactly one CODPOS row, where that row's linea is '00001';
            // those rows are later renumbered to '00000'.
            bool lbOk = DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CODPOS") + " \r\n" +
                              "where linea = '00001' and \r\n" +
                              "      codigo in \r\n" +
                              "          (select codigo from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CODPOS") + " \r\n" +
                              "           group by codigo having COUNT(*) = 1) \r\n" +
                              "order by codigo", ref laTabla1, 0, false);

            if (laTabla1 == null || !lbOk)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al consultar los códigos postales " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return false;
            }

            // Codes are trimmed before they go into the IN list.
            var laCodigos = laTabla1.AsEnumerable().Select(x => x.Field<string>("codigo").Trim()).ToList();
            
            Functions._DisposeDatatable(laTabla1);

            string lcWhere = string.Empty;
            int i = 0;
            foreach (string nCodigo in laCodigos)
            {
                // Apostrophes are doubled so each code stays a valid SQL string literal inside the
                // IN list.
                lcWhere += (!string.IsNullOrWhiteSpace(lcWhere) ? ", " : "") + "'" + nCodigo.Replace("'", "''") + "'";

                i++;
                // The batch is sent after the 101st code, because i is incremented before the
                // test. For example, 250 codes go out as 101, 101 and then the final 48 after the
                // loop.
                if (i > 100)
                {
                    RevisarCodigosPostalesUpdate(lcWhere);
                    i = 0;
                    lcWhere = string.Empty;
                }
            }

            // Sends the remainder; when there are no codes, or the count is an exact multiple of
            // 101, the string is empty and the update method returns at once.
            RevisarCodigosPostalesUpdate(lcWhere);

            return true;
        }

        /// <summary>
        /// Returns true for an empty list. Otherwise it returns the update's success, which
        /// RevisarCodigosPostales ignores.
        /// </summary>
        private bool RevisarCodigosPostalesUpdate(string tcCodigos)
        {
            if (string.IsNullOrWhiteSpace(tcCodigos))
            {
                return true;
            }

            // Only rows still at '00001' change, so a rerun leaves rows that are already
            // renumbered alone.
            bool lbOk = DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "CODPOS") + " \r\n" +
                            "set linea = '00000' \r\n" +
                            "where codigo in (" + tcCodigos + ") and linea = '00001';");

            // A failed update is logged but does not stop the remaining batches.
            if (!lbOk)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al modificar los códigos postales " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
            }
            return lbOk;
        }
        #endregion
    }
}
