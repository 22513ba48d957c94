/*
 * Records and manages advance payments taken against a sales budget, and follows them once the
 * budget has been passed on to a sales order or a delivery note. _InsertEntrega copies a budget
 * payment into the destination document's payment table. _EntregasTraspasadas and
 * Recuperar_Entregas_Documento_Traspasadas collect payments already carried over to those tables,
 * grouped per payment entry and summed across the current and previous period. _DeleteEntregas
 * refuses to remove a budget payment once either destination table holds its entry. The table
 * names and texts set in ConstructorPrivado are read through fields declared in EntregaBase.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
namespace brinoria.docsven
{
    /// <summary>
    ///  24/11/2022 ERM5897 - 3045:Permitir cobro anticipado de presupuesto
    /// </summary>
    public class EntregaPresupuesto : EntregaBase
    {
        public EntregaPresupuesto()
        {
            // Called after the base parameterless constructor has run, so these table settings are
            // in place for any later call.
            ConstructorPrivado();
        }

        public EntregaPresupuesto(DataRow tdrEntregas) : base(tdrEntregas)
        {
            // The base constructor runs first with the row, and the budget-specific settings are
            // applied afterwards.
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            _nTipo = 10;
            _Titulo = "Ver entregas de presupuestos de venta";
            _Tabla = "ENTRE_PR";
            _CampoNumero = "numero";
            _Texto_Asiento = "Entrega a cuenta PRES. VENTA ";
            _Tabla_Cabecera = "C_PEDIVE";
        }

        #region Sobreescritura de métodos

        protected override object _TraspasoParametros(Dictionary<string, object> tdicParametros)
        {
            object loTraspasoParametros;
            // The "Albaran" key is checked first, so if both keys are present the delivery-note
            // object wins over the order. A value under either key that is not of the cast type
            // throws InvalidCastException.
            tdicParametros.TryGetValue("Albaran", out loTraspasoParametros);
            if (loTraspasoParametros != null)
            {
                return (brinoria.docventatpv.obveVanTPV)loTraspasoParametros;
            }

            tdicParametros.TryGetValue("Pedido", out loTraspasoParametros);
            if (loTraspasoParametros != null)
            {
                return (obveVanPED)loTraspasoParametros;
            }
            // Neither key was present, or both values were null.
            return null;
        }

        protected override bool _InsertEntrega(EntregaBase toEntregaDocumento, dynamic toDocVentaDestino, decimal tnImporte, decimal tnImporteDiv, int tnMaxLinea)
        {
            string lcDB;
            string lcSeguimientoCampoNumero;
             
            // Order destinations use ENTRE_PV keyed by NUMERO; every other document type goes to
            // ENTREGAS keyed by ALBARAN.
            if (toDocVentaDestino._TipoDocumento == eTipoDocumento.PedidoVenta)
            {
                lcDB = "ENTRE_PV";
                lcSeguimientoCampoNumero = "NUMERO";
            }
            else
            {
                lcDB = "ENTREGAS";
                lcSeguimientoCampoNumero = "ALBARAN";
            }

            // The row takes company, number and letter from the destination document, and takes
            // currency, rate, entry, account and date from the budget payment. PR_LETRA and PR_NUM
            // keep the link back to the budget so later lookups can find it. The result is the
            // success flag of the insert.
            return DB.SQLExec( "INSERT INTO " + DB.SQLDatabase("GESTION", lcDB) + " (USUARIO,EMPRESA, " + lcSeguimientoCampoNumero + ", LINEA, IMPORTE, IMPORTEDIV, DIVISA, CAMBIO, ASI, CUENTA, FECHA, LETRA, PR_LETRA, PR_NUM, CONCEPTO) VALUES (" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), 0, ' ') + "," + DB.SQLString(toDocVentaDestino._Empresa) + "," + DB.SQLString(toDocVentaDestino._Numero) + "," +
             DB.SQLString(tnMaxLinea) + "," + DB.SQLString(tnImporte) + "," + DB.SQLString(tnImporteDiv) + "," + DB.SQLString(toEntregaDocumento._Divisa) + "," + DB.SQLString(toEntregaDocumento._Cambio) + "," + DB.SQLString(toEntregaDocumento._Asi) + "," +
             DB.SQLString(toEntregaDocumento._Cuenta) + "," + DB.SQLString(toEntregaDocumento._Fecha) + "," + DB.SQLString(toDocVentaDestino._Letra) + "," + DB.SQLString(toEntregaDocumento._Letra) + "," + DB.SQLString(toEntregaDocumento._Numero) + "," + DB.SQLString(toEntregaDocumento._Concepto) + ")");
        }

        protected override bool _EntregasTraspasadas(out DataTable tdtEntregas)
        {
            // Delivery-note payments are read first, and order payments are only looked at when
            // that read succeeds.
            bool lbReturn = Recuperar_Entregas_Documento_Traspasadas(out tdtEntregas, "ENTREGAS");
            if (lbReturn)
            {
                DataTable ldtEntregasAuxiliar = new DataTable();
                // The success flag of this second read is ignored. Its rows are appended to the
                // first table, so the caller gets both kinds of transfer in one result.
                Recuperar_Entregas_Documento_Traspasadas(out ldtEntregasAuxiliar, "ENTRE_PV");

                if (ldtEntregasAuxiliar != null && ldtEntregasAuxiliar.Rows.Count > 0)
                {
                    foreach (DataRow lrwRow in ldtEntregasAuxiliar.Rows)
                    {
                        tdtEntregas.ImportRow(lrwRow);
                    }
                }
            }
            return lbReturn;
        }

        protected override bool _DeleteEntregas()
        {
            DataTable ldtEntregas = new DataTable();

            // A match in ENTRE_PV on this company and entry means the payment was already passed
            // to an order, so deletion stops with a message and false.
            DB.SQLExec("SELECT ASI FROM " + DB.SQLDatabase("GESTION", "ENTRE_PV") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND asi = " + DB.SQLString(_cAsi) + " ", ref ldtEntregas);
            if (ldtEntregas != null && ldtEntregas.Rows.Count > 0)
            {
                _MessageBox(_Documento, "La entrega ha sido traspasada y no se borrará.");
                FUNCTIONS._DisposeDatatable(ref ldtEntregas);
                return false;
            }
            // The same check against ENTREGAS covers payments already passed to a delivery note.
            DB.SQLExec("SELECT ASI FROM " + DB.SQLDatabase("GESTION", "ENTREGAS") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND asi = " + DB.SQLString(_cAsi) + " ", ref ldtEntregas);
            if (ldtEntregas != null && ldtEntregas.Rows.Count > 0)
            {
                _MessageBox(_Documento, "La entrega ha sido traspasada y no se borrará.");
                FUNCTIONS._DisposeDatatable(ref ldtEntregas);
                return false;
            }

            // Only the one budget payment line identified by company, number, letter and line is
            // removed.
            bool lbDelete = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_PR") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND numero = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND linea = " + DB.SQLString(_Linea) + " ", ref ldtEntregas);
            FUNCTIONS._DisposeDatatable(ref ldtEntregas);

            return lbDelete;
        }
        #endregion

        #region Privados
        //SI1486 - 20240108 - Cobros y Entregas a cuenta - Copio el procedimient _EntregasTraspasadas de EntregaVenta
        /// <summary>
        ///_EntregasTraspasadas
        /// </summary>
        /// <param name="tdtEntregas"></param>
        /// <param name="tcTablaEntregas"></param>
        /// <returns></returns>
        /// <history>
        /// SI1486 - 20240108 - Cobros y Entregas a cuenta - Mediante del tipo de traspaso que fuera, puede ser ENTREGAS o PEDIVE, Obtener las entregas relacionadas con el mismo
        /// SI1896 - 20240320 - Se ha modificado la cadena donde se obtienen las entregas para que devuelve el importe en la divisa correctamente 
        /// </history>
        private bool Recuperar_Entregas_Documento_Traspasadas(out DataTable tdtEntregas, string tcTablaEntregas)
        {
            string lcCadena2 = string.Empty;
            string lcCadena4 = "";
            string lcTablaDocVenta, lcCampoVentaNumero;
            // The grouping gives one row per company, budget number, letter, line and entry, with
            // amounts summed and rate and currency taken by MAX.
            string lcCadenaGRUPBY = " GROUP BY E.EMPRESA , E.PR_NUM, E.PR_LETRA, E.LINEA, E.ASI ";

            bool lbReturn = false;
            DataTable ldtEntregas = new DataTable();
            DataTable ldtEntregasAuxiliar = new DataTable();

            // Determinar si la tabla sobre la que se tienen que buscar las entregas es ENTREGAS para tipo de traspaso PRESUPUESTOS A VENTAS o ENTRE_PV para PRESUPUESTOS A PEDIDOS 
            if (tcTablaEntregas == "ENTREGAS")
            {
                lcTablaDocVenta = "C_ALBVEN";
                lcCampoVentaNumero = "albaran";
            }
            else
            {
                lcTablaDocVenta = "C_PEDIVE";
                lcCampoVentaNumero = "numero";
            }

            // The header join limits results to destination documents whose customer is the budget
            // header's customer.
            string lcCadena = "SELECT e.empresa, SUM(" + DB.SQLNvl("E.IMPORTE", 0) + ") as importe, "
                + " SUM(" + DB.SQLNvl("E.IMPORTEDIV", 0) + ") as importediv, e.pr_num, e.pr_letra, "
                + " e.linea, e.asi, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa "
                + " FROM [multiples_ejercicios].dbo." + tcTablaEntregas + " e "
                + " INNER JOIN [multiples_ejercicios].dbo." + lcTablaDocVenta + " c "
                + " ON e.empresa=c.empresa AND e.[" + lcCampoVentaNumero + "]=c.numero AND e.letra=c.letra" 
                + " WHERE E.EMPRESA   = " + DB.SQLString(_cEmpresa)
                + "  AND  E.PR_NUM   = " + DB.SQLString(_Numero)
                + "  AND  E.PR_LETRA = " + DB.SQLString(_Letra) + " "
                + "  AND  C.CLIENTE   = " + DB.SQLString(_Documento._Cabecera._Cliente) + " ";

            // This string is built while lcCadena4 is still empty, so the current-period query has
            // no TRASPASADO condition.
            lcCadena2 = lcCadena + lcCadena4 + lcCadenaGRUPBY;

            // From here on the condition requires untransferred headers, and it only reaches the
            // previous-period query built below.
            lcCadena4 = " AND C.TRASPASADO = " + DB.SQLFalse();

            //Procesar el primer ejercicio 
            PeriodoItem loPeriodo;
            loPeriodo = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            // The current period is resolved from the wc_any global variable, and the query runs
            // against that exercise.
            lbReturn = DB.SQLExecEjer(lcCadena2, ref ldtEntregas, loPeriodo.Ejercicio);

            //Sumar los importes del ejercicio anterior, en caso de existir. 
            if (lbReturn && _Documento._Cabecera._Fecha.Year < ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today)).Year)
            {
                lcCadena2 = lcCadena + lcCadena4 + lcCadenaGRUPBY;
                // An empty or blank previous-period name skips the merge, leaving lbReturn as the
                // current-period result.
                if (!string.IsNullOrWhiteSpace(loPeriodo.Anterior))
                {
                    lbReturn = DB.SQLExecEjer(lcCadena2, ref ldtEntregasAuxiliar, loPeriodo.Anterior);
                    if (lbReturn && ldtEntregasAuxiliar.Rows.Count > 0)
                    {
                        foreach (DataRow lwrRow in ldtEntregasAuxiliar.Rows)
                        {
                            // Rows are matched on the entry field alone. For example, 100 in the
                            // current period and 50 in the previous one for the same entry become
                            // 150.
                            DataRow[] ldrFiltrados = ldtEntregas.Select("ASI = " + DB.SQLString(lwrRow.Field<string>("ASI")));
                            if (ldrFiltrados != null && ldrFiltrados.Count() > 0)
                            {
                                ldrFiltrados[0]["IMPORTE"] = lwrRow.Field<decimal>("IMPORTE") + (decimal)ldrFiltrados[0]["IMPORTE"];
                                ldrFiltrados[0]["IMPORTEDIV"] = lwrRow.Field<decimal>("IMPORTEDIV") + (decimal)ldrFiltrados[0]["IMPORTEDIV"];
                            }
                            else
                            {
                                // An entry found only in the previous period is added as a new
                                // row, which needs both result sets to have the same column order.
                                ldtEntregas.Rows.Add(lwrRow.ItemArray);
                            }
                        }
                    }
                }
            }

            // A per-exercise column is removed if present, so the returned table has the same
            // shape however many periods were read.
            if (ldtEntregas.Columns.Contains("EJERCICIO"))
            {
                ldtEntregas.Columns.Remove("EJERCICIO");
            }

            tdtEntregas = ldtEntregas;
            return lbReturn;
        }

        /// <summary>
        /// _TotalEntregas
        /// </summary>
        /// <param name="tdtTotalEntregas"></param>
        /// <returns></returns>
        /// <history>
        /// SI1486 - 20240112 - Cobros y Entregas a cuenta - Sobrescribo el procedimiento _TotalEntregas que está definido en el procedimiento EntregaBase.CS
        /// </history>
        protected virtual decimal _TotalEntregas(ref DataTable tdtTotalEntregas)
        {
            decimal lnTotalEntregas = 0;

            // Every payment line of this budget is loaded into the caller's table, so the caller
            // also receives the detail rows.
            if (DB.SQLExec("Select *  From " + DB.SQLDatabase("GESTION", "ENTRE_PR") + " Where empresa = " + DB.SQLString(_cEmpresa) + " And numero = " + DB.SQLString(_Numero) + " And letra = " + DB.SQLString(_Letra), ref tdtTotalEntregas) && tdtTotalEntregas.Rows.Count > 0)
            {
                // The sum uses importediv, the amount in the payment's currency, not importe. It
                // stays 0 when the query fails or returns no rows.
                lnTotalEntregas = Convert.ToDecimal(tdtTotalEntregas.Compute("Sum(importediv)", ""));
            }
            return lnTotalEntregas;
        }
        #endregion
    }

}
