/*
 * Builds the general-ledger listing as a DataTable. It reads the listing options and filters,
 * builds the SQL and runs it over the fiscal years in _Ejercicios, then reshapes the rows in a
 * fixed order: sort, trim text, running balance, zero-balance exclusion, previous-balance rows,
 * grouping column, secondary accounts with analytic-plan ordering, accumulated and title rows, RTF
 * comments and currency symbols. _tipoOrden, _tipoAgrupacion and the flags for secondary accounts,
 * per-year grouping and accumulated balances choose which branches run. ldtResultados is passed by
 * ref and often replaced by a re-sorted copy, while ldtResultadosSecundarias and
 * ldtResultadosOrdenadosPlan carry side results from one step to a later one. Two helpers then
 * copy each bold TOTAL row's amounts onto the title row of its group, and zero amounts are
 * blanked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {




        public override DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();
            // Filled by the secondary-account step and read again only when that data is injected
            // near the end.
            DataTable ldtResultadosSecundarias = new DataTable();
            // Receives the previous-balance rows in the non-account ordering and is later handed
            // to the analytic-plan routines.
            DataTable ldtResultadosOrdenadosPlan = new DataTable();
            String strQuery = "";
            String strQueryFiltro = "";
            String strQueryFiltroSaldoAnterior = "";

            RecuperarOpcionesListado();
            // Two filters come back by ref: one for the main query and one kept for the
            // previous-balance step further down.
            RecuperarFiltrosListado(ref strQueryFiltro, ref strQueryFiltroSaldoAnterior);
            ObtenerQuerySql(strQueryFiltro, ref strQuery);
            // Fills ldtResultados by reference with the movements of every fiscal year in
            // _Ejercicios.
            db.DB.SQLExecEjer(strQuery, ref ldtResultados, _Ejercicios);

            //Orden
            if (_tipoOrden != TipoOrden.Plan_analitico)
            {
                //Ordenacion del resultado
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && ldtResultados.Rows.Count > 0)
                {
                    // With several years grouped per year, EJERCICIO goes first so each year's
                    // accounts stay together; otherwise it is only the last tie-breaker.
                    ldtResultados.DefaultView.Sort = "EJERCICIO asc, cuenta ASC, fecha ASC, numero ASC ";
                }
                else
                {
                    ldtResultados.DefaultView.Sort = "cuenta ASC, fecha ASC, numero ASC, EJERCICIO asc ";
                }
                //Ordenamos la tabla resultado en función del ordenamiento de la vista                

                ldtResultados = ldtResultados.DefaultView.ToTable();
            }
            else
            {
                // In analytic-plan order with a single year or no per-year grouping, rows are not
                // re-sorted here; the plan-specific sort happens in the secondary-account block
                // below.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && ldtResultados.Rows.Count > 0)
                {                   
                    ldtResultados.DefaultView.Sort = "EJERCICIO asc, codplan ASC, cuenta ASC, fecha ASC, numero ASC ";
                    ldtResultados = ldtResultados.DefaultView.ToTable();
                }

            }


            //Saneado de los espacios fijos a la derecha del campo definición y documento
            SuprimirEspaciosCampo("definicion", ref ldtResultados);
            SuprimirEspaciosCampo("documento", ref ldtResultados);

            // Calculo del saldo        
            CalcularSaldo(ref ldtResultados, false);

            // Excluir los registros con saldo final a cero
            if (excluirSaldoCero)
            {
                // The running balance must exist before this point, since both variants decide on
                // the final balance computed just above.
                if (incluirSecundarias || usarFiltroSecundarias)
                {
                    TratamientoExcluirSaldoCeroSecundarias(ref ldtResultados);
                }
                else
                {
                    TratamientoExcluirSaldoCero(ref ldtResultados);
                }

            }

            // Incluir los saldos anteriores al periodo seleccionado
            if (incluirAcumulados)
            {
                if (_tipoOrden == TipoOrden.Cuenta_contable)
                {
                    // In account order the previous balances go straight into ldtResultados; any
                    // other order type writes them into ldtResultadosOrdenadosPlan instead.
                    TratamientoAcumuladoSaldoAnterior(strQueryFiltroSaldoAnterior, ref ldtResultados);
                }
                else
                {
                    TratamientoAcumuladoSaldoAnteriorOrdenadoPlan(strQueryFiltroSaldoAnterior, ref ldtResultadosOrdenadosPlan);
                }

            }


            // Creacion de las columnas de ordenacion / agrupacion (en el caso que ordenamos por cuenta)
            // Las columnas de agrupación / ordenación no se crean para el caso de tener incluido cuentas secundarias, 
            // ya que para las cuentas secundarias son las primeras columnas que se forman, en el momento de soporte subcuenta 
            // secundaria.
            if ((incluirSecundarias && _tipoOrden == TipoOrden.Cuenta_contable) || !incluirSecundarias)
            {
                // The condition reduces to: no secondary accounts, or account order. For example,
                // with secondaries and analytic-plan order no grouping column is created here.
                CrearColumnaAgrupacion(nombreColumnaFicticiaAgrupacion, expresionColumnaFicticiaAgrupacion, ref ldtResultados);
            }


            // Incluir cuentas secundarias
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                // The block is also entered when only the secondary filter is used, so
                // incluirSecundarias is passed to tell the routine whether those accounts are
                // shown or only filter.
                TratamientoCuentasSecundarias(incluirSecundarias, ref ldtResultados, ref ldtResultadosSecundarias);

                if (_tipoOrden == TipoOrden.Plan_analitico)
                {
                    string oejercicio = string.Empty;
                    // Example: two years grouped per year with Nivel_1 gives the sort "ejercicio
                    // asc, codplan ASC, codigona1 ASC, cuenta ASC, fecha ASC, numero ASC".
                    if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 && ldtResultados.Rows.Count > 0)
                    {
                        oejercicio = "ejercicio asc, ";
                    }

                    // Each case sorts by plan, then by its own grouping key, then by account, date
                    // and number before merging with the plan rows; an unlisted grouping value
                    // leaves the table unsorted here.
                    switch (_tipoAgrupacion)
                    {

                        case TipoAgrupacion.Sin_agrupar:
                            ldtResultados.DefaultView.Sort = oejercicio + "codplan ASC, codigona1 ASC, codigona2 ASC, cuenta ASC, fecha ASC, numero ASC";
                            ldtResultados = ldtResultados.DefaultView.ToTable();
                            TratarOrdenadoPlanSinAgrupar(ref ldtResultados, ref ldtResultadosOrdenadosPlan);

                            break;

                        case TipoAgrupacion.Plan:
                            ldtResultados.DefaultView.Sort = oejercicio + "codplan ASC, cuenta ASC, fecha ASC, numero ASC";
                            ldtResultados = ldtResultados.DefaultView.ToTable();
                            TratarOrdenadoPlanAgrupadoPlan(ref ldtResultados, ref ldtResultadosOrdenadosPlan);
                            break;
                        case TipoAgrupacion.Nivel_1:
                            ldtResultados.DefaultView.Sort = oejercicio + "codplan ASC, codigona1 ASC, cuenta ASC, fecha ASC, numero ASC";
                            ldtResultados = ldtResultados.DefaultView.ToTable();
                            // Nivel_1, Nivel_2 and Codigo_analitico share this routine and differ
                            // only in the second sort key.
                            TratarOrdenadoPlanAgrupado(ref ldtResultados, ref ldtResultadosOrdenadosPlan);
                            break;
                        case TipoAgrupacion.Nivel_2:
                            ldtResultados.DefaultView.Sort = oejercicio + "codplan ASC, codigona2 ASC, cuenta ASC, fecha ASC, numero ASC";
                            ldtResultados = ldtResultados.DefaultView.ToTable();
                            TratarOrdenadoPlanAgrupado(ref ldtResultados, ref ldtResultadosOrdenadosPlan);
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            ldtResultados.DefaultView.Sort = oejercicio + "codplan ASC, codigoanalitico ASC, cuenta ASC, fecha ASC, numero ASC";
                            ldtResultados = ldtResultados.DefaultView.ToTable();
                            TratarOrdenadoPlanAgrupado(ref ldtResultados, ref ldtResultadosOrdenadosPlan);
                            break;

                    }
                }
            }

            //Se insertaran las filas de acumulados del saldo
            //Se ordena y agrupan por titulos si existen             
            TratamientoAcumuladosBase(ref ldtResultados);



            // Formato de los comentarios memo a RTF
            if (incluirObservaciones)
            {
                // Only the comentario column is converted, and only when observations are
                // requested.
                TratamientoComentariosRTF("comentario", ref ldtResultados);
            }

            //Transformamos la divisa para que se vea el simbolo de divisa correspondiente
            ldtResultados.__TransformarSimboloDivisa("divisa");


            //Inyectamos SALDO INICIAL DEL EJERCICIO
            if (incluirSecundarias && _tipoOrden == TipoOrden.Cuenta_contable)
            {
                // Uses the secondary data captured at the secondary-account step, so it applies
                // only to account order with secondaries, the same case that created the grouping
                // column.
                TratamientoInyectarSecundaria(ref ldtResultados, ref ldtResultadosSecundarias);
            }

            //eleccion de columnas mostrar saldo o no
            if ((!incluirSecundarias || (incluirSecundarias && _tipoOrden == TipoOrden.Cuenta_contable)))
            {

                // Single-year output, or output not grouped per year, pairs titles with totals by
                // position; the multi-year variant matches each total to its title by code.
                if (!_lAgrupadoporejercicio || (_lAgrupadoporejercicio && _Ejercicios.Count() == 1))
                {
                    MostrarSaldosEnPrimeraColumna(ref ldtResultados);
                }
                else
                {
                    MostrarSaldosEnPrimeraColumnaMultiejercicio(ref ldtResultados);
                }

            }

            //Borrado cabecera cero
            functions.FUNCTIONS.VaciarSiCero(ldtResultados, "debe", "haber", "divisa_debe", "divisa_haber",
                                                             "debena1", "divisa_debena1", "haberna1", "divisa_haberna1",
                                                             "debena2", "divisa_debena2", "haberna2", "divisa_haberna2");



            if (_tipoOrden == TipoOrden.Plan_analitico)
            {
                // Zero balances are blanked with different rules for plan order and account order.
                VaciarSaldoSiCeroOrdenadoPlan(ldtResultados);
            }
            else
            {
                VaciarSaldoSiCeroOrdenadoCuenta(ldtResultados);
            }
            return ldtResultados;
        }
        
        /// <summary>
        /// Walks the rows once, remembering the last level-2 title row and its code (the text
        /// before the first "-", e.g. "5700 - Caja" gives "5700"), and when a bold row whose
        /// definicion contains "TOTAL 5700" appears, copies its debit, credit and balance (local
        /// and currency) onto that title row. A row with codtitulo1 set clears the pending title,
        /// and after one copy the title is released so later totals cannot overwrite it.
        /// </summary>
        private void MostrarSaldosEnPrimeraColumnaMultiejercicio(ref DataTable ldtResultados)
        {
            string otitulo1 = string.Empty;
            int lnposicion = 0;
            // -1 means no title row is waiting for its total.
            int lncontador = -1;
            foreach (DataRow drRow in ldtResultados.Rows)
            {

                if (string.IsNullOrEmpty(drRow["codtitulo1"].ToString().Trim()))
                {
                    if (string.IsNullOrEmpty(drRow["codtitulo2"].ToString().Trim()))
                    {
                        // Only rows with text in definicion and a non-null bold value count as
                        // total rows.
                        if (!string.IsNullOrWhiteSpace(drRow.Field<string>("definicion")) && drRow.Field<object>("bold") != null)
                        {

                            if (drRow.Field<string>("definicion").IndexOf("TOTAL " + otitulo1) > -1)
                            {
                                if (lncontador > -1)
                                {
                                    ldtResultados.Rows[lncontador]["debe"] = drRow["debe"];
                                    ldtResultados.Rows[lncontador]["haber"] = drRow["haber"];
                                    ldtResultados.Rows[lncontador]["saldo"] = drRow["saldo"];

                                    ldtResultados.Rows[lncontador]["divisa_debe"] = drRow["divisa_debe"];
                                    ldtResultados.Rows[lncontador]["divisa_haber"] = drRow["divisa_haber"];
                                    ldtResultados.Rows[lncontador]["divisa_saldo"] = drRow["divisa_saldo"];
                                }
                                lncontador = -1;
                            }

                        

                        }
                    
                    }
                    else
                    {
                        lnposicion = Convert.ToString(drRow["codtitulo2"]).IndexOf("-");
                        if (lnposicion > -1)
                        {
                            otitulo1 = Convert.ToString(drRow["codtitulo2"]).Substring(0, lnposicion).Trim();
                            // Row index is stored so the title row can be written when its total
                            // row is reached later in the loop.
                            lncontador = ldtResultados.Rows.IndexOf(drRow);
                        }
                        else
                        {
                            // A title without "-" clears the code but leaves any pending row index
                            // as it was.
                            otitulo1 = string.Empty;
                        }
                    }

                }
                else
                {
                    otitulo1 = string.Empty;
                    lncontador = -1;
                }
            }

         

        }
        
        /// <summary>
        /// Copies amounts from the nth bold TOTAL row to the nth title row, matching purely by
        /// position. There must be at least as many total rows as title rows, in the same order, or
        /// indexing the totals table fails.
        /// </summary>
        private void MostrarSaldosEnPrimeraColumna(ref DataTable ldtResultados)
        {
            var campoFiltro = "codtitulo";
            if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1 )
            {
                // When called from _DataTable this branch does not run, because the multi-year
                // case goes to the other helper, so the field is codtitulo.
                campoFiltro = "codtitulo2";
            }

          


            // Title rows are taken into a list before any amounts are written, so the writes
            // cannot change which rows are selected.
            List<System.Data.DataRow> ldtResultadosOrigen = ldtResultados.AsEnumerable().Cast<DataRow>().Where(r =>  !string.IsNullOrWhiteSpace(r.Field<string>(campoFiltro))).ToList();
            // Total rows are bold rows whose definicion contains "TOTAL" and whose title field is
            // blank, so a title row is never taken as a total.
            DataTable moncon_ldtResultados = ldtResultados.AsEnumerable().Where(r => ((!string.IsNullOrWhiteSpace(r.Field<string>("definicion")) && r.Field<object>("bold") != null) && string.IsNullOrWhiteSpace(r.Field<string>(campoFiltro))) && r.Field<string>("definicion").IndexOf("TOTAL") > -1).__CopyToDataTable();
            int lnContador = 0;
            foreach (DataRow drRow in ldtResultadosOrigen)
            {
                drRow["debe"] = moncon_ldtResultados.Rows[lnContador]["debe"];
                drRow["haber"] = moncon_ldtResultados.Rows[lnContador]["haber"];
                drRow["saldo"] = moncon_ldtResultados.Rows[lnContador]["saldo"];
                drRow["divisa_debe"] = moncon_ldtResultados.Rows[lnContador]["divisa_debe"];
                drRow["divisa_haber"] = moncon_ldtResultados.Rows[lnContador]["divisa_haber"];
                drRow["divisa_saldo"] = moncon_ldtResultados.Rows[lnContador]["divisa_saldo"];
                // Advances in step with the title rows, so the first title gets the first total,
                // the second the second, and so on.
                lnContador = lnContador + 1;
            }
        }


    }
}
