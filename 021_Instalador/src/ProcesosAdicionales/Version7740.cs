/*
 * Runs the post-install update steps for version 7740 against the common, management and add-on
 * databases. The installer calls _Execute with a group's database info and one action. Each action
 * builds a map from message text to a step method's name. Execute looks up each step by
 * reflection, runs it and reports its outcome through NotificarProgreso. The steps run plain SQL
 * through DB, using the group info stored by _Execute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

using Instalador.Clases;

namespace Instalador.ProcesosAdicionales
{
    public class Version7740 : ProcesoAdicionalBase
    {
        #region Variables
        /// <summary>
        /// Set by _Execute before any step runs; the two properties below and every step read from
        /// it, so a step invoked without _Execute would have no group to work on.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Management database of the group's current fiscal year, used only by
        /// ActualizarProveedoresModelo349.
        /// </summary>
        private string _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }
        private string _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }
        #endregion

        #region Propiedades
        public override string _Descripcion    // Descripción del Proceso-
        {
            get { return "Procesos actualización versión 7740"; }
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
        /// Builds a new list on each read, in the order Gestion, Comunes, Addon.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> lstAcciones = new List<AccionProcesoAdicional>();
                lstAcciones.Add(AccionProcesoAdicional.Gestion);
                lstAcciones.Add(AccionProcesoAdicional.Comunes);
                lstAcciones.Add(AccionProcesoAdicional.Addon);
                return lstAcciones;
            }
        }
        #endregion

        #region Constructores

        public Version7740()
        {}

        #endregion        

        /// <summary>
        /// Selects the step set for the requested action; an action not in the switch runs nothing
        /// and returns false.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool lRes = false;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lRes = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lRes = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lRes = ExecuteProcesosAddon();
                    break;
            }

            return lRes;
        }

        private bool ExecuteProcesosComunes()
        {
            bool lRes = true;

            // Key is the text inserted into the progress message; value is the exact name of the
            // instance method to invoke.
            Dictionary<string, string> dctProcesos = new Dictionary<string, string>();

            dctProcesos.Add(" de comprobación de utilización de Sage Contacts y Sage Capture", "ComprobarUtilizacionContactsCapture");

            lRes = Execute(dctProcesos);

            return lRes;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lRes = true;

            Dictionary<string, string> dctProcesos = new Dictionary<string, string>();

            dctProcesos.Add(" de proveedores", "ActualizarProveedoresModelo349");

            lRes = Execute(dctProcesos);

            return lRes;
        }

        private bool ExecuteProcesosAddon()
        {
            bool lRes = true;

            Dictionary<string, string> dctProcesos = new Dictionary<string, string>();

            dctProcesos.Add(" de actualizar la tabla TABRELNET", "ActualizarTablaTABRELNET");

            lRes = Execute(dctProcesos);

            return lRes;
        }

        /// <summary>
        /// Runs the steps in dictionary order and returns false if any step threw, while still
        /// running the rest. A step's own bool result is ignored, so a step that returns false
        /// still counts as success.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lRes = true;

            Type oType = this.GetType();

            foreach (KeyValuePair<string, string> pMethodName in toDictProcesos)
            {
                try
                {
                    // NonPublic with Instance matches both the private and the protected internal
                    // step methods, so the value string must match a method name exactly.
                    MethodInfo mi = oType.GetMethod(pMethodName.Value, BindingFlags.NonPublic | BindingFlags.Instance);
                    // If no method has that name, nothing is invoked and the success message is
                    // still sent.
                    mi?.Invoke(this, null);

                    NotificarProgreso(
                        "   El subproceso 'Proceso actualizacion " + pMethodName.Key
                        + "' se ha ejecutado correctamente."
                        );
                }
                catch (Exception ex)
                {
                    lRes = false;
                    NotificarProgreso(
                        "(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + pMethodName.Key + "'."
                        + Environment.NewLine + ex.Message
                        );
                }
            }

            return lRes;
        }

        /// <summary>
        /// Always reports success; the check itself returns nothing.
        /// </summary>
        protected internal bool ComprobarUtilizacionContactsCapture()
        {
            _ComprobarOverdriveContactsCapture();
            return true;
        }

        protected internal bool ActualizarTablaTABRELNET()
        {
            DataTable dtb = new DataTable();
            string cSql = string.Empty;

            // Groups without an "offline" add-on have no TABRELNET to change, so the step succeeds
            // at once.
            if (!_oInfoGrupo._dicAddons.ContainsKey("offline"))
                return true;

            string cTable = "TABRELNET";
            string cBd = _oInfoGrupo._dicAddons["offline"]._bd;

            if (DB._SQLExisteCampo(cTable, cBd, "ULTFECENV"))
            {
                // Finds the default constraint bound to column ULTFECENV of TABRELNET through the
                // catalog views of the add-on database. SQL Server rejects dropping a column that
                // still has a default, so the constraint name is needed first.
                cSql = " select i.name from [" +  cBd + "].sys.default_constraints i " + Environment.NewLine +
                    " INNER JOIN [" + cBd + "].sys.columns c ON c.default_object_id = i.object_id AND c.name = 'ULTFECENV' " + Environment.NewLine +
                    " INNER JOIN [" + cBd + "].sys.tables t ON t.object_id = i.parent_object_id AND t.name = 'TABRELNET' " + Environment.NewLine;

                DB.SQLExec(cSql, ref dtb);
                
                if (dtb.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        // Builds one batch that drops the named constraint and then the column, in
                        // that order.
                        cSql = " ALTER TABLE [" + cBd + "].[dbo].[" + cTable + "]" + " DROP CONSTRAINT " + dr.Field<string>("name").Trim() + ";";

                        cSql  += " ALTER TABLE [" + cBd + "].[dbo].[" + cTable + "]" + " DROP COLUMN ULTFECENV ";
                    }

                    // A failed batch is only reported; the method still returns true, so Execute
                    // counts the step as successful.
                    if (!DB.SQLExec(cSql))
                    {
                        NotificarProgreso(
                            "(ERROR)    Se ha producido un error en el subproceso 'ActualizarTablaTABRELNET' revisando columnas'."
                            + Environment.NewLine + DB.Error_Message
                            );
                    }
                }
            }

            return true;
        }

        ///<summary>
        ///Comprueba si Sage Capture o Sage Contacts están siendo utilizados para activar luego la variable de los comunes.
        ///</summary>
		private void _ComprobarOverdriveContactsCapture()
        {
            DataTable dtb = new DataTable();
            string cSql = string.Empty;
            bool lK2EcsUsing = false;
            string cBd = string.Empty;
            NotificarProgreso("Entrando Proceso");
            // Stops at the first fiscal year whose EMPRESA table has a row with contact = 1. If
            // that year has none, it falls back to the common wl_sagecapture variable. The table
            // read there does not depend on the year, so it gives the same answer on each pass.
            foreach (KeyValuePair<string, InfoBd> pEjercicio in _oInfoGrupo._dicEjer)
            {
                cBd = pEjercicio.Value._bd;

                DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(cBd, "EMPRESA") + " WHERE contact = 1", ref dtb);

                if (dtb == null || dtb.Rows.Count == 0)
                {
                    DB.SQLExec("SELECT valor FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "VARIABLE") + " WHERE LOWER(variable) = " + DB.SQLString("wl_sagecapture"), ref dtb);

                    // Only the exact trimmed value ".T." counts as in use; a missing variable or
                    // any other value moves on to the next year.
                    if (dtb == null || dtb.Rows.Count == 0 || (dtb.Rows.Count > 0 && Convert.ToString(dtb.Rows[0]["valor"]).Trim() != ".T."))
                        continue;
                    else
                    {
                        lK2EcsUsing = true;
                        break;
                    }
                }

                lK2EcsUsing = true;

                break;
            }

            // If no year matches and the variable is not ".T.", nothing is written.
            if (lK2EcsUsing)
            {
                string cComumnBd = _ObtenerComunesPripal();

                // Inserts without checking whether wl_usingcontacts already exists in that
                // VARIABLE table.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(cComumnBd, "VARIABLE") + " (tipo, valor, variable) VALUES ('L', '.T.', 'wl_usingcontacts')");
            }
        }
        

        ///<summary>
        ///El campo MOD349 hace referencia al 303 pero de abono y un hecho, por defecto hay que poner todos los proveedores activos en el nuevo campo EXCLUIR349
        ///que hace referencia el 303 de cargo
        ///</summary>
        private bool ActualizarProveedoresModelo349()
        {
            bool lCorrecto = true;
            string cSql;
            string cTable = "PROVEED";

            // For example, a supplier with mod349 true gets excluir349 set to false, and suppliers
            // with mod349 false keep their current excluir349.
            cSql =
                "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, cTable) + Environment.NewLine +
                " SET excluir349 = " + DB.SQLFalse() + Environment.NewLine +
                " WHERE mod349 = " + DB.SQLTrue();

            // The result of the update is not checked, so this step always returns true.
            DB.SQLExec(cSql);

		    return lCorrecto;
        }
    }
}
