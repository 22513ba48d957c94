/*
 * Converts bank account types in the current financial year's database, rewriting tipocta from
 * 'CCC' to 'IBAN' in four bank tables with one SQL batch. The controller finds this class by
 * reflection because it derives directly from ProcesoDTSPostBase, and runs it as a post-process
 * only for the Gestion action. _Execute stores the group first, because the database name is read
 * from it. It then runs the update and reports DB.Error_Message if the batch fails.
 */
using System;
using System.Collections.Generic;

namespace Instalador.Clases
{
    /// <summary>
    /// Proceso para la rectificación del campo tipo en las tablas de banco.
    /// </summary>
    public class ProcesoDTSCuentasBancarias : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Reads the group stored by _Execute, so it is only valid once _Execute has run; before
        /// that the field is null.
        /// </summary>
        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Builds a new list on each read. The controller keeps this process only when the
        /// requested action is in this list, here just Gestion.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> accionProceso = new List<AccionProcesoAdicional>();
                accionProceso.Add(AccionProcesoAdicional.Gestion);

                return accionProceso;
            }
        }

        public override string _Descripcion
        {
            get { return "Revisión tipo cuentas bancarias"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }

        /// <summary>
        /// Constructor de la clase ProcesoDTSCuentasBancarias.
        /// </summary>
        public ProcesoDTSCuentasBancarias()
        {
        }

        /// <summary>
        /// Actualiza los tipos de las cuentas bancarias del grupo.
        /// </summary>  
        /// <param name="toInfoGrupo">Información del grupo de empresas seleccionado.</param>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return ActualizarCuentasBancarias();
        }


        /// <summary>
        /// Actualiza los tipos de las cuentas bancarias.
        /// </summary>
        /// <returns>si/no.</returns>
        private bool ActualizarCuentasBancarias()
        {
            bool llResult = true;
            // All four updates go in one call, so one result covers them all. Rows already set to
            // 'IBAN' are left alone, so a repeated run changes nothing further.
            llResult = DB.SQLExec("" +
                    "\r\n                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "BANC_CLI") + " set tipocta = 'IBAN' where tipocta = 'CCC';" +
                    "\r\n                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "BANC_PRO") + " set tipocta = 'IBAN' where tipocta = 'CCC';" +
                    "\r\n                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "BANCOS") + "   set tipocta = 'IBAN' where tipocta = 'CCC';" +
                    "\r\n                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "PAGARE_C") + " set tipocta = 'IBAN' where tipocta = 'CCC';" +
                "\r\n                ");
                
            if (!llResult)
            {
                NotificarError("ERROR Se ha producido un error al actualizar tipo cuentas bancarias " + Environment.NewLine +
                                "(" + DB.Error_Message + ").");
            }
            return llResult;
        }
    }
}
