using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Esta función devuelve las facturas, pagarés que estén en remesas y que tengan como estado de pendiente.
        /// </summary>
        /// <param name="cCliente"></param>
        /// <param name="cDivisa"></param>
        /// <param name="cFormatoDatos"></param>
        /// <param name="cClienteIni"></param>
        /// <param name="cClienteFinal"></param>
        /// <param name="lActivadoMultiDivisa"></param>
        /// <returns></returns>
        public DataTable _FacturasPendientesCobrosRemesas(string cCliente,
                                                            string cDivisa,
                                                            string cFormatoDatos,
                                                            string cClienteIni,
                                                            string cClienteFinal,
                                                            bool lActivadoMultiDivisa)
        {
            //'-- Cargar fecha de sistema antes que nada (si hay ejercicio cerrado, se carga el ultimo del ejercicio cerrado)
            ActualizarFechaSistema();

            //'-- Crear filtro para cliente
            cCliente = CrearFiltroCliente("a", cCliente, cClienteIni, cClienteFinal);

            //-- Por defecto, cálculo por riesgo de cliente
            if ((cFormatoDatos == null) || string.IsNullOrEmpty(cFormatoDatos))
            {
                // An empty or null format falls back to "A", which totals the rows per customer
                // and currency.
                cFormatoDatos = "A";
            }

            //-- Crear filtro para divisa
            cDivisa = CrearFiltroDivisa("a", cDivisa, lActivadoMultiDivisa);

            Boolean lseguir;

            //' Primero se determina si las facturas se van a calcular utilizando
            //' las forma de pago o el riesgo por cliente

            //Consigue los días de riesgo de cliente si estos tienen en la tabla un valor asociado y en el caso que la consulta no traiga registros, recuperar los días de riesgo de la empresa.

            string cDiasRiesgoCliente = _iDiasRiesgo.ToString("000000000");

            string sqlIif = $", {cDiasRiesgoCliente} as dias_riesgo ";

            string InnerForPay = "";

            // When risk days come from payment terms, rows with no payment method get 0 days. A
            // method with no matching FPag row falls back to 0 through NVL.
            if (_lFPagDias == true)
            {
                var sExpresionIif = DB.SQLIif("a.F_Pago=''", "0", DB.SQLNvl("b.dias_riesgo", "0"));
                 // The Iif expression is run through string.Format, so any {0} placeholder inside
                 // it receives the nine-digit customer risk-day value.
                 sqlIif = "," + string.Format(sExpresionIif, cDiasRiesgoCliente) + " as dias_riesgo";

                InnerForPay = " LEFT JOIN " + DB.SQLDatabase("Gestion", "FPag") + " b ON a.F_Pago = b.Codigo ";
            }

            string consulta = "Select a.Cliente, a.Divisa, a.Empresa, a.Factura, a.Factura as Numero, a.vencim, a.vencim2, a.cobro, a.asiento, a.f_pago, " +
                             DB.SQLIif("a.Periodo<=2001 AND a.Divisa='034'", "a.Importe/166.386", "a.Importe") +
                             " as Importe, " +
                             " a.ImporteDiv as ImporteDiv, a.Orden, a.Emision, a.Impagado, a.Pendiente, a.emision as fecha, a.Periodo, " +
                             " a.Remesa, a.Pagare, a.fechades, a.Banco, c.nombre as nombanc, pc.f_ingreso as f_ingreso, " +
                             " pc.asiento as asipagare, pc.asiefecob, pc.asiefedesc " + sqlIif +
                             " FROM ((" + DB.SQLDatabase("Comunes", "Previ_cl") +
                             " a LEFT JOIN " + DB.SQLDatabase("Gestion", "Cuentas") +
                             " c ON a.banco=c.codigo) LEFT JOIN " +
                             DB.SQLDatabase("Gestion", "Pagare_c") +
                             " pc ON a.Empresa=pc.Empresa And a.Cliente=pc.Cliente And a.pagare=pc.Pagare) " +
                             InnerForPay +
                             " WHERE " + _Empresa._Consolida("a.Empresa", false, false, "") +
                             " AND a.Impagado=0  AND (a.Remesa!='' OR a.Pagare!='') " + cCliente + cDivisa;


            DataTable cursor;
            cursor = new DataTable();
            var lseguir2 = DB.SQLExec(consulta, ref cursor);

            // Must run before the decision loop, because it fills f_ingreso and the entry flags
            // from the previous fiscal year, and the note branches below read f_ingreso and
            // Asiento.
            Actualizar_f_ingreso_pagares(ref cursor);
            //'-- Crear cursor de previsión de cobros en función del formato de datos en el que se va a devolver
            var curPrevisiones = (cFormatoDatos == "A") ? _Crear_DT_Limite_Credito() : cursor.Clone();


            // If the query fails, the result is an empty table with the chosen schema, or no rows
            // after grouping.
            if (lseguir2)
            {
                // Added only after the clone above, so the "A" grouping works without this column.
                cursor.Columns.Add("tipo");
                if (cFormatoDatos != "A")
                    curPrevisiones.Columns.Add("tipo");
                foreach (DataRow odr in cursor.Rows)
                {
                    lseguir = false;
                    //Si la fecha de vencimiento está informada, se utiliza como controlador de riesgo
                    //porque en muchas ocasiones en EW se manipula la fecha de vencimiento 2 y no la fecha de vencimiento 
                    //en función de los pagos a realizar, y por otro lado el primer vencimiento es el que utilizan EW
                    //para sus procesos de inspección de cálculo de riesgos y demás procedimientos de control.
                    if (!odr.IsNull("Vencim2") && !String.IsNullOrEmpty(odr["Vencim2"].ToString()))
                    {
                        // From here on Vencim holds the second due date whenever one is informed,
                        // so the discounted-remittance check and the grouping both work on the
                        // effective due date.
                        odr["Vencim"] = odr["Vencim2"];
                    }

                    _HomegenizarFechaLimite(odr);
                    //Aqui esta el arbol de tomas de decisión para determinar en que casos hay que añadir o no
                    //la línea al riesgo
                    if (Convert.ToInt32(odr["Remesa"]) != 0)
                    {
                        //'**  Remesas que no tengan fecha de descuento y tengan cobro. Se añaden si la fecha sistema es menor que la fecha de cobro **/
                        if (odr.IsNull("fechades") && (!odr.IsNull("cobro")) && (!String.IsNullOrEmpty(odr["cobro"].ToString())))
                        {
                            if (_dFechaSistema < Convert.ToDateTime(odr["cobro"]))
                                lseguir = true;
                        }
                        //'**  Remesas descontadas con fecha de cobro. Solo se añaden si la fecha sistema es menor que el vencimiento, 
                        //' pues es donde se imputa la entrada de las facturas al banco.
                        else if (!odr.IsNull("fechades") && (!odr.IsNull("cobro")) && (!String.IsNullOrEmpty(odr["cobro"].ToString())))
                        {
                            if (_dFechaSistema < Convert.ToDateTime(odr["Vencim"]))
                                lseguir = true;
                        }

                        //'*** NUEVO 19/10/19: remesas en las que no hay cobro pero están descontadas se considera que son riesgo
                        else if ((!odr.IsNull("fechades") && odr.IsNull("cobro")) || (string.IsNullOrEmpty(odr["cobro"].ToString())))
                            lseguir = true;
                    }
                    //'**  Pagarés en cartera sin f_ingreso ni imputar. Se pueden sumar al riesgo
                    else if (!String.IsNullOrEmpty(odr["Pagare"].ToString()))
                    {
                        //'***  Pagaré en cartera con Fecha descuento. Si la fecha de cobro y  la fecha de descuento son iguales
                        //' y no tiene fecha de ingreso, o bien la fecha cobro es mayor que la fecha del sistema 
                        //' riesgo, sino no está el efecto en cartera en el banco.
                        if (!odr.IsNull("fechades") && (Convert.ToDateTime(odr["fechades"]) != DateTime.MinValue) && (!odr.IsNull("cobro")) && (!String.IsNullOrEmpty(odr["cobro"].ToString())))
                        {
                            // Operator precedence: the && pair is grouped first, so a collection
                            // date after the system date adds the note by itself, even when the
                            // discount and collection dates differ or a deposit date exists.
                            if (Convert.ToDateTime(odr["fechades"]) == Convert.ToDateTime(odr["cobro"]) && (odr.IsNull("f_ingreso") ||
                                (Convert.ToDateTime(odr["f_ingreso"]) == DateTime.MinValue)) || (_dFechaSistema < Convert.ToDateTime(odr["cobro"])))
                            {
                                lseguir = true;
                            }
                        }
                        else if (((odr.IsNull("fechades") || (Convert.ToDateTime(odr["fechades"]) == DateTime.MinValue))) && (((odr.IsNull("cobro") || String.IsNullOrEmpty(odr["cobro"].ToString())))))
                        {
                            lseguir = true;
                        }
                        else if ((!odr.IsNull("cobro")) && (!String.IsNullOrEmpty(odr["cobro"].ToString())) && Convert.ToBoolean(odr["Asiento"]) == false)
                        {
                            lseguir = true;
                        }
                        else if ((!odr.IsNull("cobro")) && (!String.IsNullOrEmpty(odr["cobro"].ToString())) && Convert.ToBoolean(odr["Asiento"]) == true && (_dFechaSistema < Convert.ToDateTime(odr["cobro"])))
                        {
                            lseguir = true;
                        }
                    }

                    if (lseguir == true)
                    {
                        // Type 5 marks these rows as remittance or promissory-note forecasts in
                        // the result.
                        odr["tipo"] = 5;
                        curPrevisiones.ImportRow(odr);
                    }
                }
            }
            if (cFormatoDatos == "A")
            {
                // Rows are grouped per customer and currency. The date is the latest one in each
                // group and both amounts are summed, so a customer with several currencies gets
                // one row per currency. Field<DateTime> and Field<decimal> throw on a null fecha
                // or Importe.
                var resultado = from r in curPrevisiones.AsEnumerable()
                                let lorow = r
                                let lrCliente = r.Field<string>("cliente")
                                group lorow by new { lrCliente, lrDivisa = r.Field<string>("divisa") } into g
                                select new
                                {
                                    cliente = g.Key.lrCliente,
                                    divisa = g.Key.lrDivisa,
                                    fecha = g.Max(rFecha => rFecha.Field<DateTime>("fecha")),
                                    Importe = g.Sum(rImp => rImp.Field<decimal>("Importe")),
                                    ImporteDiv = g.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                };

                DataTable cursor2 = new DataTable();
                cursor2 = curPrevisiones.Clone();

                foreach (var row in resultado)
                {
                    DataRow dr;
                    dr = cursor2.NewRow();

                    dr["cliente"] = row.cliente;
                    dr["divisa"] = row.divisa;
                    dr["fecha"] = row.fecha;
                    dr["Importe"] = row.Importe;
                    // Total and TotalDiv repeat the summed amounts. Only the grouped columns are
                    // filled, and every other column of the cloned schema stays null.
                    dr["Total"] = dr["Importe"];
                    dr["ImporteDiv"] = row.ImporteDiv;
                    dr["TotalDiv"] = dr["ImporteDiv"];
                    cursor2.Rows.Add(dr);
                }


                // The detail table is disposed and replaced, so the caller only receives the
                // grouped rows.
                FUNCTIONS._DisposeDatatable(curPrevisiones);
                curPrevisiones = cursor2;

            }

            //'-- Liberar cursor de cálculo
            FUNCTIONS._DisposeDatatable(cursor);
            return curPrevisiones;
        }

        private void Actualizar_f_ingreso_pagares(ref DataTable dtPdteRemesasPagare)
        {
            var llactivo1 = false;

            DataTable cur_ejercici = new DataTable();
            //Esta consulta recuerpera los ejercicios de la tabla ejercici que tengan en el nombre el valor del wc_any -1
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("comunes", "ejercici") + " where left(conexion,4)=" +
                DB.SQLString(Convert.ToInt32(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) - 1), ref cur_ejercici);
            if (cur_ejercici.Rows.Count > 0)
            {
                //Hay un ejercicio
                llactivo1 = true;
            }
            else
            {
                //no hay un ejercicio
                llactivo1 = false;
            }

            DataRow[] drAgrupacionesPdte = dtPdteRemesasPagare.Select("pagare <> '' and f_ingreso is null");

            //Si hay pagarés pendientes de cobro y se ha cambiado de ejercicio antes de marcar como ingresados
            //Se compruban qué pagarés figuran ya como ingresados en el ejercicio anterior para no tenerlos en
            //cuenta como efecto en cartera si ya están ingresados
            if (drAgrupacionesPdte.Length >= 1 && llactivo1)
            {
                cur_ejercici = new DataTable();
                //Esta consulta recupera todos los registros de la tabla pagare_c de la empresa en la que estén.
                DB.SQLExec("SELECT p.empresa, p.pagare, p.f_ingreso, p.asiento, p.asiefecob, p.asiefedesc " +
                           " FROM " +
                           DB.SQLDatabase("GESTION-1", "pagare_c") + " p " +
                           " WHERE " +
                           _Empresa._Consolida("p.empresa", false, false, ""), ref cur_ejercici);
                if (cur_ejercici != null && cur_ejercici.Rows.Count > 0)
                {
                    foreach (DataRow row1 in drAgrupacionesPdte)
                    {
                        // Matching is by note number alone across the consolidated companies of
                        // the previous year. The first match with a deposit date wins, and its
                        // entry columns overwrite the current row.
                        DataRow[] drAgrupacionesClientesDivisas = cur_ejercici.Select("pagare = '" + Convert.ToString(row1["pagare"]).Trim() + "' and f_ingreso is not null");
                        if (drAgrupacionesClientesDivisas.Length >= 1)
                        {
                            row1["f_ingreso"] = drAgrupacionesClientesDivisas[0]["f_ingreso"];
                            row1["asipagare"] = drAgrupacionesClientesDivisas[0]["asiento"];
                            row1["asiefecob"] = drAgrupacionesClientesDivisas[0]["asiefecob"];
                            row1["asiefedesc"] = drAgrupacionesClientesDivisas[0]["asiefedesc"];
                        }
                    }
                }

                //Los pagarés sin fecha de ingreso de periodos de hace dos años o más toman la fecha del cobro como fecha de ingreso
                drAgrupacionesPdte = dtPdteRemesasPagare.Select("pagare <> '' and (f_ingreso is null) AND periodo <= " + (Convert.ToInt32(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) - 2).ToString());
                if (drAgrupacionesPdte.Length >= 1)
                {
                    foreach (DataRow u1 in drAgrupacionesPdte)
                    {
                        u1["f_ingreso"] = u1["cobro"];
                        u1["asiento"] = true;
                    }
                }
            }

            //Liberar cursor de cálculo
            FUNCTIONS._DisposeDatatable(cur_ejercici);
        }

        /// <summary>
        /// Esta función marca en la columna enRiesgo las previsiones que están en riesgo entre las fechas indicadas.
        /// </summary>
        /// <param name="curPrevisiones"></param>
        /// <param name="dFechaIni"></param>
        /// <param name="dFechaFin"></param>
        /// <param name="cClienteIni"></param>
        /// <param name="cClienteFinal"></param>
        /// <param name="tlRiesgoBancario"></param>
        protected void _PrevisionesEnRiesgo(ref DataTable curPrevisiones, DateTime dFechaIni, DateTime dFechaFin, string cClienteIni, string cClienteFinal, bool tlRiesgoBancario)
        {
            if (curPrevisiones != null)
            {
                //Crear y utilizar todo el rato solo la columna enRiesgo
                if (!curPrevisiones.Columns.Contains("enRiesgo"))
                {
                    // The column is only added when it is missing, so calling this again on the
                    // same table overwrites the flags instead of failing on a duplicate column.
                    curPrevisiones.Columns.Add(new DataColumn("enRiesgo", Type.GetType("System.Boolean")));
                }

                string filter;
                DataTable pCur_FacturasDescuento = _FacturasNegociacionCobros("", "", "D", cClienteIni, cClienteFinal, false);


                //Por cada una de las líneas del cursor devuelto de la función que previsiones a comprobar por el riesgo, se evaluará la linea.
                bool lrRiesgoDescuento;
                foreach (DataRow row in curPrevisiones.Rows)
                {
                    lrRiesgoDescuento = false;

                    //Formatear el año
                    filter = string.Format("Periodo = '{0}' AND Empresa = '{1}' AND Cliente  = '{2}' AND Factura = '{3}' AND Orden = '{4}'",
                        row["Periodo"].ToString().Substring(0, 4),
                        row["Empresa"],
                        row["Cliente"],
                        row["Factura"],
                        row["Orden"]);

                    //Si la nueva tabla tiene registros para ese filtro
                    if (pCur_FacturasDescuento.Select(filter).Count() > 0)
                    {
                        lrRiesgoDescuento = _EvaluarRiesgoFecha(row, dFechaIni, dFechaFin);
                    }
                    else if (tlRiesgoBancario || _EvaluarRiesgoFechaServidor(row))
                    {
                        lrRiesgoDescuento = _EvaluarRiesgoFecha(row, dFechaIni, dFechaFin);
                    }
                    // Every row gets an explicit true or false, so no row is left with a null
                    // flag.
                    row["enRiesgo"] = lrRiesgoDescuento;
                }
                FUNCTIONS._DisposeDatatable(pCur_FacturasDescuento);
            }
        }
    }

}
