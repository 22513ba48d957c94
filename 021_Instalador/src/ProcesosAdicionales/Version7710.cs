/*
 * Runs the version 7710 post-install data updates against the common database and against the
 * management database of the group's current ejercicio. The installer calls _Execute with the
 * group info and an action. The action picks a set of label-to-method-name pairs, and Execute
 * looks up each method by name through reflection and invokes it on this instance. _Execute must
 * run first, because it stores the group and the action that the database-name properties and
 * ActualizarCampoSmallprof read. Each step builds SQL text, sends it through DB and reports
 * progress or errors through NotificarProgreso.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;

namespace Instalador.ProcesosAdicionales
{
    public class Version7710 : ProcesoAdicionalBase
    {
        /// <summary>
        /// Null until _Execute assigns it, and both database-name properties dereference it, so
        /// they can only be read after that call.
        /// </summary>
        private InfoGrupo _oInfoGrupo = null;
        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }//Ejercicio actual de gestion
        private string _cDataBaseComunesDestino { get { return _oInfoGrupo._ComunesInfo._bd; } }

        public override string _Descripcion { get { return "Procesos actualización versión 7710"; } }
        public override bool _EjecutarSiempre { get { return false; } }
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }
        /// <summary>
        /// Only Comunes and Gestion are listed, so the Addon branch of _Execute is not requested by
        /// this process.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> loLista = new List<AccionProcesoAdicional>();
                loLista.Add(AccionProcesoAdicional.Comunes);
                loLista.Add(AccionProcesoAdicional.Gestion);
                return loLista;
            }
        }


        /// <summary>
        /// The group and action are stored before dispatching because the steps read them later. An
        /// action outside the three cases leaves the result false.
        /// </summary>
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
            // Keys only label the progress messages. Values must match the name of a non-public
            // instance method of this class for reflection to find it.
            loDictProcesos.Add(" tabla modulos", "ActualizarCampoSmallprof");

            lbRet = this.Execute(loDictProcesos);
            return lbRet;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lbRet = true;
            Dictionary<string, string> loDictProcesos = new Dictionary<string, string>();
            loDictProcesos.Add(" del porcentaje retención", "ActualizarRetencion");
            // The same method serves both actions and branches on _oAction, so here it updates
            // PROGRAMS in the management database instead of MODULOS.
            loDictProcesos.Add(" tabla programs", "ActualizarCampoSmallprof");
            loDictProcesos.Add(" campo logo", "ActualizarCampoLogo");

            lbRet = this.Execute(loDictProcesos);

            return lbRet;
        }

        private bool ExecuteProcesosAddon()
        {
            return true;
        }

        /// <summary>
        /// Runs each named step in turn. An exception or a false return value from the step marks
        /// it as failed and adds an error line. A failure in one step does
        /// not stop the steps after it.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbRet = true;
            Type oType = this.GetType();
            foreach (KeyValuePair<string, string> item in toDictProcesos)
            {
                try
                {
                    // GetMethod returns null when no non-public instance method has that name. The
                    // null-conditional call then yields null, which is not a bool, so that step is
                    // logged as successful, as is a method that returns true.
                    object loRet = oType.GetMethod(item.Value, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(this, null);
                    if (loRet is bool && !(bool)loRet)
                    {
                        lbRet = false;
                        this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso '" + "Proceso actualización " + item.Key + "'." + Environment.NewLine + DB.Error_Message);
                    }
                    else
                    {
                        this.NotificarProgreso("   El subproceso '" + "Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                    }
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
        protected internal bool ActualizarRetencion()
        {
            string lcSql = string.Empty;
            // Runs only when the current management database is among the first two ejercicios of
            // the group. Otherwise the step is skipped and still counts as successful.
            if (!this.NumeroEjercicio(2))
            {
                return true;
            }

            // Sales documents take the rate from the customer's retention type. Each of the four
            // tables gets one UPDATE, and all four are joined into a single batch sent in one
            // SQLExec call. Only rows still at a zero rate are filled, and only from a positive
            // rate.
            List<string> listaventa = new List<string> { "C_ALBVEN", "C_PRESUV", "C_PEDIVE", "C_ALBDEP" };

            //Ventas
            foreach (var item in listaventa)
            {
                lcSql += "update " +
                        " [" + this._cDataBaseGestionDestino + "].[dbo].[" + item + "] SET PORCEN_RET = ret.RETENCION " + Environment.NewLine +
                        " FROM [" + this._cDataBaseGestionDestino + "].[dbo].[" + item + "] alb " + Environment.NewLine +
                        " left join [" + this._cDataBaseGestionDestino + "].[dbo].[clientes] cli on alb.CLIENTE = cli.CODIGO " + Environment.NewLine +
                        " inner join [" + this._cDataBaseGestionDestino + "].[dbo].tipo_ret ret on cli.TIPO_RET = ret.CODIGO " + Environment.NewLine +
                        " where cli.TIPO_RET != '' and alb.PORCEN_RET = 0 and ret.retencion > 0; " + Environment.NewLine;
            }

            // A failed batch is reported here but does not change the return value. The purchase
            // batch still runs and the method returns true, so Execute also logs the step as
            // successful.
            if (!DB.SQLExec(lcSql))
            {
                this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarRetencion en ventas'." + Environment.NewLine + DB.Error_Message);
            }
            // Cleared so that the purchase batch does not resend the sales statements.
            lcSql = "";

            List<string> listacompra = new List<string> { "C_ALBCOM", "C_PRECOM", "C_PEDICO", "C_DEPCOM" };

            //Compras
            foreach (var item in listacompra)
            {
                lcSql += "update " +
                        " [" + this._cDataBaseGestionDestino + "].[dbo].[" + item + "] SET PORCEN_RET = ret.RETENCION " + Environment.NewLine +
                        " FROM [" + this._cDataBaseGestionDestino + "].[dbo].[" + item + "] alb " + Environment.NewLine +
                        " left join [" + this._cDataBaseGestionDestino + "].[dbo].[proveed] pro on alb.PROVEEDOR = pro.CODIGO " + Environment.NewLine +
                        " inner join [" + this._cDataBaseGestionDestino + "].[dbo].tipo_ret ret on pro.TIPO_RET = ret.CODIGO " + Environment.NewLine +
                        " where pro.TIPO_RET != '' and alb.PORCEN_RET = 0 and ret.retencion > 0; ";
            }

            if (!DB.SQLExec(lcSql))
            {
                this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarRetencion en compras'." + Environment.NewLine +
                        DB.Error_Message);
            }

            return true;
        }

        /// <summary>
        /// Compruebo que la base de datos de gestion destino está entre los primeros ejercicios del grupo
        /// </summary>
        private bool NumeroEjercicio(int tnPosicion)
        {
            // 'Determinar el número de ejercicio. Basado en la posición del elemento encontrado
            int lnNumEjercicio = 0;
            // Counts entries up to and including the first whose database name matches the current
            // one, ignoring case. Example: for entries A, B, C, a current B stops at 2 and passes
            // for tnPosicion 2, while C gives 3 and fails. With no match the count ends at the
            // number of entries, so two or fewer entries still pass, and an empty group gives 0
            // and fails.
            foreach (KeyValuePair<string, InfoBd> item in this._oInfoGrupo._dicEjer)
            {
                lnNumEjercicio++;
                if (String.Compare(item.Value._bd, this._cDataBaseGestionDestino, true) == 0)
                {
                    break;
                }
            }

            if (lnNumEjercicio > 0 && lnNumEjercicio <= tnPosicion)
            {
                return true;
            }

            return false;
        }

        private bool ActualizarCampoSmallprof()
        {
            string lcSql = string.Empty;
            // The _oAction value set by _Execute decides the table. Any other action leaves the
            // SQL empty, and the step returns true without touching the database.
            switch (this._oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lcSql = "UPDATE " + DB.SQLDatabaseReal(this._cDataBaseComunesDestino, "MODULOS") + Environment.NewLine +
                                " SET smallprof = 10, solucion = 1 WHERE nombre='AMORTIZA' or nombre='INFORAUT';";
                    break;
                case AccionProcesoAdicional.Gestion:
                    lcSql += Environment.NewLine + "UPDATE " + DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "PROGRAMS") + Environment.NewLine +
                                " SET smallprof = 10, solucion = 1 WHERE nombre='Amortizaciones';";
                    break;
            }

            if (string.IsNullOrWhiteSpace(lcSql))
            {
                return true;
            }

            return UpdateRows(lcSql);
        }
        /// <summary>
        /// Only the success flag of DB.SQLExec is returned, and the row count it outputs is
        /// discarded.
        /// </summary>
        private bool UpdateRows(string tcSql)
        {
            int lnRows = 0;
            return DB.SQLExec(tcSql, out lnRows);
        }


        #region ActualizarCampoLogo
        private bool ActualizarCampoLogo()
        {
            // EMPRESA and ENTIDAD both get logo set to DB.SQLString(null) in one batch with no
            // WHERE clause, so every row of each table is changed.
            string lcSql = " UPDATE " + DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "EMPRESA") + Environment.NewLine +
                       " SET logo = " + DB.SQLString(null) + ";" + Environment.NewLine +
                       " UPDATE " + DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "ENTIDAD") + Environment.NewLine +
                       " SET logo = " + DB.SQLString(null);

            if (string.IsNullOrWhiteSpace(lcSql))
            {
                return true;
            }
            return UpdateRows(lcSql);
        }

        #endregion


        #endregion
    }
}
