/*
 * Runs the version 7720 post-install update, which targets only the common database and brings its
 * MODULOS rows in line with the add-on definitions loaded through GestionAddon. _Execute stores
 * the group and the action, and for Comunes it passes a single label-to-method pair to Execute,
 * which invokes the method by name through reflection. RevisarAddonsBase reads MODULOS and matches
 * each row to an add-on. UpdateAddon then appends an UPDATE for the columns that differ, and all
 * of these are sent as one batch.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.ProcesosAdicionales
{
    public class Version7720 : ProcesoAdicionalBase
    {
        private InfoGrupo _oInfoGrupo = null;
        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }//Ejercicio actual de gestion
        private string _cDataBaseComunesDestino { get { return _oInfoGrupo._ComunesInfo._bd; } }

        public override string _Descripcion { get { return "Procesos actualización versión 7720"; } }
        public override bool _EjecutarSiempre { get { return false; } }
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> loLista = new List<AccionProcesoAdicional>();
                loLista.Add(AccionProcesoAdicional.Comunes);
                return loLista;
            }
        }


        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            this._oInfoGrupo = toInfoGrupo;
            this._oAction = toAction;
            bool lbRet = false;
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbRet = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbRet = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbRet = ExecuteProcesosAddon();
                    break;
            }
            return lbRet;
        }
        private bool ExecuteProcesosComunes()
        {
            bool lbRet = true;
            Dictionary<string, string> loDictProcesos = new Dictionary<string, string>();
            loDictProcesos.Add(" tabla modulos", "RevisarAddonsBase");

            lbRet = this.Execute(loDictProcesos);
            return lbRet;
        }

        private bool ExecuteProcesosGestion()
        {
            return true;
        }

        private bool ExecuteProcesosAddon()
        {
            return true;
        }

        /// <summary>
        /// The invoked method's return value is ignored. A step is logged as successful unless it
        /// throws, and a name that matches no method is also logged as successful.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbRet = true;
            Type oType = this.GetType();
            foreach (KeyValuePair<string, string> item in toDictProcesos)
            {
                try
                {
                    oType.GetMethod(item.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);
                    this.NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                }
                catch (Exception ex)
                {
                    lbRet = false;
                    this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso '" + "Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return lbRet;
        }

        #region Procesos actualizaciones
        private void RevisarAddonsBase()
        {
            GestionAddon loGestionAddon = new GestionAddon();
            loGestionAddon._CargarAddons();
            // With no add-ons loaded there is nothing to compare, so the step ends without reading
            // MODULOS.
            if (loGestionAddon._Addons == null || loGestionAddon._Addons.Count == 0)
            {
                return;
            }
            DataTable ldtMod = new DataTable();
            DB.SQLExec("SELECT nombre,clase,libreria,solucion,smallprof,tipo,base from " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "MODULOS"), ref ldtMod);
            if (ldtMod == null || ldtMod.Rows.Count == 0)
            {
                Functions._DisposeDatatable(ldtMod);
                return;
            }
            string lcSqlUpdate = string.Empty;
            foreach (DataRow loRow in ldtMod.Rows)
            {
                string lcNomMod = Convert.ToString(loRow["nombre"] ).ToUpper().Trim();
                // SERVEIS rows are matched against the add-on named SERVEIS2. UpdateAddon still
                // receives the unchanged name, so its WHERE clause targets SERVEIS.
                string lcNomModCompare = (lcNomMod == "SERVEIS") ? "SERVEIS2" : lcNomMod;
                // Matching ignores case and takes the first add-on with that name. Rows with no
                // matching add-on are left alone.
                ClassAddon oAddonMod = (from x in loGestionAddon._Addons.AsEnumerable()
                                 where String.Compare(x.Nombre, lcNomModCompare, true)==0
                              select x).FirstOrDefault();
                if (oAddonMod != null)
                {
                    UpdateAddon(lcNomMod,oAddonMod, loRow, ref lcSqlUpdate);
                }
            }

            // All per-row statements go out in one SQLExec call after the loop. If an exception is
            // thrown while they are being built, none is sent, and the exception reaches Execute,
            // which logs the step as failed.
            if (!string.IsNullOrWhiteSpace(lcSqlUpdate))
            {
                if (!DB.SQLExec(lcSqlUpdate))
                {
                    this.NotificarError("ERROR Se ha producido un error al actualizar la tabla 'MODULOS'. "+Environment.NewLine+ DB.Error_Message + ".");
                }
            }

            Functions._DisposeDatatable(ldtMod);
            
        }
        /// <summary>
        /// Appends to tcSqlUpdate only when at least one column differs, and only for columns the
        /// add-on actually defines.
        /// </summary>
        private void UpdateAddon(string tcModulo, ClassAddon loAddonMod, DataRow ldRow, ref string tcSqlUpdate)
        {
            string lcSqlSet = string.Empty;

            // Tipo is compared only when the add-on gives a positive value, and BASE can only be
            // switched on here, never off.
            if (loAddonMod.Tipo > 0 && Convert.ToInt16(ldRow["tipo"]) != loAddonMod.Tipo)
            {
                lcSqlSet += ", TIPO =  " + DB.SQLString(loAddonMod.Tipo) + " ";
            }
            if (loAddonMod.Base && !Convert.ToBoolean( ldRow["base"] ))
            {
                lcSqlSet += ", BASE =  " + DB.SQLTrue() + " ";
            }

            // Clase and Libreria are compared against the trimmed stored value while ignoring
            // case, so a difference in case alone does not cause an update.
            if (!string.IsNullOrWhiteSpace(loAddonMod.Clase) && String.Compare(Convert.ToString(ldRow["clase"]).Trim(), loAddonMod.Clase,true)!=0)
            {
                lcSqlSet += ", CLASE =  " + DB.SQLString(loAddonMod.Clase)+" ";
            }
            if (!string.IsNullOrWhiteSpace(loAddonMod.Libreria) && String.Compare(Convert.ToString(ldRow["libreria"]).Trim(), loAddonMod.Libreria,true)!=0)
            {
                lcSqlSet += ", LIBRERIA =  " + DB.SQLString(loAddonMod.Libreria) + " ";
            }

            // Every fragment starts with a comma. Example: a differing Tipo and Clase give ", TIPO
            // = .. , CLASE = ..", and dropping the first character leaves a valid SET list.
            lcSqlSet = lcSqlSet.StartsWith(",") ? lcSqlSet.Substring(1) : lcSqlSet;
            if (!string.IsNullOrWhiteSpace(lcSqlSet))
            {
                tcSqlUpdate += @"
                                UPDATE " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "MODULOS") + @" 
                                        SET " + lcSqlSet + @" 
                                WHERE NOMBRE = "+ DB.SQLString(tcModulo)+ @"; " + Environment.NewLine;
            }
        }

        #endregion

    }
}
