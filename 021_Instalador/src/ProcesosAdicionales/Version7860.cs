/*
 * Runs the post-install upgrade steps for version 7860 against the common database. _Execute
 * stores the group info and action, then sends control to one routine per action. Only the Comunes
 * routine has steps; Gestion and Addon report success and do no work. Each step is a dictionary
 * entry mapping progress text to a private method name, and Execute asks the base class whether
 * each step is needed before invoking it by reflection. The destination-database properties read
 * _oInfoGrupo, so they only work after _Execute has assigned it.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using static Instalador.Clases.DB;

namespace Instalador.ProcesosAdicionales
{
    public class Version7860 : Instalador.Clases.ProcesoAdicionalBase
    {
        /// <summary>
        /// Reassigned on every _Execute call; both destination-database properties below read
        /// through it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunesDestino { get { return _oInfoGrupo._ComunesInfo._bd; } }

        #region public
        public override string _Descripcion
        {
            get { return "Procesos actualización versión 7860"; }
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
        /// Lists every action this class answers for, including Gestion and Addon, whose routines
        /// return true with no work.
        /// </summary>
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

        public Version7860()
        {
            _nVersion = 7860;
        }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;

            bool lbOk = false;

            // An action outside these three cases leaves lbOk false, so _Execute reports failure
            // for it.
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
        
        private bool ExecuteProcesosComunes()
        {
            bool lbOk = true;
            
            Dictionary<string, string> laProcesos = new Dictionary<string, string>();

            // Keys only feed the progress messages; values must match a private instance method
            // name exactly, or the reflection lookup in Execute finds nothing.
            laProcesos.Add(" de eliminar variable empresa de pruebas de la facturación certificada", "EliminarVariableEmpresaDemo");
            laProcesos.Add(" de revisar tabla CONFIG", "EliminarRegistroConfig");
            laProcesos.Add(" de activar add-on Facturación certificada", "ActivarFactucert");
            laProcesos.Add(" de actualización tabla COMUNES!BROWSEREXTPOS campo PROPERTIES", "ActualizarPropertiesBrowserExtPos");

            // The result of Execute is returned, so a failed step is reported to the caller.
            lbOk = Execute(laProcesos);

            return lbOk;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lbOk = true;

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
            // A failing step does not stop the loop: its exception is caught, the result turns
            // false and the next step still runs.
            foreach (KeyValuePair<string, string> item in toDictProcesos)
            {
                try
                {
                    // The base class decides from this instance, the method name, the version and
                    // the group whether the step must run.
                    if (this._EjecutarMetodo(new ProcesoParams(this, item.Value, _nVersion, this._oInfoGrupo)))
                    {
                        // With the null-conditional call, a name that matches no method invokes
                        // nothing and is still reported as run. The invoked method's return value
                        // is discarded, so only a thrown exception counts as failure.
                        poType.GetMethod(item.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);
                        NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' no es necesario ejecutarlo.");
                    }
                } catch (Exception ex)
                {
                    // Exceptions raised inside a reflected call arrive wrapped in
                    // TargetInvocationException, so ex.Message is the wrapper's message.
                    lbOk = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }            
            }
            return lbOk;
        }

        private void EliminarVariableEmpresaDemo()
        {
            List<QueryParams> laParams = new List<QueryParams>();
            // UPPER makes the match case-insensitive, so the variable is removed whatever its
            // stored casing; no parameters are bound and the list stays empty.
            string lcUpdate    = "DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VARIABLE") + " \r\n" +
                              "where UPPER(VARIABLE) = 'EMPRESATEST_LAF'";

            _EjecutarConsultaParams(lcUpdate, "Error al eliminar de la tabla VARIABLE", laParams);

        }

        private void EliminarRegistroConfig()
        {
            List<QueryParams> laParams = new List<QueryParams>();
            // All four columns are compared in upper case, so only the ART_FOTO entry for ARTICULO
            // in the GESTION database is deleted, whatever its casing.
            string lcUpdate = "DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CONFIG") + " \r\n" +
                              "where UPPER(CLAVE) = 'ARTICULO' and UPPER(DB) = 'GESTION' and UPPER(FICHERO)='ART_FOTO' and UPPER(NOMBRE)='ARTICULO'";

            _EjecutarConsultaParams(lcUpdate, "Error al eliminar de la tabla CONFIG tabla ART_FOTO", laParams);
        }

        private void ActivarFactucert()
        {
            // Either condition is enough here: installed part 1 below 7860, or CD part 1 exactly
            // 7860. For example, installed 7850 with CD 7870 still runs through the first test.
            if (Functions._GetVersionPart(Params._versionInstalacion, 1) < 7860 || Functions._GetVersionPart(Params._versionCd, 1) == 7860)
            {
                List<QueryParams> laParams = new List<QueryParams>();

                // DB.SQLTrue supplies the boolean literal for the target engine; tipo is reset to
                // 0 along with the three flags.
                string lcUpdate = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + "\r\n" +
                                       "SET visible = " + DB.SQLTrue() + ", instalado = " + DB.SQLTrue() + ", base = " + DB.SQLTrue() + ", tipo = 0  \r\n" +
                                       "WHERE NOMBRE = 'FACTUCERT'";

                _EjecutarConsultaParams(lcUpdate, "Error al activar el add-on de Facturación Certificada.", laParams);
            }
        }

        private void ActualizarPropertiesBrowserExtPos()
        {
            // Unlike ActivarFactucert, both conditions are required here: CD part 1 must equal
            // 7860 and installed part 1 must be below it. For example, installed 7850 with CD 7870
            // returns at once.
            bool lbSoloActualizamosVersionCorrecta = Functions._GetVersionPart(Params._versionCd, 1) == 7860;
            bool lbIgnorarActualizacion = Functions._GetVersionPart(Params._versionInstalacion, 1) < 7860;
            if (!(lbSoloActualizamosVersionCorrecta && lbIgnorarActualizacion))
            {
                return;
            }

            DataTable toTable = new DataTable();
            // Selects only PREVI_CL rows with blank OTHERCONF and non-empty PROPERTIES that lack
            // the target FieldsHash element, so a rerun only picks rows that still need the
            // change.
            string lcComando = "SELECT TABLA, USUARIO, OTHERCONF, COLUMNS, PROPERTIES \r\n" +
                               "FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "BROWSEREXTPOS") + " \r\n" +
                               "where TABLA = 'PREVI_CL' AND OTHERCONF=' ' AND CAST(PROPERTIES AS CHAR) != '' AND \r\n" +
                               "PROPERTIES NOT LIKE '%<FieldsHash>d9f2a57f6f359e41948ad94e6e578146</FieldsHash>%'";
            bool lbOk = DB.SQLExec(lcComando, ref toTable, 0, false);

            // A failed read is only logged and the method returns normally, so Execute still
            // reports the step as run.
            if (toTable == null || !lbOk)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al obtener los datos de COMUNES!BROWSEREXTPOS " + DB.Error_Message, true, true, eTiposAviso.SinAviso);
                return;
            }

            string lcUsuario = String.Empty;
            string lcProperties = String.Empty;
            string lcFieldsHash = "d9f2a57f6f359e41948ad94e6e578146";

            List<QueryParams> laParams = new List<QueryParams>();
            // These two parameters stay in the list for the whole loop; @user and @properties are
            // added and removed for each row.
            laParams.Add(new QueryParams("@tabla", "PREVI_CL", SqlDbType.VarChar));
            laParams.Add(new QueryParams("@otherconf", " ", SqlDbType.VarChar));

            Functions._SaveLog(Params._LogFile, String.Format("Ajustando FieldsHash en PROPERTIES en registros PREVI_CL de COMUNES!BROWSEREXTPOS {0} registros ...", toTable.Rows.Count), false, true, eTiposAviso.SinAviso);
            int lnAjustados = 0;
            foreach (DataRow roDataRow in toTable.Rows)
            {
                lcUsuario = Convert.ToString(roDataRow["usuario"]);
                // The lazy pattern rewrites every FieldsHash element separately with the fixed
                // value. A PROPERTIES text without the element passes through unchanged and is
                // still written back.
                lcProperties = Regex.Replace(Convert.ToString(roDataRow["properties"]), "<FieldsHash>(.*?)</FieldsHash>", "<FieldsHash>" + lcFieldsHash + "</FieldsHash>");
                // A null PROPERTIES converts to an empty string, so that row is skipped and not
                // counted.
                if (!String.IsNullOrWhiteSpace(lcProperties))
                {
                    laParams.Add(new QueryParams("@user", lcUsuario, SqlDbType.VarChar));
                    laParams.Add(new QueryParams("@properties", lcProperties, SqlDbType.VarChar));

                    lcComando = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "BROWSEREXTPOS") + " \r\n " +
                               "SET PROPERTIES=@properties  \r\n " +
                               "WHERE TABLA=@tabla AND USUARIO=@user AND OTHERCONF=' '";

                    _EjecutarConsultaParams(lcComando, "Error al actualizar COMUNES!BROWSEREXTPOS.PROPERTIES", laParams);

                    // Removing the per-row parameters keeps the next row from finding two @user or
                    // @properties entries in the list.
                    if (laParams.Any<QueryParams>((QueryParams p) => p.NameParam == "@user"))
                        laParams.RemoveAll((QueryParams p) => p.NameParam == "@user");

                    if (laParams.Any<QueryParams>((QueryParams p) => p.NameParam == "@properties"))
                        laParams.RemoveAll((QueryParams p) => p.NameParam == "@properties");

                    // Counts rows sent for update, not confirmed changes; the result of
                    // _EjecutarConsultaParams is not read.
                    lnAjustados++;
                }
            }
            Functions._SaveLog(Params._LogFile, String.Format("{0} registros actualizados en el tag FieldsHash en PROPERTIES en registros PREVI_CL de COMUNES!BROWSEREXTPOS.", lnAjustados), false, true, eTiposAviso.SinAviso);
            toTable = null;
        }

        #endregion
    }
}
