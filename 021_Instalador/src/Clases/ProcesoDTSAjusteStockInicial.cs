/*
 * Moves initial-stock rows that are not dated on the first day of the default fiscal year into
 * regularisation entries, then reruns the initial-stock adjustment. ConvertirStocksIniciales reads
 * the year's start date and previous-year code from the common EJERCICI table. For each STOCKINI
 * row with another date it inserts a REGULARI row dated one day earlier and, if the lotes addon
 * has a database, copies its lots from LTSTINI to LTREGUL. It then deletes the source rows and
 * either calls main_s50._AjusteStockInicial or logs a notice. A failing row sets the overall
 * result to false and is reported, but the loop goes on with the next row.
 */
using Instalador.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ProcesoDTSAjusteStockInicial : ProcesoDTSPostBase
    {
        /// <summary>
        /// Assigned only in _Execute; both properties below read through it, so they can only be
        /// used after _Execute has stored the group.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private bool _lEjercicioPredeterminado { get { return _oInfoGrupo._EjercicioActual._ejerpredet; } }

        public ProcesoDTSAjusteStockInicial()
        {
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> oAcciones = new List<AccionProcesoAdicional>();
                oAcciones.Add(AccionProcesoAdicional.Gestion);
                return oAcciones;
            }
        }

        public override string _Descripcion
        {
            get
            {
                return "Revisión de datos de los stocks iniciales";
            }
        }

        /// <summary>
        /// Always true, so the process is run on every pass, not just once.
        /// </summary>
        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only the Gestion action does any work, and only when the current year is the default
        /// one; any other action or year returns true without touching data.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            bool ok = true;

            _oInfoGrupo = toInfoGrupo;

            switch (toAction)
            {
                case AccionProcesoAdicional.Gestion:

                    if (_lEjercicioPredeterminado)
                    {
                        ok = ConvertirStocksIniciales();
                    }
                    break;
            }

            return ok;
        }

        private bool ConvertirStocksIniciales()
        {
            DataTable dtStockAnt = new DataTable();
            DataTable dtLotesAnt = new DataTable();
            DataTable dtStockNull = new DataTable();
            DataTable dtEjerComu = new DataTable();
            string cEjercicioAnt = string.Empty;
            bool ok = true;
            string cEmpresa = string.Empty;
            DateTime dFechaEjercicio = DateTime.Today;
            DateTime dFecha = DateTime.Today;
            string cAlmacenNull=string.Empty;

            // Reads the default year from the common database named "COMU" plus the group code.
            // PERIODOINI is the reference start date; ANTERIOR is the previous-year code that
            // later decides whether a notice is logged.
            DB.SQLExec("SELECT PERIODOINI, ANTERIOR " + Environment.NewLine +
                        " FROM " + DB.SQLDatabaseReal("COMU" + _oInfoGrupo._codigoGrupo, "EJERCICI") + Environment.NewLine +
                        " WHERE PREDET = 1 ", ref dtEjerComu);
            if (dtEjerComu != null && dtEjerComu.Rows.Count > 0)
            {
                dFechaEjercicio = Convert.ToDateTime(dtEjerComu.Rows[0]["PERIODOINI"]);
                cEjercicioAnt = Convert.ToString(dtEjerComu.Rows[0]["ANTERIOR"]);
            }
            else
            {
                // With no default-year row nothing is converted, and the method returns false
                // without notifying an error.
                ok = false;
            }

            //Existen registros en el STOCKINI que no son del 1 de enero de inicio de ejercicio
            if (ok)
            {
                // Picks every STOCKINI row whose fecha differs from the period start. A failed
                // query leaves ok false and skips the whole loop.
                ok = DB.SQLExec("SELECT * " + Environment.NewLine +
                       " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "STOCKINI") + Environment.NewLine +
                       " WHERE fecha != " + DB.SQLString(dFechaEjercicio), ref dtStockAnt);
                if(ok && dtStockAnt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtStockAnt.Rows)
                    {

                        // Each regularisation is dated one day before its stock row: a row dated
                        // day D is written on D-1. dFecha is recomputed the same way for each lot
                        // below.
                        dFecha = dr.Field<DateTime>("FECHA").AddDays(-1);
                        // Kept only so the log notice and the error message can name the warehouse
                        // of the current row.
                        cAlmacenNull = dr.Field<string>("Almacen");

                        // The fixed DOCUMENTO "MIGRACION" marks these entries. PMSTOCK takes the
                        // row's PMCOM2 and PMCOM takes PMCOM, and the other fields are copied as
                        // they are.
                        bool okFila = DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "REGULARI") + Environment.NewLine +
                                      " (EMPRESA, ALMACEN, DOCUMENTO, FECHA, FECHASTOCK, OBSERVACIONES, ARTICULO, UNIDADES, LINIA, PMSTOCK, PMCOM, TALLA, COLOR, PESO, CAJAS, ASI, ESCANDAL) " + Environment.NewLine +
                                      " Values(" +
                                      DB.SQLString(dr.Field<string>("EMPRESA")) + ", " +
                                      DB.SQLString(dr.Field<string>("Almacen")) + ", " +
                                      DB.SQLString("MIGRACION") + ", " +
                                      DB.SQLString(dFecha) + ", " +
                                      DB.SQLString(dr.Field<DateTime>("FECHASTOCK")) + ", " +
                                      DB.SQLString(dr.Field<string>("Observaciones")) + ", " +
                                      DB.SQLString(dr.Field<string>("Articulo")) + ", " +
                                      DB.SQLString(dr.Field<decimal>("Unidades")) + ", " +
                                      DB.SQLString(dr.Field<Int32>("Linia")) + ", " +
                                      DB.SQLString(dr.Field<decimal>("PMCOM2")) + ", " +
                                      DB.SQLString(dr.Field<decimal>("PMCOM")) + ", " +
                                      DB.SQLString(dr.Field<string>("Talla")) + ", " +
                                      DB.SQLString(dr.Field<string>("Color")) + ", " +
                                      DB.SQLString(dr.Field<decimal>("Peso")) + ", " +
                                      DB.SQLString(dr.Field<decimal>("Cajas")) + ", " +
                                      DB.SQLString(dr.Field<string>("Asi")) + ", " +
                                      DB.SQLString(dr.Field<string>("Escandal")) +
                                      ")");

                        // Lots are moved only when the REGULARI insert succeeded and the lotes
                        // addon is present with a non-blank database. The lots are matched by
                        // empresa, almacen, the original fecha and linia.
                        if (okFila && _oInfoGrupo._dicAddons.ContainsKey("lotes") && !string.IsNullOrWhiteSpace(_oInfoGrupo._dicAddons["lotes"]._bd))
                        {
                            //Mover lotes
                            okFila = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["lotes"]._bd, "LTSTINI") + Environment.NewLine +
                                " WHERE empresa = " + DB.SQLString(dr.Field<string>("EMPRESA")) + Environment.NewLine +
                                " AND almacen = " + DB.SQLString(dr.Field<string>("Almacen")) + Environment.NewLine +
                                " AND fecha = " + DB.SQLString(dr.Field<DateTime>("FECHA")) + Environment.NewLine +
                                " AND linia = " + DB.SQLString(dr.Field<Int32>("Linia")), ref dtLotesAnt);

                            // With no matching lot rows, okFila stays true and no LTSTINI delete
                            // is issued.
                            if (okFila && dtLotesAnt.Rows.Count > 0)
                            {
                                foreach (DataRow dL in dtLotesAnt.Rows)
                                {

                                    dFecha = dL.Field<DateTime>("Fecha").AddDays(-1);

                                    // The &= makes one failed lot insert mark the whole row as
                                    // failed, while the remaining lots are still inserted.
                                    okFila &= DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["lotes"]._bd, "LTREGUL") +
                                       "  (EMPRESA,DOCUMENTO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES(" +
                                       DB.SQLString(dL.Field<string>("EMPRESA")) + ", " +
                                       DB.SQLString("MIGRACION") + ", " +
                                       DB.SQLString(dFecha) + ", " +
                                       DB.SQLString(dL.Field<string>("Articulo")) + ", " +
                                       DB.SQLString(dL.Field<int>("Linia")) + ", " +
                                       DB.SQLString(dL.Field<string>("Lote")) + ", " +
                                       DB.SQLString(dL.Field<decimal>("Unidades")) + ", " +
                                       DB.SQLString(dL.Field<string>("Almacen")) + ", " +
                                       DB.SQLString(dL.Field<DateTime?>("Caducidad")) + ", " +
                                       DB.SQLString(dL.Field<string>("Ubica")) + ", " +
                                       DB.SQLString(dL.Field<DateTime>("Fecha2")) + ", " +
                                       DB.SQLString(dL.Field<decimal>("Peso")) + ", " +
                                       DB.SQLString(dL.Field<string>("Talla")) + ", " +
                                       DB.SQLString(dL.Field<string>("Color")) + ", " +
                                       DB.SQLString(dL.Field<string>("Asi")) + ") ");
                                }

                                // LTSTINI rows are deleted only if every lot insert succeeded, and
                                // the result of this delete is not checked.
                                if (okFila)
                                DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["lotes"]._bd, "LTSTINI") + Environment.NewLine +
                                    " WHERE empresa = " + DB.SQLString(dr.Field<string>("EMPRESA")) + Environment.NewLine +
                                    " AND almacen = " + DB.SQLString(dr.Field<string>("Almacen")) + Environment.NewLine +
                                    " AND fecha = " + DB.SQLString(dr.Field<DateTime>("FECHA")) + Environment.NewLine +
                                    " AND linia = " + DB.SQLString(dr.Field<Int32>("Linia")));

                            }
                        }

                        // The delete matches empresa, almacen and fecha but not linia, so it
                        // removes every line of that warehouse and date at once. Later rows with
                        // the same key are still handled, because dtStockAnt was loaded
                        // beforehand. Its result is not checked.
                        if (okFila)
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "STOCKINI") + Environment.NewLine +
                                   " WHERE empresa = " + DB.SQLString(dr.Field<string>("EMPRESA")) + Environment.NewLine +
                                   " AND almacen = " + DB.SQLString(dr.Field<string>("Almacen")) + Environment.NewLine +
                                   " AND fecha = " + DB.SQLString(dr.Field<DateTime>("FECHA")));


                        // Reuses dtEjerComu to check whether this company and warehouse already
                        // have stock on the period start date.
                        okFila = okFila && DB.SQLExec("SELECT * " + Environment.NewLine +
                                        " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "STOCKINI") + Environment.NewLine +
                                        " WHERE empresa = " + DB.SQLString(dr.Field<string>("EMPRESA")) + Environment.NewLine +
                                        " AND almacen = " + DB.SQLString(dr.Field<string>("Almacen")) + Environment.NewLine +
                                        " AND fecha = " + DB.SQLString(dFechaEjercicio), ref dtEjerComu);


                        if (okFila && dtEjerComu.Rows.Count > 0) // si existe un STOCKINI q tiene la fecha igual a la fecha de inici de ejercicio llamar al procedimiento
                        {
                            // The return value of the call becomes the row's result. It runs once
                            // per qualifying source row, so it can run several times in one pass.
                            okFila = main_s50._AjusteStockInicial(Params._RutaDllsUpdate);
                        }
                        else if(okFila && !string.IsNullOrWhiteSpace(cEjercicioAnt))
                        {
                            // Reached only when there is no stock on the start date and a previous
                            // year exists. It logs a warning-type notice instead of failing;
                            // without a previous year, nothing is logged.
                            Functions._SaveLog(Params._LogFile, "Si desea tener stock inicial en el ejercicio deberá ejecutar un cálculo de stock inicial automático y después ejecutar manualmente el proceso de actualización de stock inicial desde el inventario que ha creado el proceso de migración para el almacén " + cAlmacenNull +".", false, true, eTiposAviso.Aviso);
                        }


                        // The message always appends main_s50._ErrorString, even when the failure
                        // came from one of the SQL steps.
                        if (!okFila)
                        {
                            ok = false;
                            NotificarError("ERROR Se ha producido un error al ajustar el stock inicial para el almacén " + cAlmacenNull + $". {Environment.NewLine + main_s50._ErrorString}.");
                        }
                    }
                }
            }

            Functions._DisposeDatatable(dtStockAnt);
            Functions._DisposeDatatable(dtEjerComu);
            // The result is false if the default year was missing or any row failed.
            return ok;
        }
    }
}
