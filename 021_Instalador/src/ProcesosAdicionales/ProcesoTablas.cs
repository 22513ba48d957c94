/*
 * Runs table fix-ups after an install for the addon action, across the common, fiscal-year and
 * addon databases of one company group. The public override runs the addon pass twice: first with
 * the filter "modulos", then with "#sistema#". Between the two passes, TablasComunesEstructura
 * collects the common tables that the structure review will need. The _Execute overload stores the
 * group and the filter in fields, and each pass points _oInfoBd at the database it is working on
 * before calling its helpers. Every helper reads that shared field, so it acts on whichever
 * database was set last. Failures are reported through NotificarError or the log file, and the
 * pass methods return true on every path that finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace Instalador.ProcesosAdicionales
{
    public class ProcesoTablas : Clases.ProcesoAdicionalBase
    {
        #region Definición de Clase
        /// <summary>
        /// Name of the first fiscal-year database of the group; TratarAddon sets it just before
        /// TratarTablaModulos reads it.
        /// </summary>
        private string _BdEjerActual = string.Empty;
        /// <summary>
        /// Filter set by the _Execute overload; the entries "modulos", "#sistema#" and "menu50"
        /// switch individual steps on.
        /// </summary>
        List<string> _lstTablas = new List<string>();
        /// <summary>
        /// Common tables whose structure is checked against each addon; RevisarEstructuraSistema is
        /// skipped while this is empty.
        /// </summary>
        List<Clases.Tabla> _lstTablasComunes = new List<Clases.Tabla>();
        private Clases.InfoGrupo _InfoGrupo;
        /// <summary>
        /// Database currently being processed; callers must set it before any helper runs, since
        /// every helper builds its SQL from it.
        /// </summary>
        Clases.InfoBd _oInfoBd;
        /// <summary>
        /// Used only to deserialize and serialize the per-user news XML in EliminarNewsUsuarioReg.
        /// </summary>
        Clases.NoticiasUsrHelp _NoticiasUrsHelp = new Clases.NoticiasUsrHelp();
        #endregion

        #region Propiedades
        public override string _Descripcion
        {
            get
            {
                return "Ajustes en las tablas";
            }
        }

        /// <summary>
        /// Registers this process for the Addon action only.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> loAccionProcesoAdicional = new List<AccionProcesoAdicional>();
                loAccionProcesoAdicional.Add(AccionProcesoAdicional.Addon);
                return loAccionProcesoAdicional;
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.Manual;
            }
        }
        #endregion

        #region Publicos

        /// <summary>
        /// The order matters: TablasComunesEstructura reads this._InfoGrupo, which the first
        /// _Execute call sets, and the second pass only reviews structure if that step found at
        /// least one table.
        /// </summary>
        public override bool _Execute(Instalador.Clases.InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            Clases.InfoGrupo loInfoGrupo = toInfoGrupo;
            bool llTablasComunes = false, llTablasGestion = false, llTablasAddon = true;
            List<string> lstTablas = new List<string>();
            lstTablas.Add("modulos");
            this._Execute(loInfoGrupo, llTablasComunes, llTablasGestion, llTablasAddon, lstTablas);

            this.TablasComunesEstructura();

            loInfoGrupo = toInfoGrupo;
            llTablasComunes = false; llTablasGestion = false; llTablasAddon = true;
            lstTablas = new List<string>();
            lstTablas.Add("#sistema#");
            this._Execute(loInfoGrupo, llTablasComunes, llTablasGestion, llTablasAddon, lstTablas);

            return true;
        }

        /// <summary>
        /// Each call overwrites the group and filter fields, so a later call replaces the filter of
        /// an earlier one; the flags run the passes in the fixed order common, management, addons.
        /// </summary>
        public bool _Execute(Clases.InfoGrupo toInfoGrupo, bool tlComunes, bool tlGestion, bool tlAddons, List<string> tlsTablas)
        {
            this._InfoGrupo = toInfoGrupo;
            this._lstTablas = tlsTablas;

            if (tlComunes)
                this.TratarTablasComunes();

            if (tlGestion)
                this.TratarTablasGestion();

            if (tlAddons)
                this.TratarTablasAddons();

            return true;
        }

        #endregion

        #region Privados

        #region Pasadas

        /// <summary>
        /// Copies final tables only when the filter holds "menu50"; the checks that follow run
        /// every time, whatever the filter.
        /// </summary>
        private bool TratarTablasComunes()
        {
            this._oInfoBd = this._InfoGrupo._ComunesInfo;

            if (this._lstTablas.Contains("menu50"))
                this.CopiarTablasFinales();

            this.CheckVar();
            this.CheckActuaLibrerias();
            this.CheckEulas();
            this.CheckVersionModelos();

            this.ActuaCopiarExes();
            this.ActuaComunesPripal();
            this.CheckNews();
            this.CheckNewsUsuario();
            this.CheckNotifica();
            return true;
        }

        /// <summary>
        /// Only points _oInfoBd at the current fiscal-year database.
        /// </summary>
        private bool TratarTablasGestion()
        {
            this._oInfoBd = this._InfoGrupo._EjercicioActual;

            return true;
        }

        /// <summary>
        /// _oInfoBd changes on every iteration, so after the loop it refers to the last addon in
        /// the dictionary.
        /// </summary>
        private bool TratarTablasAddons()
        {
            foreach (KeyValuePair<string, Clases.InfoBd> kvAddon in this._InfoGrupo._dicAddons)
            {
                this._oInfoBd = kvAddon.Value;
                this.TratarAddon();
            }
            return true;
        }

        private bool TratarAddon()
        {
            // A missing addon database is skipped by returning true, which lets the loop move on
            // to the next addon.
            if (!Clases.DB._SQLDatabaseExist(this._oInfoBd._bd))
                return true;

            if (this._lstTablas.Contains("modulos"))
            {
                // First() throws if the group has no fiscal years; only the first entry's database
                // is updated.
                Instalador.Clases.InfoBd loInfoBd = this._InfoGrupo._dicEjer.First().Value;
                this._BdEjerActual = loInfoBd._bd;
                if (!string.IsNullOrWhiteSpace(this._BdEjerActual))
                    this.TratarTablaModulos();
            }

            // The structure review needs both the "#sistema#" entry and a non-empty common table
            // list.
            if (this._lstTablas.Contains("#sistema#") && this._lstTablasComunes.Count > 0)
                this.RevisarEstructuraSistema();

            if (this._lstTablas.Contains("menu50"))
                this.CopiarTablasFinales();

            return true;
        }

        #endregion

        #region Principales

        /// <summary>
        /// Copies a table only when it is in the change list with its content flag set and the two
        /// databases share at least one column; both failure cases return true without notice.
        /// </summary>
        private bool CopiarTabla(string tcTabla)
        {
            List<Clases.Columna> lstColumns = new List<Clases.Columna>();
            Clases.Tabla loTabla = null;
            bool llModificada = this.TablaModificada(tcTabla, out loTabla);
            if (!llModificada)
                return true;

            List<Clases.Columna> toClases = new List<Clases.Columna>();
            bool llError = !this.ObtenerCampos(tcTabla, out toClases);

            if (llError)
                return true;

            // Copies from the origin database into the current one, limited to the shared columns.
            loTabla._DBReal = this._oInfoBd._bd;
            loTabla._Columnas = toClases;
            this.NotificarProgreso("Copiando contenido de la tabla " + loTabla._Tabla + " en la base de datos " + loTabla._DBReal);
            loTabla._CopiarContenido(this._oInfoBd._bdOrigen, true);

            return true;
        }

        /// <summary>
        /// Copies the final tables from the origin into the current database, then removes the
        /// tables that raised incidents, so the timestamp update only touches tables copied without
        /// incidents.
        /// </summary>
        private bool CopiarTablasFinales()
        {
            Clases.GestionCopiadoTablas loTablas = new Clases.GestionCopiadoTablas(this._oInfoBd, this._oInfoBd._bdOrigen, null, this._InfoGrupo);
            loTablas._Error += CompararBd__Error;
            loTablas._Progreso += this.CopiarTabla__Progreso;
            loTablas._CopiarContenidoTablasFinales();

            // Passed by ref so RevisarListaTablas can replace the whole list with an empty one
            // when it fails.
            List<Clases.Tabla> lista_Tablas = loTablas._ListaTablas;
            //Revisa la lista de tablas y verificar posibles errores en la persistencia de los datos (fallos por primarykey)
            this.RevisarListaTablas(loTablas, ref lista_Tablas);

            //Gestion del campo Systimestamp en las tablas de usuario, tanto comunes como del ejercicio actual
            Clases.VerificarTablas loClass = new Clases.VerificarTablas();
            loClass._UpdateSageSYSTabla(this._oInfoBd._bd, lista_Tablas);

            loTablas = null;
            return true;
        }

        /// <summary>
        /// Does nothing when there are no tables or no incidents. For each incident, it removes the
        /// first table whose name matches case-insensitively; an incident on "CLIENTES" removes
        /// "clientes". Any exception leaves an empty list, so the later update changes no table.
        /// </summary>
        private void RevisarListaTablas(Clases.VerificarBase loClase, ref List<Clases.Tabla> lstTablas)
        {
            if (lstTablas == null || !lstTablas.Any() || loClase._Incidencias == null || loClase._Incidencias.Count == 0)
                return;

            try
            {
                foreach (Clases.Incidencia loIncidencia in loClase._Incidencias)
                {
                    string lcTabla = loIncidencia._Tabla;
                    Clases.Tabla loTabla = lstTablas.AsEnumerable().Where(x => string.Compare(x._Tabla, lcTabla, true) == 0).FirstOrDefault();
                    if (loTabla != null)
                        lstTablas.Remove(loTabla);
                }
            }
            catch (Exception ex)
            {
                this.NotificarError("Se ha producido una incidencia al actualizar las tablas modificadas (" + ex.Message + ")");
                lstTablas = new List<Clases.Tabla>();
            }
        }

        /// <summary>
        /// Runs only if "modulos" is in the addon's change list with content. It copies descripcio
        /// from the addon origin's modulos into the fiscal-year modulos, matching rows on nombre;
        /// rows with no match keep their value. An error is reported, but the method still returns
        /// true.
        /// </summary>
        private bool TratarTablaModulos()
        {
            Clases.Tabla loTabla = null;
            bool llModificada = this.TablaModificada("modulos", out loTabla);
            if (!llModificada)
                return true;

            string lcSql = string.Empty;

            bool llError = !Clases.DB.SQLExec("update " + Clases.DB.SQLDatabaseReal(this._BdEjerActual, "modulos") + " set descripcio = b.descripcio from  " + Clases.DB.SQLDatabaseReal(this._BdEjerActual, "modulos") + " a " + Environment.NewLine +
                "inner join " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bdOrigen, "modulos") + " b  on a.nombre = b.nombre ");
            if (llError)
            {
                this.NotificarError("Se ha producido un error al actualizar la tabla 'MODULOS':  " +
                    Clases.DB.Error_Message + ".");
            }

            return true;
        }

        private bool TratarAddonLotes()
        {
            return true;
        }

        /// <summary>
        /// Returns false when there is no current database. A match needs the content flag, so a
        /// "MODULOS" entry with _Contenido false yields false and nothing is copied.
        /// </summary>
        private bool TablaModificada(string tcTabla, out Clases.Tabla toTabla)
        {
            if (this._oInfoBd == null)
            {
                toTabla = null;
                return false;
            }
            toTabla = this._oInfoBd._listTablasCambios.Where(loTabla => loTabla._Contenido && string.Compare(loTabla._Tabla.ToLower(), tcTabla, true) == 0).FirstOrDefault();
            return toTabla != null;
        }

        /// <summary>
        /// The "where 1 = 0" queries return no rows, only the column schema. It keeps the origin
        /// columns that also exist in the target, except the three skipped names, which are matched
        /// by exact case. For example, an origin with (codigo, nombre, guid_id) and a target with
        /// (codigo, guid_id) yields only codigo. It returns false if either query fails or no
        /// column is shared.
        /// </summary>
        private bool ObtenerCampos(string tcTabla, out List<Clases.Columna> tlsColumnas)
        {
            List<string> lstSkipCols = new List<string>() { "guid_id", "created", "modified" };
            bool llCorrecto = false;
            List<string> lstCols = new List<string>();
            DataTable loDtCols = new System.Data.DataTable();
            DataTable loDtColsSys = new System.Data.DataTable();
            string lcSql = "select * from " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bdOrigen, tcTabla) + " where 1 = 0 ";
            string lcSqlSys = "select * from " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, tcTabla) + " where 1 = 0";
            tlsColumnas = new List<Clases.Columna>();

            if (!Clases.DB.SQLExec(lcSql, ref loDtCols, 0, false))
                return llCorrecto;
            if (!Clases.DB.SQLExec(lcSqlSys, ref loDtColsSys, 0, false))
                return llCorrecto;

            foreach (System.Data.DataColumn Column in loDtCols.Columns)
            {
                if (loDtColsSys.Columns.Contains(Column.ColumnName) && !lstSkipCols.Contains(Column.ColumnName))
                {
                    lstCols.Add(Column.ColumnName);
                    tlsColumnas.Add(new Clases.Columna(Column.ColumnName, false));
                }
            }
            return lstCols.Count > 0;
        }

        /// <summary>
        /// Reads the JSON stored under ACTUA_S50, sets _Actualizando to false and writes it back; a
        /// missing row or blank value returns early, and invalid JSON is reported.
        /// </summary>
        private void CheckVar()
        {
            DataTable loDt = new DataTable();
            Clases.DB.SQLExec("select valor from " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "variable") + " where variable = 'ACTUA_S50'", ref loDt);
            if (loDt == null || loDt.Rows.Count == 0) return;
            string lcValor = Convert.ToString(loDt.Rows[0]["valor"]);
            if (string.IsNullOrWhiteSpace(lcValor)) return;
            try
            {
                Dictionary<string, object> dic = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(lcValor);
                dic["_Actualizando"] = false;
                lcValor = new JavaScriptSerializer().Serialize(dic);
                Clases.DB.SQLExec("update " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "variable") + " set valor = " + Clases.DB.SQLString(lcValor) + " where variable = 'ACTUA_S50'");
            }
            catch (Exception ex)
            {
                this.NotificarError("Se ha producido un error al actualizar la variable 'ACTUA_S50' (" + ex.Message + ")");
            }

            Clases.Functions._DisposeDatatable(loDt);
        }

        /// <summary>
        /// Deletes the ACTUA_LIBRERIAS variable row from the current database.
        /// </summary>
        private void CheckActuaLibrerias()
        {
            Clases.DB.SQLExec(@"
                            delete from " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "VARIABLE") + @" 
                            WHERE variable = " + Clases.DB.SQLString("ACTUA_LIBRERIAS"));
        }

        private void CheckEulas()
        {
            Clases.ClassEula loClass = new Clases.ClassEula();
            loClass._CheckEula(this._oInfoBd._bd);
        }

        /// <summary>
        /// Blanks vmodelos on every CODCOM row, since the update has no WHERE clause.
        /// </summary>
        private void CheckVersionModelos()
        {
            Clases.DB.SQLExec(@"
                            update " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "CODCOM") + @" 
                                set vmodelos = ''");
        }

        /// <summary>
        /// Applies only to Sage50 updates whose version part 1 is at most 7630; 7630 inserts the
        /// entry, 7631 does not.
        /// </summary>
        private void ActuaCopiarExes()
        {
            if (Clases.Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 && Clases.Functions._GetVersionPart(Clases.Params._versionInstalacion, 1) <= 7630)
                this.InsertarActua(this._oInfoBd._bd, "", "", 1);
        }

        private void ActuaComunesPripal()
        {
            // The ZALLAVIASYS cleanup runs only from the principal common database, not once per
            // common database.
            if (!this._EsComunesPripal(this._oInfoBd._bd))
                return;

            // The whole cleanup needs the ZALLAVIASYS database. Each table is checked for
            // existence first, so missing tables add nothing to the batch, and the batch runs as
            // one SQLExec call.
            string lcZallaviasys = "ZALLAVIASYS";
            if (Clases.DB._SQLDatabaseExist(lcZallaviasys))
            {
                string lcTruncade = string.Empty;
                //Error
                if (Clases.DB._SQLExisteTabla("LOG_ERROR", lcZallaviasys))
                    lcTruncade += this.VaciarTablaLogError();
                //Analisis
                if (Clases.DB._SQLExisteTabla("LOG_ANALISIS", lcZallaviasys))
                    lcTruncade += "TRUNCATE TABLE " + Clases.DB.SQLDatabaseReal(lcZallaviasys, "LOG_ANALISIS") + "; " + Environment.NewLine;
                //Onboarding
                if (Clases.DB._SQLExisteTabla("ONBORDVAR", lcZallaviasys))
                    lcTruncade += "DELETE FROM " + Clases.DB.SQLDatabaseReal(lcZallaviasys, "ONBORDVAR") + " WHERE VARIABLE='FECHACONSULTA' OR VARIABLE='FECHAONBOARDING'; ";

                if (!string.IsNullOrWhiteSpace(lcTruncade))
                    Clases.DB.SQLExec(lcTruncade);

                // The onboarding cleanup runs even when the log batch was empty.
                this.EliminarNoticiasOnboarding();
            }
        }

        /// <summary>
        /// Builds a single batch over the six onboarding tables and runs it only if at least one
        /// table contributed a statement.
        /// </summary>
        private void EliminarNoticiasOnboarding()
        {
            StringBuilder lcSql = new StringBuilder();
            this.EliminarNoticiasOnboardingTabla("ONBORDCAN", ref lcSql);
            this.EliminarNoticiasOnboardingTabla("ONBORDCAT", ref lcSql);
            this.EliminarNoticiasOnboardingTabla("ONBORDGUIA_C", ref lcSql);
            this.EliminarNoticiasOnboardingTabla("ONBORDGUIA_D", ref lcSql);
            this.EliminarNoticiasOnboardingTabla("ONBORDNOD", ref lcSql);
            this.EliminarNoticiasOnboardingTabla("ONBORDNOT", ref lcSql);

            if (!string.IsNullOrWhiteSpace(lcSql.ToString()))
                this._EjecutarConsulta(lcSql.ToString(), "Error al eliminiar las noticias despublicadas del onboarding");
        }

        /// <summary>
        /// Adds a delete of the rows with visible false, but only for tables that exist and have a
        /// visible column.
        /// </summary>
        private void EliminarNoticiasOnboardingTabla(string tcTabla, ref StringBuilder tcSql)
        {
            string lcNombreBd = "ZALLAVIASYS";
            if (Clases.DB._SQLExisteTabla(tcTabla, lcNombreBd) && Clases.DB._SQLExisteCampo(tcTabla, lcNombreBd, "visible"))
            {
                tcSql.Append("DELETE FROM " + Clases.DB.SQLDatabaseReal(lcNombreBd, tcTabla) + " WHERE visible = " + Clases.DB.SQLFalse() + ";");
            }
        }

        /// <summary>
        /// Eliminar registros de la tabla USRNOTREM a partir del id de noticia
        /// </summary>
        private void CheckNews()
        {
            // Uses the same 100000 cutoff as EliminarNewsUsuarioReg for news ids.
            string lcSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "USRNOTREM") + " WHERE IDNOTICIA >= 100000;";
            this._EjecutarConsulta(lcSql, "Se ha producido una incidencia al eliminar registros tabla 'USRNOTREM'");
        }

        /// <summary>
        /// Eliminar notificaciones de hace mas de 1 año en la tabla NOTIFICA
        /// </summary>
        private void CheckNotifica()
        {
            // The cutoff is one year before the SQL Server clock; rows with a null FECHA are not
            // deleted, because the comparison is not true for them.
            string lcSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "NOTIFICA") + " WHERE FECHA < DATEADD(YEAR, -1, GETDATE())";
            this._EjecutarConsulta(lcSql, "Se ha producido una incidencia al eliminar notificaciones de la tabla 'NOTIFICA'");
        }

        /// <summary>
        /// Eliminar noticias actualizando los registros XML de los usuarios del WIDGET_GEST
        /// </summary>
        private void CheckNewsUsuario()
        {
            // Rewrites the news XML of every WIDGET_GEST row in USRHELP without the ids of 100000
            // or more. An exception on one row stops the loop for the remaining rows and is
            // written to the log file, not notified. Rows with nothing to remove are still written
            // back, with their original XML.
            DataTable loDt = new DataTable();
            List<Clases.DB.QueryParams> lstParams = new List<Clases.DB.QueryParams>();
            lstParams.Add(new Clases.DB.QueryParams("@idkey", Convert.ToString("WIDGET_GEST"), System.Data.SqlDbType.VarChar));
            string lcSql = @"SELECT idkey, usuario, noticias FROM " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "USRHELP") + @"
                                WHERE idkey = @idkey";

            loDt = new DataTable();
            if (Clases.DB.SQLExecParams(lcSql, ref loDt, lstParams) && loDt.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow loRow in loDt.Rows)
                    {
                        string lcIdkey = Convert.ToString(loRow["idkey"]);
                        string lcIdUser = Convert.ToString(loRow["usuario"]);
                        string lcNoticiasXml = Convert.ToString(loRow["noticias"]);
                        string lcNoticiasXmlActualizado = string.Empty;
                        if (this.EliminarNewsUsuarioReg(lcIdkey, lcIdUser, lcNoticiasXml, ref lcNoticiasXmlActualizado))
                            this.UpdateNewsUsuarioReg(lcIdkey, lcIdUser, lcNoticiasXmlActualizado);
                    }
                }
                catch (Exception ex)
                {
                    Clases.Functions._SaveLog(Clases.Params._LogFile, "Se ha producido una incidencia al eliminar noticias antiguas de los usuarios (" + ex.Message + ")");
                }
            }

            Clases.Functions._DisposeDatatable(loDt);
        }

        /// <summary>
        /// Returns false for blank or unparseable XML. Nodes 5, 100000 and 100001 leave only 5. If
        /// the XML parses to an empty list, it returns true with the output left as the caller
        /// passed it, which CheckNewsUsuario passes as an empty string.
        /// </summary>
        private bool EliminarNewsUsuarioReg(string idKey, string idUser, string noticias, ref string noticiasActualizadas)
        {
            bool llCorrecto = false;
            if (!string.IsNullOrWhiteSpace(noticias))
            {
                List<Clases.NoticiasUsrHelp> lstNoticias = new List<Clases.NoticiasUsrHelp>();
                llCorrecto = this._NoticiasUrsHelp._Deserializar(noticias, ref lstNoticias);
                if (llCorrecto && lstNoticias != null && lstNoticias.Count > 0)
                {
                    if (lstNoticias.Where(x => x._IdNodo >= 100000).ToList().Count == 0)
                    {
                        noticiasActualizadas = noticias;
                        return true;  //No hay "noticias nuevas" que filtrar, continuar con el proceso
                    }

                    lstNoticias.RemoveAll(x => x._IdNodo >= 100000);
                    noticiasActualizadas = string.Empty;
                    llCorrecto = this._NoticiasUrsHelp._Serializar(lstNoticias, ref noticiasActualizadas);
                }
            }

            return llCorrecto;
        }

        /// <summary>
        /// Filters on the literal key WIDGET_GEST and the user; a failed update is logged and
        /// returns false.
        /// </summary>
        private bool UpdateNewsUsuarioReg(string idKey, string idUser, string noticias)
        {
            List<Clases.DB.QueryParams> lstParams = new List<Clases.DB.QueryParams>();
            lstParams.Add(new Clases.DB.QueryParams("@idkey", Convert.ToString("WIDGET_GEST"), System.Data.SqlDbType.VarChar));
            lstParams.Add(new Clases.DB.QueryParams("@usuario", Convert.ToString(idUser), System.Data.SqlDbType.VarChar));
            lstParams.Add(new Clases.DB.QueryParams("@noticias", Convert.ToString(noticias), System.Data.SqlDbType.VarChar));
            bool llCorrecto = Clases.DB.SQLExecParams(@"UPDATE " + Clases.DB.SQLDatabaseReal(this._oInfoBd._bd, "USRHELP") + @"
                                      SET noticias = @noticias
                                      WHERE idkey = @idkey and 
                                            usuario = @usuario"
                                , lstParams);
            if (!llCorrecto)
                Clases.Functions._SaveLog(Clases.Params._LogFile, "Se ha producido un error al actualizar las noticias del usuario " + idUser);
            return llCorrecto;
        }

        /// <summary>
        /// Returns a statement for the ZALLAVIASYS batch. A negative day count returns nothing,
        /// zero truncates the whole table, and N greater than zero deletes the rows whose TEMPSHORA
        /// is older than now minus N days; with 30, rows older than 30 days go.
        /// </summary>
        private string VaciarTablaLogError()
        {
            string lcTruncade = string.Empty;
            int lnDias = this.ObtenerDiasConfig();
            if (lnDias < 0) return lcTruncade;
            if (lnDias == 0)
            {
                lcTruncade = "TRUNCATE TABLE " + Clases.DB.SQLDatabaseReal("ZALLAVIASYS", "LOG_ERROR") + "; " + Environment.NewLine;
            }
            else
            {
                DateTime ldDate = DateTime.Now.AddDays(lnDias * -1);
                lcTruncade = "DELETE FROM " + Clases.DB.SQLDatabaseReal("ZALLAVIASYS", "LOG_ERROR") + " WHERE TEMPSHORA < " + Clases.DB.SQLString(ldDate) + "; " + Environment.NewLine;
            }

            return lcTruncade;
        }

        /// <summary>
        /// Reads [LOG_ERROR_DIAS] from config.ini in the terminal path; a missing or non-numeric
        /// value becomes 0, which means a full truncate.
        /// </summary>
        private int ObtenerDiasConfig()
        {
            string lcCfg = Clases.Functions.LeerConfigIni("[LOG_ERROR_DIAS]", Clases.Params._Rutaterminal, "config.ini");
            int ln = 0;
            if (!int.TryParse(lcCfg, out ln))
                ln = 0;
            return ln;
        }

        #endregion

        #region Privados de control

        /// <summary>
        /// Picks the listed common tables that appear in the common database's change list. Unlike
        /// TablaModificada, it ignores the content flag. The resulting table objects carry an empty
        /// database name.
        /// </summary>
        private void TablasComunesEstructura()
        {
            List<string> lstTablasComunes = new List<string>() { "mantes", "listados", "filtros", "menu50", "tabsys" };
            this._lstTablasComunes = new List<Clases.Tabla>();
            Clases.InfoBd loInfoBd = this._InfoGrupo._ComunesInfo;
            foreach (string lctabla in lstTablasComunes)
            {
                if (this.TablaModificadaExiste(loInfoBd, lctabla))
                {
                    Instalador.Clases.Tabla loTablaRecentes = new Instalador.Clases.Tabla("", lctabla, true, true, false, false);
                    this._lstTablasComunes.Add(loTablaRecentes);
                }
            }


        }

        /// <summary>
        /// Compares the current addon database against the collected common tables, using the
        /// common database's origin as the reference.
        /// </summary>
        private void RevisarEstructuraSistema()
        {
            Clases.ComparaBd loComparaBd2 = new Clases.ComparaBd();
            loComparaBd2._Error += CompararBd__Error;
            loComparaBd2._Progreso += CompararBd__Progreso;
            loComparaBd2._CompareBds(this._oInfoBd, null, this._lstTablasComunes, this._InfoGrupo._ComunesInfo._bdOrigen);
        }

        /// <summary>
        /// Returns false for a null database, otherwise whether any change-list entry has the same
        /// name case-insensitively.
        /// </summary>
        private bool TablaModificadaExiste(Clases.InfoBd toInfoBd, string tcTabla)
        {
            if (toInfoBd == null)
            {
                return false;
            }
            return toInfoBd._listTablasCambios.Where(loTabla => string.Compare(loTabla._Tabla.ToLower(), tcTabla, true) == 0).Count() > 0;
        }

        #endregion

        #endregion

        #region Eventos Internos
        /// <summary>
        /// Forwards only the messages that start with "Se ha actualizado la estructura", adding the
        /// current database name; other progress messages are dropped.
        /// </summary>
        private void CompararBd__Progreso(Clases.ProgresoEventArgs progreso)
        {
            if (progreso._Progreso.StartsWith("Se ha actualizado la estructura"))
            {
                this.NotificarProgreso(progreso._Progreso + " de la base de datos " + this._oInfoBd._bd);
            }
        }

        /// <summary>
        /// Shared by the comparer and the copier; only the exception message is forwarded.
        /// </summary>
        private void CompararBd__Error(Exception exception)
        {
            this.NotificarError(exception.Message);
        }

        /// <summary>
        /// Forwards copier progress unchanged.
        /// </summary>
        private void CopiarTabla__Progreso(Clases.ProgresoEventArgs progreso)
        {
            this.NotificarProgreso(progreso._Progreso);
        }

        #endregion

    }
}
