/*
 * Works out an article's last purchase cost and the extra expenses spread onto it, either for the
 * whole article or for a warehouse, size and color. CosteUltimo and CosteUltimoRecalculo both
 * start from GetDatosCalculoCosteUltimo. That method returns purchase rows newest first, either by
 * filtering a table the caller preloaded or by asking the data-access layer. Both methods may fall
 * back to GetUltimoCoste, which reads stored last costs in the same two ways. GastosAdicionales is
 * reached only from CosteUltimo and queries the expense-distribution tables for the invoice and
 * delivery note of the newest purchase. CosteUltimoTallaColor instead averages prices over sizes
 * and colors, weighted by current stock.
 */
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.listados.Clases;
using velnetor;
using System;
using System.Data;
using System.Linq;

namespace brinoria.articulo
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments, global settings and what the
    /// database and injected data-access objects return.
    /// </summary>
    public class ArticuloCalculos : IArticuloCalculos
    {
        #region Constructors
        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        public ArticuloCalculos()
        {

        }
        #endregion

        /// <summary>
        /// Returns the purchase rows used for the last cost, newest date first and, within a date,
        /// newest creation time first, so callers can treat row 0 as the latest purchase. When
        /// dtDatos has rows it is filtered in memory. When it is null or empty, the data-access
        /// layer is queried with the same DTO instead.
        /// </summary>
        private DataTable GetDatosCalculoCosteUltimo(DatosCalculoCosteUltimoDto datosDto, DataTable dtDatos)
        {

            var dtResultado = new DataTable();
            if (dtDatos != null && dtDatos.Rows.Count > 0)
            {
                // Trailing whitespace is trimmed before comparing with the almacen column. The
                // empty check in the second branch still uses the untrimmed value.
                string almacen = datosDto._Almacen.TrimEnd(Array.Empty<char>());
                // Size and color narrow the match only when the article uses sizes and colors and
                // both values are filled; otherwise they are ignored.
                if (datosDto._Con_TallasyColores && !string.IsNullOrWhiteSpace(datosDto._Talla) && !string.IsNullOrWhiteSpace(datosDto._Color))
                {
                    dtResultado = dtDatos.AsEnumerable()
                        .Where(dr => dr.Field<string>("articulo") == datosDto._Articulo
                            && dr.Field<string>("almacen") == almacen
                            && dr.Field<string>("talla") == datosDto._Talla
                            && dr.Field<string>("color") == datosDto._Color)
                        .OrderByDescending(item => item.Field<DateTime>("fecha"))
                        .ThenByDescending(item => item.Field<DateTime>("created"))
                        .__CopyToDataTable();
                }
                else if (string.IsNullOrEmpty(datosDto._Almacen))
                {
                    // With no warehouse, rows from every warehouse count. Rows on the same date
                    // are ordered by warehouse code before creation time, so ties are broken
                    // alphabetically by warehouse first.
                    dtResultado = dtDatos.AsEnumerable()
                        .Where(dr => dr.Field<string>("articulo") == datosDto._Articulo)
                        .OrderByDescending(item => item.Field<DateTime>("fecha"))
                        .ThenBy(item => item.Field<string>("almacen"))
                        .ThenByDescending(item => item.Field<DateTime>("created"))
                        .__CopyToDataTable();
                }
                else
                {
                    dtResultado = dtDatos.AsEnumerable()
                        .Where(dr => dr.Field<string>("articulo") == datosDto._Articulo
                            && dr.Field<string>("almacen") == almacen)
                        .OrderByDescending(item => item.Field<DateTime>("fecha"))
                        .ThenByDescending(item => item.Field<DateTime>("created"))
                        .__CopyToDataTable();
                }
            }
            else
            {
                // The data-access object is resolved for this call and disposed as soon as the
                // query returns.
                using (IArticulosDA oArticuloDA = DependencyInjector.Instance.Retrieve<IArticulosDA>())
                {
                    dtResultado = oArticuloDA.GetDatosCalculoCosteUltimo(datosDto);
                }
            }

            return dtResultado;
        }

        /// <summary>
        /// Reads the stored last cost for an article and warehouse, narrowed by size and color when
        /// both are filled. With a preloaded table, the first matching cost_ult value is taken, and
        /// First throws if nothing matches, so that table must hold a row for the requested key.
        /// With no table, the IUltimosCostesDA lookup is used.
        /// </summary>
        private decimal GetUltimoCoste(UltimoCosteDto datosUltimoCoste, DataTable dtDatos)
        {
            decimal ultimoCoste = decimal.Zero;
            if (dtDatos != null && dtDatos.Rows.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(datosUltimoCoste._Talla) && !string.IsNullOrWhiteSpace(datosUltimoCoste._Color))
                {
                    ultimoCoste = dtDatos.AsEnumerable()
                                    .Where(dr => dr.Field<string>("articulo") == datosUltimoCoste._Articulo
                                        && dr.Field<string>("almacen") == datosUltimoCoste._Almacen
                                        && dr.Field<string>("talla") == datosUltimoCoste._Talla
                                        && dr.Field<string>("color") == datosUltimoCoste._Color)
                                    .Select(r => r.Field<decimal>("cost_ult"))
                                    .ToList()
                                    .First();
                }
                else
                {
                    ultimoCoste = dtDatos.AsEnumerable()
                                    .Where(dr => dr.Field<string>("articulo") == datosUltimoCoste._Articulo
                                        && dr.Field<string>("almacen") == datosUltimoCoste._Almacen)
                                    .Select(r => r.Field<decimal>("cost_ult"))
                                    .ToList()
                                    .First();
                }
            }
            else
            {
                using (IUltimosCostesDA ultimosCostesDA = DependencyInjector.Instance.Retrieve<IUltimosCostesDA>())
                {
                    ultimoCoste = ultimosCostesDA.GetUltimoCoste(datosUltimoCoste, 0);
                }
            }
            return ultimoCoste;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in the SQL text; null
        /// becomes an empty string. Example: d'or becomes d''or.
        /// </summary>
        private static string SqlTexto(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Returns the added expenses per unit for the article's size and color in one purchase, as
        /// the sum of gasto1 divided by unidades over the matching distribution rows. Expenses
        /// recorded against the invoice (tipo 1) and against the delivery note (tipo 0) are fetched
        /// separately and then merged. Any failed query or merge returns zero, so a zero result
        /// does not tell a failure apart from an absence of expenses.
        /// </summary>
        private decimal GastosAdicionales(DatosCalculoCosteUltimoDto datos, string tcFactura, string tcNumero, string tcProveedor, string tcDivisa = "") // ERP-2846
        {
            decimal coste = decimal.Zero; // ERP-2846
            DataTable oRepartoGastos = new DataTable();
            DataTable oDAlbCom = new DataTable(); // ERP-2846

            // Tipo 1 rows are linked through the invoice: REP_GAS.factura matches the
            // delivery-note header's factura, and units are summed over the lines of every
            // delivery note on that invoice.
            if (!DB.SQLExec(
                    "SELECT a.articulo, max(a.gasto) as gasto1, sum(c.unidades) as unidades, max(b.cambio) as cambio " +
                    "FROM " + DB.SQLDatabase("GESTION", "REP_GAS") + " a INNER JOIN " +
                    DB.SQLDatabase("GESTION", "C_ALBCOM") + " b ON a.empresa = b.empresa AND a.proveedor = b.proveedor AND a.factura = b.factura INNER JOIN " +
                    DB.SQLDatabase("GESTION", "D_ALBCOM") + " c ON b.empresa = c.empresa AND b.proveedor = c.proveedor AND b.numero = c.numero " +
                    "WHERE a.empresa ='" +
                    SqlTexto(datos._Empresa) + "' AND a.factura='" +
                    SqlTexto(tcFactura) + "' AND a.tipo = '1' AND a.articulo = '" +
                    SqlTexto(datos._Articulo) + "' AND c.articulo = '" +
                    SqlTexto(datos._Articulo) + "' AND a.talla = '" +
                    SqlTexto(datos._Talla) + "' AND  c.talla = '" +
                    SqlTexto(datos._Talla) + "' AND a.color = '" +
                    SqlTexto(datos._Color) + "' AND  c.color = '" +
                    SqlTexto(datos._Color) + "' AND a.proveedor = '" +
                    SqlTexto(tcProveedor) + "' GROUP BY a.articulo",
                    ref oRepartoGastos, 0, false))
            {
                FUNCTIONS._DisposeDatatable(oRepartoGastos);
                return decimal.Zero;
            }

            // Tipo 0 rows are linked through the delivery note itself: REP_GAS.factura holds the
            // note number, is matched against D_ALBCOM.numero, and is filtered by tcNumero.
            if (!DB.SQLExec(
                    "SELECT a.articulo, max(a.gasto) as gasto1, sum(b.unidades) as unidades, max(c.cambio) as cambio  " +
                    "FROM " + DB.SQLDatabase("GESTION", "REP_GAS") + " a INNER JOIN " +
                    DB.SQLDatabase("GESTION", "D_ALBCOM") + " b ON a.empresa = b.empresa AND a.proveedor = b.proveedor AND a.factura = b.numero INNER JOIN " +
                    DB.SQLDatabase("GESTION", "C_ALBCOM") + " c ON b.empresa = c.empresa AND b.proveedor = c.proveedor AND b.numero = c.numero " +
                    "WHERE a.empresa ='" +
                    SqlTexto(datos._Empresa) + "' AND a.factura='" +
                    SqlTexto(tcNumero) + "' AND a.tipo = '0' AND a.articulo='" +
                    SqlTexto(datos._Articulo) + "' AND b.articulo='" +
                    SqlTexto(datos._Articulo) + "' AND a.talla='" +
                    SqlTexto(datos._Talla) + "' AND b.talla='" +
                    SqlTexto(datos._Talla) + "' AND a.color='" +
                    SqlTexto(datos._Color) + "' AND b.color='" +
                    SqlTexto(datos._Color) + "' AND a.proveedor = '" +
                    SqlTexto(tcProveedor) + "' GROUP BY a.articulo",
                    ref oDAlbCom, 0, false))
            {
                FUNCTIONS._DisposeDatatable(oDAlbCom);
                return decimal.Zero;
            }

            // Rows of the second query are appended to the first table, which from here on is the
            // only one used; on failure both tables are released.
            if (!DBfunctions.SQLUnionDatatable(ref oRepartoGastos, oDAlbCom))
            {
                FUNCTIONS._DisposeDatatable(oRepartoGastos);
                FUNCTIONS._DisposeDatatable(oDAlbCom);
                return decimal.Zero;
            }
            oDAlbCom = null;

            if (oRepartoGastos.Rows.Count == 0)
            {
                coste = 0;
            }
            else
            {
                // Computed column per row: gasto1 divided by unidades, or zero when unidades is
                // zero so no division by zero occurs. Example: rows with 30 over 10 units and 12
                // over 4 units give 3 and 3, so the summed expense is 6.
                DataColumn oColumn = new DataColumn("gasto", typeof(decimal));
                oColumn.Expression = "IIf(Unidades=0.0,000000000.00000,Gasto1/Unidades)";
                oRepartoGastos.Columns.Add(oColumn);
                coste = Convert.ToDecimal(oRepartoGastos.Compute("Sum(gasto)", "articulo='" +
                    SqlTexto(datos._Articulo) + "'")); // ERP-2846
            }

            //ERP-2846     
            if (!String.IsNullOrEmpty(tcDivisa.Trim()) && coste != decimal.Zero && tcDivisa != datos._Moneda)
            {
                // Conversion happens only when a currency is given, there is an expense, and that
                // currency differs from the DTO's _Moneda. The rate is the average of the nonzero
                // cambio values, so 1.1 and 1.3 give 1.2; rows with cambio 0 are left out of both
                // the sum and the count.
                int n = oRepartoGastos.Select("cambio<>0").Count();
                if (n != 0)
                {
                    decimal lyCambio = Convert.ToDecimal(oRepartoGastos.Compute("sum(cambio)", "cambio<>0")) / n;
                    // The decimal places come from the PREUVENTA column of the MONEDA row whose
                    // CODIGO is the purchase currency.
                    string lcDecimales = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", tcDivisa, "PREUVENTA", "GESTION"));
                    coste = Divisa._Conversion_En_Divisa(coste, datos._Moneda, tcDivisa, lcDecimales, lyCambio);
                }
            }

            FUNCTIONS._DisposeDatatable(oRepartoGastos);
            FUNCTIONS._DisposeDatatable(oDAlbCom);

            return coste;
        }
        /// <summary>
        /// Coste Ultimo =(COS_ULT1)
        /// </summary>
        public decimal CosteUltimo(out decimal gastosAdicionales, DatosCalculoCosteUltimoDto datos, bool calcularGastosAdicionales = true, bool calcularCostePorTallasyColores = true, bool recalcularUltimosCostes = false, DataTable datosCosteUltimo = null, DataTable ultimosCostes = null)
        {
            // Takes the cost of the newest purchase row when there is one and, if requested, that
            // purchase's added expenses through the out parameter, which is zero in every other
            // case. Without a purchase row, the article's _Cost_Ult1 is the default. That default
            // is replaced by the stored per-size/color cost when the lookup runs and returns
            // nonzero, or whenever recalcularUltimosCostes is set.
            decimal costUlt;
            gastosAdicionales = decimal.Zero;
            using (DataTable dtFactura = GetDatosCalculoCosteUltimo(datos, datosCosteUltimo))
            {

                if (dtFactura != null && dtFactura.Rows.Count > 0)
                {
                    // Only the first row is read; the in-memory path of GetDatosCalculoCosteUltimo
                    // orders it as the latest purchase.
                    string tcFactura = Convert.ToString(dtFactura.Rows[0]["factura"]);
                    string tcNumero = Convert.ToString(dtFactura.Rows[0]["numero"]);
                    string tcProveedor = Convert.ToString(dtFactura.Rows[0]["proveedor"]);

                    if (calcularGastosAdicionales)
                    {
                        // The DTO's _Divisa is passed as the purchase currency, so the expense is
                        // converted only when it differs from _Moneda.
                        gastosAdicionales = GastosAdicionales(datos, tcFactura, tcNumero, tcProveedor, datos._Divisa);
                    }

                    costUlt = Convert.ToDecimal(dtFactura.Rows[0]["coste"]);
                }
                else
                {
                    costUlt = datos._Cost_Ult1;

                    if (calcularCostePorTallasyColores || recalcularUltimosCostes)
                    {
                        using (UltimoCosteDto datosUltimoCoste = new UltimoCosteDto())
                        {
                            datosUltimoCoste._Almacen = datos._Almacen;
                            datosUltimoCoste._Articulo = datos._Articulo;
                            datosUltimoCoste._Talla = datos._Talla;
                            datosUltimoCoste._Color = datos._Color;

                            //Opción del Grupo de Productividad: Obtiene los registros de CompraBD en una unica invocación. Igualmente
                            //podria hacer la destrucción de la expresion, pero no aplica a esta implementación situadonos en el método
                            //anterior CalculaCosteUltimoTallaColor. 
                            decimal dCostUlt = GetUltimoCoste(datosUltimoCoste, ultimosCostes);

                            // A zero result keeps _Cost_Ult1 unless recalcularUltimosCostes forces
                            // the stored value, zero included. The non-short-circuit | evaluates
                            // both operands, but neither has side effects.
                            if (dCostUlt != decimal.Zero | recalcularUltimosCostes)
                            {
                                costUlt = dCostUlt;
                            }
                        }
                    }
                }
                return costUlt;
            }
        }

        /// <summary>
        /// Averages a per-size/color price over current stock. Each combination with positive stock
        /// adds its stock times its Precio, or times the fallback cost when Precio is not positive.
        /// The total is then divided by the summed positive stock. Example: 10 units at 5 and 5
        /// units at price 0, with a fallback of 8, give (50 + 40) / 15 = 6. With no positive stock
        /// the fallback itself is returned.
        /// </summary>
        public decimal CosteUltimoTallaColor(DatosCalculoCosteUltimoDto datos)
        {
            decimal lnUltCost;
            DataTable dtDatos = new DataTable();

            // Under the new stock calculation the fallback cost stays zero, so combinations
            // without a price add stock to the divisor but nothing to the total; otherwise the
            // article's _Cost_Ult1 is used.
            var esNuevoCalculoStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));

            lnUltCost = decimal.Zero;

            if (!esNuevoCalculoStock)
            {
                lnUltCost = datos._Cost_Ult1;
            }

            //Utilizo Stocks2 porque solo nos interesa el stock
            DataTable temp = DependencyInjector.Instance.Retrieve<IArticulosDA>().GetDatosCosteUltimoTallaColor(datos);
            dtDatos = temp;

            // A missing date is written onto the caller's own DTO, so the caller sees today's date
            // after the call.
            if (!datos._Fecha.HasValue)
            {
                datos._Fecha = DateTime.Today.Date;
            }

            // Stock is taken for the article and warehouse at that date with the Stocks2
            // calculation. Its Total column is the stock joined below by article, size and color.
            StockArt losStocks = new StockArt(datos._Fecha, datos._Almacen, datos._Articulo, "", "")
            {
                _TipoCalculo = Stock.TipoCalculo.Stocks2
            };

            losStocks._GetStock();
            DataTable existencias = losStocks.Stock._Existencias(false, true, true, true);
            DataRow row = existencias.NewRow();
            // This is an inner join, so combinations missing from either table are dropped. Zero
            // or negative stock yields a value of zero and is also excluded from the divisor.
            var colStock = from s in existencias.AsEnumerable()
                           join p in dtDatos.AsEnumerable() on new { Articulo = s.Field<string>("Articulo"), Talla = s.Field<string>("Talla"), Color = s.Field<string>("Color") }
                           equals new { Articulo = p.Field<string>("Articulo"), Talla = p.Field<string>("Talla"), Color = p.Field<string>("Color") }
                           select new { articulo = p.Field<string>("Articulo"), talla = p.Field<string>("Talla"), color = p.Field<string>("Color"), stock = s.Field<decimal>("Total"), valor = s.Field<decimal>("Total") > decimal.Zero ? s.Field<decimal>("Total") * (p.Field<decimal>("Precio") > decimal.Zero ? p.Field<decimal>("Precio") : lnUltCost) : 0.0m };

            decimal ultimoCoste = decimal.Zero;
            decimal sumaStock = colStock.Where(s => s.stock > decimal.Zero).Sum(s => s.stock);

            if (!sumaStock.Equals(decimal.Zero))
            {
                ultimoCoste = colStock.Sum(p => p.valor) / sumaStock;
            }
            else
            {
                ultimoCoste = lnUltCost;
            }

            FUNCTIONS._DisposeDatatable(dtDatos);
            return ultimoCoste;
        }

        //ERP-1951: Se crea este método que es una copia de "CosteUltimo" iniciado para trabajar con la opción "Recalcular último coste de compra", pero que en el bucle de existencia de compras (Según DatosCalculoCosteUltimoDto._Fecha)
        //va sobrecargando el coste hasta la última entrada (La lógica anterior se quedaba con el valor del primero)
        //Los motivos de esta lógica aplica para recalcular actualizar todos los datos de la BBDD, por lo tanto hay que asegurarse que es lo que queremos hacer
        //Con ello se evita lanzar métodos de ajustes masivos en los docuemntos y movimientos de almacén.
        public decimal CosteUltimoRecalculo(DatosCalculoCosteUltimoDto datos, bool calcularCostePorTallasyColores = true, DataTable datosCosteUltimo = null, DataTable ultimosCostes = null, bool soloElPrimerMovimiento = true)
        {
            // Returns the purchase cost, taken either from the first purchase row or, when
            // soloElPrimerMovimiento is false, from the last row in table order whose coste is
            // nonzero. If that leaves zero, including when there are no purchase rows, the stored
            // per-size/color cost is used when calcularCostePorTallasyColores is set, and it is
            // taken even if zero; otherwise the article's _Cost_Ult1 is used.
            decimal costUlt = decimal.Zero;
            using (DataTable dtFactura = GetDatosCalculoCosteUltimo(datos, datosCosteUltimo))
            {

                if (dtFactura != null && dtFactura.Rows.Count > 0)
                {
                    string tcFactura = string.Empty;
                    string tcNumero = string.Empty;
                    string tcProveedor = string.Empty;
                    decimal tnCoste = decimal.Zero;
                    tcFactura = Convert.ToString(dtFactura.Rows[0]["factura"]);
                    tcNumero = Convert.ToString(dtFactura.Rows[0]["numero"]);
                    tcProveedor = Convert.ToString(dtFactura.Rows[0]["proveedor"]);

                    // Antes de existenciasCompra con la nueva versión de consultas, el primer movimiento era el último (Más reciente), ahora no viene el último primero, por lo tanto si soloElPrimerMovimiento es falso lee todos los movimientos 
                    if (soloElPrimerMovimiento == true)
                    {
                        tnCoste = Convert.ToDecimal(dtFactura.Rows[0]["coste"]);
                    }
                    else
                    {
                        // Each nonzero cost overwrites the previous one, so the row last in the
                        // table decides and zero-cost rows are skipped. Example: costs 4, 0, 6 in
                        // that order give 6.
                        foreach (DataRow drFactura in dtFactura.Rows)
                        {
                            if (Convert.ToDecimal(drFactura["coste"]) != decimal.Zero)
                            {
                                tcFactura = Convert.ToString(drFactura["factura"]);
                                tcNumero = Convert.ToString(drFactura["numero"]);
                                tcProveedor = Convert.ToString(drFactura["proveedor"]);
                                tnCoste = Convert.ToDecimal(drFactura["coste"]);
                            }
                        }
                    }

                    costUlt = tnCoste;
                }

                // Si no hay último coste pasa a calcularlo de otro modo
                if (costUlt == decimal.Zero)
                {
                    if (calcularCostePorTallasyColores)
                    {
                        using (UltimoCosteDto datosUltimoCoste = new UltimoCosteDto())
                        {
                            datosUltimoCoste._Almacen = datos._Almacen;
                            datosUltimoCoste._Articulo = datos._Articulo;
                            datosUltimoCoste._Talla = datos._Talla;
                            datosUltimoCoste._Color = datos._Color;

                            costUlt = GetUltimoCoste(datosUltimoCoste, ultimosCostes);


                        }
                    }
                    else
                    {
                        costUlt = datos._Cost_Ult1;
                    }
                }
            }
            return costUlt;

        }
    }
}
