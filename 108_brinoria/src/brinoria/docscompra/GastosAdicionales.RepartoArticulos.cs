/*
 * Works out how a purchase invoice's additional expenses are shared across its purchased articles,
 * and stores that share per article in the REP_GAS table. _LoadArticulos reads any saved expense
 * rows and the purchase lines grouped by article, size and colour. It then computes the amount
 * totals and left-joins the two, so every article row carries its saved expense. It leaves the
 * result in _Articulos. _RefreshTotalReparto, _RepartiGastosDesglose and _SaveArticulos then work
 * on that table, so _LoadArticulos must run first. When the purchase is in a foreign currency
 * (_llDivisaCompra), a parallel set of "div" columns is used alongside the company-currency ones.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        /// <summary>
        /// Picks the column that holds an amount in the working currency: with _llDivisaCompra set,
        /// "gasto" becomes "gastodiv" and the default "importe" becomes "importediv"; otherwise the
        /// name is returned as given.
        /// </summary>
        private String GetFieldImporte(String tcField = "importe") 
        {
            String lcField = tcField;
            if (_llDivisaCompra)
                lcField += "div";
            return lcField;
        }

        /// <summary>
        /// Passes the amount through Divisa._DivExacto with a net mask chosen by currency, so
        /// shares are expressed at the precision of that currency.
        /// </summary>
        private Decimal RedondearGasto(Decimal tnGasto) 
        {
            if (_llDivisaCompra)
            {
                // For a foreign-currency purchase, the currency and the "preuventa" mask come from
                // the document header rather than from the company settings.
                ewMascara loMascara = Divisa._MascaraDivisa(((dynamic)_Documento)._Cabecera._Divisa, "preuventa");
                return Divisa._DivExacto(1, tnGasto, ((dynamic)_Documento)._Cabecera._Divisa, false, loMascara._Mascara_Net);
            }
            return Divisa._DivExacto(1, tnGasto, _cMonedaEmpresa, false, _oMascaraPrecio._Mascara_Net);
        }        

        /// <summary>
        /// Returns the expense share of one grouped article line from the totals that
        /// _LoadArticulos and RefreshTotalAranceles keep. It is 0 when there are no expenses, and 0
        /// from any part whose divisor total is zero, so no division by zero can occur.
        /// </summary>
        private Decimal GastoUnitarioAranceles(DataRow tdrArticulo)
        {
            Decimal ln_Gasto_Unit, ln_Importe, ln_Gasto;
            // Si el total  de gastos del albaran son cero.
            ln_Gasto_Unit = 0;
            if (_TotalGastos == 0)
            {
                ln_Gasto_Unit = 0;
            }
            else
            {
                ln_Importe = Convert.ToDecimal(tdrArticulo["importe"]);
                // Si nos pasan un parametro es que queremos calcular el Arancel por linea
                if (!string.IsNullOrWhiteSpace(_cAranceles) && _TotalAranceles != 0)
                {
                    // The tariff branch splits the expenses in two: tariffs go only to articles
                    // with a non-zero tariff, in proportion to their amount, and the rest goes to
                    // all articles by amount. For example, with TotalGastos 100, TotalAranceles
                    // 40, line importe 200, TotalImporteArticulosAranceles 500 and TotalImporte
                    // 1000, the line gets 200/500*40 = 16 plus 200/1000*60 = 12, which gives 28.
                    Decimal ln_Aranceles, ln_Gasto_No_Aranceles, ln_Gasto_Aranceles, ln_Gasto_Sin_Aranceles;

                    ln_Gasto_Aranceles = 0;
                    ln_Gasto_Sin_Aranceles = 0;
                    ln_Gasto_No_Aranceles = 0;
                    ln_Aranceles = Convert.ToDecimal(tdrArticulo["aranceles"]);

                    // Si el Arancen de la linea <> 0 sacamos el gasto para esa linea
                    ln_Gasto_No_Aranceles = (_TotalGastos - _TotalAranceles);
                    // A line whose own tariff is zero gets no part of the tariff total, only its
                    // share of the non-tariff expenses.
                    if (ln_Aranceles != 0)
                    {
                        if (_TotalImporteArticulosAranceles == 0) {
                            ln_Gasto_Aranceles = 0;
                        } else
                            ln_Gasto_Aranceles = Convert.ToDecimal((ln_Importe / _TotalImporteArticulosAranceles) * _TotalAranceles);
                    }
                    if (_TotalImporte == 0) ln_Gasto_Sin_Aranceles = 0;
                    else
                    {
                        // Si el total de importe es 0, el resultado dara 0 para cualquier division!!!
                        if (_TotalImporte == 0) ln_Gasto_Sin_Aranceles = 0;
                        else
                        {
                            // En los gastos sin arancel, hemos de tener en cuenta el total de importe, este puede ser que para calcular el 
                            // guasto tengamos que dividir los aranceles, por lo que hemos de dividir entre el importe de todos los articulos
                            ln_Gasto_Sin_Aranceles = Convert.ToDecimal((ln_Importe / _TotalImporte) * ln_Gasto_No_Aranceles);
                        }
                    }

                    // Only the sum of the two parts is rounded, not each part separately.
                    ln_Gasto = RedondearGasto(ln_Gasto_Aranceles + ln_Gasto_Sin_Aranceles);
                    ln_Gasto_Unit = ln_Gasto;
                }
                else
                {
                    if (_TotalImporte == 0)
                        ln_Gasto_Unit = 0;
                    else                    
                        ln_Gasto_Unit = RedondearGasto(Convert.ToDecimal((ln_Importe / _TotalImporte) * _TotalGastos));                    
                }
            }
            return ln_Gasto_Unit;
        }

        /// <summary>
        /// Removes from the loaded expense rows, and from REP_GAS in the database, every
        /// article/size/colour that no longer appears among the purchase lines, so stale expense
        /// shares do not survive a change to the delivery notes.
        /// </summary>
        private void RevisarArticulos(DataTable tdtRep_Gas, DataTable tdtArtCompra) 
        {
            Int32 ln_Rows;
            String lc_Articulo, lc_Talla, lc_Color;
            Boolean llDelete = false;

            if (tdtRep_Gas != null && tdtRep_Gas.Rows.Count > 0)
            {
                ln_Rows = tdtRep_Gas.Rows.Count;

                // Walks backwards so that removing a row cannot shift the index of rows still to
                // be visited.
                for (Int32 ln_i = ln_Rows; ln_i >= 1; ln_i--)
                {
                    lc_Articulo = Convert.ToString(tdtRep_Gas.Rows[ln_i - 1]["articulo"]);
                    lc_Talla = Convert.ToString(tdtRep_Gas.Rows[ln_i - 1]["talla"]);
                    lc_Color = Convert.ToString(tdtRep_Gas.Rows[ln_i - 1]["color"]);

                    // Single quotes are doubled because the values go into a DataTable filter
                    // expression; an article code O'X becomes 'O''X'.
                    DataRow[] l_dtRows = tdtArtCompra.Select("articulo = '" + lc_Articulo.Replace("'", "''") + "' and talla = '" + lc_Talla.Replace("'", "''") +
                                                                           "' and color = '" + lc_Color.Replace("'", "''") + "' ");
                    if (l_dtRows != null && l_dtRows.Count() == 0)
                    {
                        llDelete = true;
                        DeleteArticulo(tdtRep_Gas.Rows[ln_i - 1]);
                        // The database delete runs before the in-memory row is marked, because
                        // GetWhere builds its filter from this row's values.
                        tdtRep_Gas.Rows[ln_i - 1].Delete();
                    }
                }
                // AcceptChanges makes the rows marked for deletion leave the table before the
                // later join reads it.
                if (llDelete)
                    tdtRep_Gas.AcceptChanges();
            }
        }

        /// <summary>
        /// Deletes the REP_GAS record(s) matched by GetWhere for the row and returns the SQLExec
        /// result.
        /// </summary>
        Boolean DeleteArticulo(DataRow tdrArticulo)
        {
            return DB.SQLExec("DELETE " + DB.SQLDatabase("GESTION", "REP_GAS") + " Where " + GetWhere(tdrArticulo) + "");
        }

        /// <summary>
        /// With tlGetGasto set, it returns false when no expenses are saved yet; it also returns
        /// false when either query fails, and otherwise rebuilds _Articulos.
        /// </summary>
        public Boolean _LoadArticulos(Boolean tlGetGasto = false, Boolean tlRevisarArticulos = false)
        {
            DataTable ldtArticulosCompra = new DataTable();
            DataTable ldtGastos = new DataTable();
            Boolean llOk = false;

            // Loads the expense shares already saved for this company, supplier, invoice number
            // and type; this table also provides the schema for the blank row used in the join.
            llOk = DB.SQLExec("SELECT empresa, proveedor, factura, tipo, gasto, gastodiv, articulo, talla, color FROM " + DB.SQLDatabase("GESTION", "REP_GAS") + 
                              " WHERE empresa = " + DB.SQLString(_cEmpresa) + "  " +
                              "AND proveedor = " + DB.SQLString(_cProveedor) + " " +
                              "AND  factura = " + DB.SQLString(GetNumeroFactura()) + " " +
                              "AND tipo = " + DB.SQLString(_cTipo) + " ", ref ldtGastos);
            if (!llOk)
                return false;

            // This is true only when the query gave back a table with no rows; it is also passed
            // to _GastoUnitario for every article.
            Boolean llNoGastos = ldtGastos != null && ldtGastos.Rows.Count == 0;
            // Si solo queremos sacar los gastos y no tenemos gastos de albarán
            if (tlGetGasto & llNoGastos)
                return false;

            // Groups the purchase lines of the invoice's delivery notes by article, size and
            // colour, summing units, weight and amount. It skips lines with an empty VAT type or
            // article, lines with no positive units, and articles flagged as art_canon.
            llOk = DB.SQLExec("SELECT MAX(d.articulo) AS articulo," +
	                            "MAX(d.talla) AS talla," +
	                            "MAX(d.color) AS color, " +
	                            "SUM(d.unidades) AS unidades, " +
	                            "SUM(d.peso) AS PESO, " +
	                            "SUM(d.importe) AS importe, " +
	                            "MAX(a.nombre) AS nombre, " +
	                            "MAX(a.tipo_pvp) AS tipo_pvp, " +
	                            "MAX(a.unicaja) AS unicaja, " +
                                "MAX(a.aranceles) AS aranceles " + 
                              "FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " +
                              "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                              "ON c.empresa = d.empresa " +
                              "AND c.numero = d.numero " +
                              "AND c.proveedor = d.proveedor " +
                              "INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                              "ON a.codigo = d.articulo " +
                              "WHERE c.empresa = " + DB.SQLString(_cEmpresa) + " " +
                              "AND c.proveedor = " + DB.SQLString(_cProveedor) + " " +
                              "AND " + GetWhereAlbaranesFactura("c") + " " +
                              "AND d.Tipo_Iva != '' " +
                              "AND d.articulo != ''  " +
                              "AND d.unidades > 0  " +
                              "AND a.art_canon = 0 " +
                              "GROUP BY d.articulo, d.talla, d.color " +
                              "ORDER BY d.articulo, d.talla, d.color", ref ldtArticulosCompra);

            if (!llOk)
                return false;

            if (tlRevisarArticulos)
                RevisarArticulos(ldtGastos, ldtArticulosCompra);

            // _TotalImporte is the divisor for the amount-based shares, and
            // _TotalImporteArticulosAranceles is the divisor for the tariff share in
            // GastoUnitarioAranceles.
            if (ldtArticulosCompra != null && ldtArticulosCompra.Rows.Count > 0)
            {
                _TotalImporte = Convert.ToDecimal(ldtArticulosCompra.Compute("Sum(importe)", ""));
                _TotalImporteArticulosAranceles = 0;
                if (_lAranceles)
                {
                    // The tariff-only total is computed only when tariffs are enabled and at least
                    // one article has a non-zero tariff.
                    if (ldtArticulosCompra.AsEnumerable().Cast<DataRow>().Where(row => row.Field<decimal>("aranceles") != 0).ToList().Any())
                    {
                        // Si hay alguno pasamos a cargar el total de importe algunos articulos. 
                        _TotalImporteArticulosAranceles = Convert.ToDecimal(ldtArticulosCompra.Compute("Sum(importe)", "aranceles <> 0"));
                    }
                }
            }
            else
            {
                _TotalImporte = 0;
            }

            // Creamos los campos gasto y gasto_unit para poder guardar un INNER y Agrupar la consulta
            using (DataColumn dcGasto = new DataColumn(_llDivisaCompra ? "gastodiv" : "gasto", System.Type.GetType("System.Decimal")))
            {   
                dcGasto.DefaultValue = 0;
                ldtArticulosCompra.Columns.Add(dcGasto);
            }
            // For a foreign-currency purchase, both currency columns are added, so that "gasto"
            // and "gasto_unit" always exist for the code that reads them.
            if (_llDivisaCompra)
            {
                using (DataColumn dcGasto = new DataColumn("gasto", System.Type.GetType("System.Decimal")))
                {
                    dcGasto.DefaultValue = 0;
                    ldtArticulosCompra.Columns.Add(dcGasto);
                }
            }
           
            using (DataColumn dcGastoUnit = new DataColumn(_llDivisaCompra ? "gasto_unit_div" : "gasto_unit", System.Type.GetType("System.Decimal")))
            {
                dcGastoUnit.DefaultValue = 0;
                ldtArticulosCompra.Columns.Add(dcGastoUnit);
            }
            
            if (_llDivisaCompra)
            {
                using (DataColumn dcGastoUnit = new DataColumn("gasto_unit", System.Type.GetType("System.Decimal")))
                {
                    dcGastoUnit.DefaultValue = 0;
                    ldtArticulosCompra.Columns.Add(dcGastoUnit);
                }
            }

            // Tariff totals are refreshed before the per-line calculation below relies on them.
            RefreshTotalAranceles();

            // A detached blank row with the REP_GAS schema stands in for articles that have no
            // saved expense, which turns the group join into a left join; its blank empresa is how
            // GASTO and GASTODIV fall back to 0.
            DataRow NouArticulo = ldtGastos.NewRow();
            // The query is deferred, so the join runs only when the foreach below enumerates it,
            // after the expense rows have been revised. Column names in upper case still resolve,
            // because DataRow name lookup is case-insensitive when no exact match exists.
            var x = from articulos in ldtArticulosCompra.AsEnumerable()
                    join gastos in ldtGastos.AsEnumerable() on new { ARTICULO = articulos.Field<String>("ARTICULO"), TALLA = articulos.Field<String>("TALLA"), COLOR = articulos.Field<String>("COLOR") } equals new { ARTICULO = gastos.Field<String>("ARTICULO"), TALLA = gastos.Field<String>("TALLA"), COLOR = gastos.Field<String>("COLOR") } into sGroupJoin
                    from ngastos in sGroupJoin.DefaultIfEmpty(NouArticulo) // Usamos el LEFT Join per poder agrupar la consulta!! Sinó no sinó la cantidad de registre serien mes grans.
                    select new
                          {
                              ARTICULO = articulos.Field<String>("ARTICULO"),
                              NOMBRE = articulos.Field<String>("NOMBRE"),
                              TALLA = articulos.Field<String>("TALLA"),
                              COLOR = articulos.Field<String>("COLOR"),                              
                              UNIDADES = articulos.Field<Decimal>("UNIDADES"),
                              PESO = articulos.Field<Decimal>("PESO"),                              
                              UNICAJA = articulos.Field<Decimal>("UNICAJA"),
                              IMPORTE = articulos.Field<Decimal>("IMPORTE"),
                              TIPO_PVP = articulos.Field<Decimal>("TIPO_PVP"),
                              ARANCELES = articulos.Field<Decimal>("ARANCELES"),// Nuevo campo                              
                              GASTO_UNIT = articulos.Field<Decimal>("GASTO_UNIT"),
                              // Si estamos en una comra con DL hemos de poner por divisas, sino poner los que estan calculados.
                              GASTO_UNIT_DIV = _llDivisaCompra ? articulos.Field<Decimal>("GASTO_UNIT_DIV") : 0,                              
                              GASTO = String.IsNullOrWhiteSpace(Convert.ToString(ngastos["empresa"])) ? 0 : ngastos.Field<Decimal>("GASTO"),
                              GASTODIV = !_llDivisaCompra || String.IsNullOrWhiteSpace(Convert.ToString(ngastos["empresa"])) ? 0 : ngastos.Field<Decimal>("GASTODIV")                                                          
                          };

            // Clone copies only the schema, including the expense columns added above, so the rows
            // are rebuilt one by one with their joined values.
            DataTable dtArticulosCompra = ldtArticulosCompra.Clone();

            foreach (var o in x)
            {
                DataRow ldrArticulo = dtArticulosCompra.NewRow();
                ldrArticulo["articulo"] = o.ARTICULO;
                ldrArticulo["nombre"] = o.NOMBRE;
                ldrArticulo["talla"] = o.TALLA;
                ldrArticulo["color"] = o.COLOR;
                ldrArticulo["unidades"] = o.UNIDADES;
                ldrArticulo["peso"] = o.PESO;
                ldrArticulo["unicaja"] = o.UNICAJA;
                ldrArticulo["importe"] = o.IMPORTE;
                ldrArticulo["aranceles"] = o.ARANCELES;
                // Asignamos el gasto existente en la tabla REP_GAS para ese artículo en este albarán
                ldrArticulo["gasto"] = o.GASTO;
                // Only a foreign-currency purchase has a gastodiv value to carry over from
                // REP_GAS.
                if (_llDivisaCompra)
                    ldrArticulo["gastodiv"] = o.GASTODIV;
                ldrArticulo["tipo_pvp"] = o.TIPO_PVP;
                // Calculamos el gasto unitario
                _GastoUnitario(ldrArticulo, llNoGastos);
                // The row is added only after _GastoUnitario has filled in its expense fields.
                dtArticulosCompra.Rows.Add(ldrArticulo);
            }
            // _Articulos receives an independent copy of the schema and data that the other
            // methods read and edit.
            _Articulos = dtArticulosCompra.Copy();                        
            return llOk;
        }

        /// <summary>
        /// Adds up the expense column of the working currency over all article rows into
        /// _TotalReparto, then lets RefreshDiferencia compare it with the expenses to be shared.
        /// </summary>
        public void _RefreshTotalReparto()
        {
            Decimal ln_Reparto = 0;
            foreach (DataRow dr in _Articulos.Rows)
            {
                ln_Reparto += Convert.ToDecimal(dr[GetFieldImporte("gasto")]);
            }
            _TotalReparto = ln_Reparto;
            RefreshDiferencia();
        }

        /// <summary>
        /// Writes each article's expense into REP_GAS, updating existing records and inserting
        /// missing ones, then recalculates article costs. It returns false once any statement
        /// fails.
        /// </summary>
        public bool _SaveArticulos(Boolean tlPregunta = true)
        {
            Boolean llOk = true;
            String lcSelect = string.Empty;
            String ln_Articulo, ln_Talla, ln_Color;
            Decimal ln_Gasto, ln_GastoDiv;

            // Ahora recorremos la tabla de Artículos, para añadirlos o actualizarlos en la base de datos.
            foreach (DataRow dr in _Articulos.Rows)
            {
                ln_Articulo = Convert.ToString(dr["articulo"]).Trim();
                ln_Talla = Convert.ToString(dr["talla"]).Trim();
                ln_Color = Convert.ToString(dr["color"]).Trim();
                ln_Gasto = Convert.ToDecimal(dr["gasto"]);
                // In company currency, gastodiv is stored equal to gasto, so both columns hold the
                // same value.
                if (_llDivisaCompra)
                    ln_GastoDiv = Convert.ToDecimal(dr["gastodiv"]);
                else
                    ln_GastoDiv = ln_Gasto;

                if (ExistRep_Gas(dr))
                {
                    lcSelect = "UPDATE " + DB.SQLDatabase("GESTION", "REP_GAS") + " SET gasto = " + DB.SQLString(ln_Gasto) + ", gastodiv = " + DB.SQLString(ln_GastoDiv) + " Where " + GetWhere(dr) + "";
                    // Because of the && short-circuit, no further UPDATE or INSERT is executed
                    // after the first one that fails.
                    llOk = llOk && DB.SQLExec(lcSelect);
                }
                else
                {
                    lcSelect = "Insert Into " + DB.SQLDatabase("GESTION", "REP_GAS") + " (empresa, proveedor, factura, tipo, articulo, talla, color, gasto, gastodiv) " +
                               "Values(" + DB.SQLString(_cEmpresa) + ", " +
                                             DB.SQLString(_cProveedor) + "," +
                                             DB.SQLString(GetNumeroFactura()) + ", " +
                                             DB.SQLString(_cTipo) + "," +
                                             DB.SQLString(ln_Articulo) + "," +
                                             DB.SQLString(ln_Talla) + ", " +
                                             DB.SQLString(ln_Color) + "," +
                                             DB.SQLString(ln_Gasto) + "," +
                                             DB.SQLString(ln_GastoDiv) + ")";
                    llOk = llOk && DB.SQLExec(lcSelect);
                }
            }
            // Article costs are updated whether or not every statement succeeded.
            ActualizarCostesArticulos();
            return llOk;
        }

        /// <summary>
        /// Recalculates the expense fields of every row already in _Articulos, passing true as the
        /// second argument to _GastoUnitario, and always reports success.
        /// </summary>
        public Boolean _RepartiGastosDesglose()
        {
            foreach (DataRow dr in _Articulos.Rows)
            {
                _GastoUnitario(dr, true);
            }
            return true;
        }
    }
}
