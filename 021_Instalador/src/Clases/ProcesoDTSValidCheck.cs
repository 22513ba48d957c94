/*
 * Runs after migration on each management database and recalculates the validcheck column of
 * selected tables. For every table that has the column, it reads the key fields of all rows. It
 * computes a value from those keys with Functions._GetValidCheck and queues one UPDATE per row.
 * The updates are sent in batches through ActualizarTablaCampo, and errors go through
 * NotificarError without stopping the run.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases
{
    public class ProcesoDTSValidCheck : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }
        /// <summary>
        /// Maps each table name to the key columns that identify a row. The same columns feed both
        /// the hash input and the UPDATE filter.
        /// </summary>
        private Dictionary<string, List<string>> _dicTablas = new Dictionary<string, List<string>>();
        private string _Campo = "validcheck";

       /// <summary>
       /// The table map is filled once here, so every later _Execute call uses the same tables.
       /// </summary>
       public ProcesoDTSValidCheck()
        {
            CargarTablas();
        }

        //Obligatorias
        public override TipoProcesoAdicional _TipoProceso => TipoProcesoAdicional.PostProceso;

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional => new List<AccionProcesoAdicional> { AccionProcesoAdicional.Gestion };

        public override string _Descripcion => "Actualizar campo validcheck";

        public override bool _EjecutarSiempre => true;

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return Actualizar();
        }

        private bool Actualizar()
        {
            string lcTabla = string.Empty;
            string lcCampos = string.Empty;
            bool lbRetVal = true;

            foreach (KeyValuePair<string, List<string>> dicTabla in _dicTablas)
            {
                string lcTablaActual = dicTabla.Key;
                // Tables without the validcheck column in the management database are skipped
                // silently.
                if (DB._SQLExisteCampo(lcTablaActual, _cDataBaseGestion, _Campo))
                {
                    // For D_ALBVEN this gives the select list "EMPRESA , NUMERO , LETRA , LINIA".
                    lcCampos = string.Join(" , ", dicTabla.Value.Select(f => $"{f}"));
                    string lcConsulta = $" select {lcCampos} from {DB.SQLDatabaseReal(_cDataBaseGestion, lcTablaActual)}";
                    DataTable ldTemp = new DataTable();
                    DB.SQLExec(lcConsulta, ref ldTemp);
                    ActualizarTabla(ldTemp, dicTabla);

                    Functions._DisposeDatatable(ldTemp);


                }
            }
            return lbRetVal;
        }

        private void ActualizarTabla(DataTable ldTemp, KeyValuePair<string, List<string>> loDicTabla)
        {
            StringBuilder loSqlBuilder = new StringBuilder();
            Dictionary<string, object> dicPks = new Dictionary<string, object>();
            string lcValidCheck = string.Empty;

            // An empty table queues nothing, and the final flush below is never reached.
            if (ldTemp == null || ldTemp.Rows.Count == 0)
            {
                return;
            }
            bool lbTablaValida = true;
            // All key columns must be present in the result. A missing one aborts this table with
            // a single error.
            foreach (string lcCampo in loDicTabla.Value)
            {
                lbTablaValida = lbTablaValida && ldTemp.Columns.Contains(lcCampo);
            }
            if (!lbTablaValida)
            {
                NotificarError("ERROR No se ha podido calcular el campo VALIDCHECK en la tabla " + loDicTabla.Key + " porque faltan campos.");
                return;
            }

            int lnCont = 0;

            foreach (DataRow row in ldTemp.Rows)
            {
                dicPks = new Dictionary<string, object>();
                string lcFiltroPk = string.Empty;
                foreach (string lcCampo in loDicTabla.Value)
                {
                    // Builds the row filter from each key. For example, EMPRESA 01 and NUMERO 5
                    // give "EMPRESA = x AND NUMERO = y", with each value formatted by
                    // DB.SQLString.
                    lcFiltroPk += (string.IsNullOrWhiteSpace(lcFiltroPk) ? "" : " AND ") + lcCampo + " = " + DB.SQLString(row[lcCampo]);
                    dicPks.Add(lcCampo, row[lcCampo]);
                }

                //Calculamos el valor en la lógica de SW
                lcValidCheck = string.Empty;
                try
                {
                    // A calculation error is reported per row, and the row is then skipped rather
                    // than updated.
                    lcValidCheck = Functions._GetValidCheck(dicPks);
                }
                catch (Exception ex)
                {
                    NotificarError("ERROR Se ha producido un error al calcular el campo VALIDCHECK en la tabla " + loDicTabla.Key + $" {Environment.NewLine} {ex.Message}.");
                    lcValidCheck = string.Empty;
                }

                // Rows whose computed value is blank are left unchanged.
                if (!string.IsNullOrWhiteSpace(lcValidCheck))
                {
                    string lcsqlAux = $@"update {DB.SQLDatabaseReal(_cDataBaseGestion, loDicTabla.Key)}
                                      set validcheck = {DB.SQLString(lcValidCheck)}
                                      where {lcFiltroPk};";
                    ActualizarTablaCampo(loDicTabla.Key, lcsqlAux, ref loSqlBuilder, ref lnCont);
                }

            }
            // Forces the counter past the threshold so that the remaining queued updates are
            // flushed even when fewer than 100 are pending. The empty SQL adds nothing to the
            // batch.
            lnCont = 999999;
            ActualizarTablaCampo(loDicTabla.Key, "", ref loSqlBuilder, ref lnCont);
        }

        /// <summary>
        /// Appends one statement to the shared builder and counts it. The builder and the counter
        /// are passed by reference so that batching carries over from call to call.
        /// </summary>
        private void ActualizarTablaCampo(string tcTabla, string tcSql, ref StringBuilder loSqlBuilder, ref int tnCont)
        {
            if (!string.IsNullOrWhiteSpace(tcSql))
            {
                loSqlBuilder.Append(tcSql);
            }
            tnCont++;
            // Every 100th call sends the whole builder as one batch. A failed batch is reported,
            // but the builder and the counter are still reset, so those updates are not retried.
            if (tnCont >= 100)
            {
                if (!DB.SQLExec(loSqlBuilder.ToString()))
                {
                    NotificarError("ERROR Se ha producido un error al calcular el campo VALIDCHECK en la tabla " + tcTabla + $" {Environment.NewLine} {DB.Error_Message}.");

                }
                tnCont = 0;
                loSqlBuilder.Clear();
            }
        }
        private void CargarTablas()
        {

            // Adding a table here only requires its key columns. The table must also have a
            // validcheck column, or it is skipped.
            _dicTablas = new Dictionary<string, List<string>>()
            {
                { "CLIENTES", new List<string>() { "codigo"} }
                , { "C_ALBVEN", new List<string>() { "EMPRESA", "NUMERO","LETRA"} }
                , { "D_ALBVEN", new List<string>() { "EMPRESA", "NUMERO","LETRA","LINIA"} }
              
            };
        }

    }
}
