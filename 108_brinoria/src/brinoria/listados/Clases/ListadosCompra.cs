/*
 * Turns purchase listing rows into one of two report shapes. With the lMostrarlineas option on,
 * _FilterDataTable sends the table to _Desglosado_Documento, which keeps line-level columns sorted
 * and adds grouping rows per document. Otherwise _Agrupado_Documento collapses lines into one row
 * per document and adds either a final total or a per-exercise grouping. When the lImpresion
 * option is on, the table is left unchanged. The _lAgrupadoporejercicio flag, false here, and the
 * currency settings in _DivisaConfig decide which totals and grouping columns are produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;

namespace brinoria.listados.Clases
{
    public class ListadosCompra : Listados
    {
        #region variables

        /// <summary>
        /// When true and more than one exercise is selected, the per-document result is grouped by
        /// EJERCICIO instead of getting a single final total.
        /// </summary>
        protected bool _lAgrupadoporejercicio = false;
        #endregion variables

        #region Override

        protected override Listados._TipoListado _ModuloListado
        {
            get { return Listados._TipoListado.Compras; }
        }


        /// <summary>
        /// Reassigns tdtResult through ref, so the caller's variable ends up holding a different
        /// table; with lImpresion on it is returned untouched. A null, empty or whitespace
        /// tcDesglosadoColumns falls back to the same column list that _Desglosado_Documento uses
        /// by default.
        /// </summary>
        protected virtual void _FilterDataTable(ref System.Data.DataTable tdtResult, string tcDesglosadoColumns = "")
        {
            if (!_Opciones.ContainsKey("lImpresion") || !_Opcion_Logico("lImpresion", false))
            {
                if (_Opcion_Logico("lMostrarlineas", false))
                {
                    if (!string.IsNullOrWhiteSpace(tcDesglosadoColumns))
                    {
                        // Both calls group lines by document, date, supplier, supplier name and
                        // company; only the shown columns differ.
                        tdtResult = _Desglosado_Documento(tdtResult, "fecha ASC, documento ASC, proveedor ASC", tcDesglosadoColumns, "documento,fecha,proveedor,nombre_proveedor,empresa");
                    }
                    else
                    {
                        tdtResult = _Desglosado_Documento(tdtResult, "fecha ASC, documento ASC, proveedor ASC", "documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva", "documento,fecha,proveedor,nombre_proveedor,empresa");
                    }
                }
                else
                {
                    tdtResult = _Agrupado_Documento(tdtResult);
                }
            }
        }

        /// <summary>
        /// Collapses line rows into one row per key: EJERCICIO when present, then company,
        /// document, supplier and currency. Dates and names take the group maximum, amounts are
        /// summed, and each boolean flag is true if any line has it true, since false sorts before
        /// true. For example, two lines of one document with importe 10 and 15 and cancelado false
        /// and true give one row with importe 25 and cancelado true.
        /// </summary>
        protected virtual System.Data.DataTable _Agrupado_Documento(System.Data.DataTable tdtListado)
        {
            var result = new System.Data.DataTable();
            // fecha, importe and divisa_importe are read as non-nullable types, so every source
            // row must hold a value there or Field throws on DBNull. Optional columns are tested
            // per row and replaced by DateTime.MinValue, an empty string or false when absent or
            // null.
            if (tdtListado.Columns.Contains("EJERCICIO"))
            {
                result = ExtensionesListados.__CopyToDataTable(tdtListado.AsEnumerable()
                .GroupBy(item => new { 
                       EJERCICIO = item.Field<string>("EJERCICIO"),
                       empresa = item.Field<string>("empresa"),
                       documento = item.Field<string>("documento"),
                       proveedor = item.Field<string>("proveedor"),
                       divisa = item.Field<string>("divisa")
                   })
                .Select(g => new
                {
                    EJERCICIO = g.Key.EJERCICIO,
                    empresa = g.Key.empresa,
                    documento = g.Key.documento,
                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                        fecha_fac = g.Max(y => y.Table.Columns.Contains("fecha_fac") && y.Field<object>("fecha_fac") != null ? y.Field<DateTime>("fecha_fac") : DateTime.MinValue),
                    proveedor = g.Key.proveedor,
                    nombre_proveedor = g.Max(y => y.Field<string>("nombre_proveedor")),
                    divisa = g.Key.divisa,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                        factura = g.Max(y => y.Table.Columns.Contains("factura") ? y.Field<string>("factura") : ""),
                        obra = g.Max(y => y.Table.Columns.Contains("obra") ? y.Field<string>("obra") : ""),
                        f_entreg = g.Max(y => y.Table.Columns.Contains("f_entreg") && y.Field<object>("f_entreg") != null ? y.Field<DateTime>("f_entreg") : DateTime.MinValue),
                        cancelado = g.Max(y => y.Table.Columns.Contains("cancelado") && y.Field<object>("cancelado") != null ? y.Field<bool>("cancelado") : false),
                        traspasado = g.Max(y => y.Table.Columns.Contains("traspasado") && y.Field<object>("traspasado") != null ? y.Field<bool>("traspasado") : false),
                        facturado = g.Max(y => y.Table.Columns.Contains("facturado") && y.Field<object>("facturado") != null ? y.Field<bool>("facturado") : false),
                        facturable = g.Max(y => y.Table.Columns.Contains("facturable") && y.Field<object>("facturable") != null ? y.Field<bool>("facturable") : false)
                }));
            }
            else
            {
                result = ExtensionesListados.__CopyToDataTable(tdtListado.AsEnumerable()
                .GroupBy(item => new
                {
                    empresa = item.Field<string>("empresa"),
                    documento = item.Field<string>("documento"),
                    proveedor = item.Field<string>("proveedor"),
                    divisa = item.Field<string>("divisa")
                })
                .Select(g => new
                {
                    empresa = g.Key.empresa,
                    documento = g.Key.documento,
                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                    fecha_fac = g.Max(y => y.Table.Columns.Contains("fecha_fac") && y.Field<object>("fecha_fac") != null ? y.Field<DateTime>("fecha_fac") : DateTime.MinValue),
                    proveedor = g.Key.proveedor,
                    nombre_proveedor = g.Max(y => y.Field<string>("nombre_proveedor")),
                    divisa = g.Key.divisa,
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                    factura = g.Max(y => y.Table.Columns.Contains("factura") ? y.Field<string>("factura") : ""),
                    obra = g.Max(y => y.Table.Columns.Contains("obra") ? y.Field<string>("obra") : ""),
                        f_entreg = g.Max(y => y.Table.Columns.Contains("f_entreg") && y.Field<object>("f_entreg") != null ? y.Field<DateTime>("f_entreg") : DateTime.MinValue),
                        cancelado = g.Max(y => y.Table.Columns.Contains("cancelado") && y.Field<object>("cancelado") != null ? y.Field<bool>("cancelado") : false),
                        traspasado = g.Max(y => y.Table.Columns.Contains("traspasado") && y.Field<object>("traspasado") != null ? y.Field<bool>("traspasado") : false),
                        facturado = g.Max(y => y.Table.Columns.Contains("facturado") && y.Field<object>("facturado") != null ? y.Field<bool>("facturado") : false),
                        facturable = g.Max(y => y.Table.Columns.Contains("facturable") && y.Field<object>("facturable") != null ? y.Field<bool>("facturable") : false)
                }));
            }

            // The defaults projected for these optional columns are dropped when the source lacked
            // them, so no placeholder columns reach the report; obra and facturable stay either
            // way.
            List<string> lstTablaOpcional = new List<string>();
            lstTablaOpcional.Add("f_entreg");
            lstTablaOpcional.Add("factura");
            lstTablaOpcional.Add("cancelado");
            lstTablaOpcional.Add("traspasado");
            lstTablaOpcional.Add("facturado");

            //Se eliminarán las columnas opcionales que no se vayan a usar
            foreach (string columna in lstTablaOpcional)
            {
                if (!tdtListado.Columns.Contains(columna))
                {
                    result.Columns.Remove(columna);
                }
            }

            // The invoice date column is kept only when the lFacturados option exists and is true.
            if (!_Opciones.ContainsKey("lFacturados") || !_Opcion_Logico("lFacturados", false))
            {
                result.Columns.Remove("fecha_fac");
            }

            // An empty result skips totals and gets no multiejercicio column.
            if (result.Rows.Count > 0)
            {
                List<string> lstColumnasSumar;

                // With every currency selected only importe is totalled; otherwise divisa_importe
                // is totalled as well.
                if (_DivisaConfig._DivisaTodas)
                {
                    lstColumnasSumar = new List<string> { "importe" };
                }
                else
                {
                    lstColumnasSumar = new List<string> { "importe", "divisa_importe" };
                }

                string columnaAgrupacion = string.Empty;
                // Grouping by exercise needs both the flag and more than one exercise; a single
                // exercise falls through to a plain final total.
                if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
                {
                    var cols1 = new List<string> {"EJERCICIO"};
                    var cols2 = new List<string> {"EJERCICIO"};
                    // EJERCICIO serves as both the grouping and the sort column, and the chosen
                    // amount columns are summed per exercise.
                    result = ExtensionesListados.__Agrupar(result, 
                        cols1,//Columnas que agrupa
                        cols2, //Columnas que ordena
                        lstColumnasSumar, //Columnas que suma
                        true,
                        "titulo",
                        false,
                        "");
                    
                    columnaAgrupacion = "titulo";
                }
                else
                {
                    // The position argument is 5 instead of 4 only when the source has EJERCICIO,
                    // the branch whose projection adds that column ahead of the others.
                    if (tdtListado.Columns.Contains("EJERCICIO"))
                    {
                        ExtensionesListados.__Totalizar(result, lstColumnasSumar, 5, "TOTAL FINAL", Listados._Operacion_Calculo.Suma, "");
                    }
                    else
                    {
                        ExtensionesListados.__Totalizar(result, lstColumnasSumar, 4, "TOTAL FINAL", Listados._Operacion_Calculo.Suma, "");
                    }
                    // Without exercise grouping, multiejercicio copies EJERCICIO when the table
                    // has it and is DBNull otherwise.
                    columnaAgrupacion = "EJERCICIO";
                }
                //Creamos una columna para mostrar en el encabezado multiejercicio
                result.Columns.Add("multiejercicio", typeof(string));
                // Every row, totals included, gets the value of the chosen column, or DBNull when
                // that column is absent.
                foreach (System.Data.DataRow row in result.Rows)
                {
                    row["multiejercicio"] = result.Columns.Contains(columnaAgrupacion) ? row[columnaAgrupacion] : DBNull.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Produces a line-level listing: keeps the requested columns that exist in the source,
        /// sorted by tcSort, lets __Agrupar add grouping rows per tcGroupBy, then rewrites the
        /// title columns of each row.
        /// </summary>
        protected virtual System.Data.DataTable _Desglosado_Documento(System.Data.DataTable tdtListado, string tcSort = "fecha ASC, documento ASC, proveedor ASC", string tcColumns = "documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva", string tcGroupBy = "documento,fecha,proveedor,nombre_proveedor,empresa")
        {
            var result = new System.Data.DataTable();
            var voView = new System.Data.DataView(tdtListado);
            voView.Sort = tcSort;
            List<string> laColumns = new List<string>();
            // Requested columns missing from the source are skipped without error, and the output
            // keeps the order given in tcColumns.
            foreach (string lcColumn in tcColumns.Split(','))
            {
                if (tdtListado.Columns.Contains(lcColumn))
                {
                    laColumns.Add(lcColumn);
                }
            }
            // ToTable with distinct false keeps duplicate lines instead of merging them.
            result = voView.ToTable(false, laColumns.ToArray());
            List<string> laGroupBy = tcGroupBy.Split(',').ToList();
            // Currency amounts are summed too only when one specific currency, not all currencies,
            // is selected and its code differs from the trimmed global wc_moneda value.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
            {
                result = ExtensionesListados.__Agrupar(result, laGroupBy, "", new List<string> { "importe", "divisa_importe", "importepte", "divisa_importepte" }, true, true, 3);
            }
            else
            {
                result = ExtensionesListados.__Agrupar(result, laGroupBy, "", new List<string> { "importe", "importepte" }, true, true, 3);
            }
            // The loop treats bold rows alternately as an opening and a closing row, tracked by
            // lbSubTotalIni, with the opening title kept in lcSubtotal.
            bool lbSubTotalIni = false;
            string lcSubtotal = "";
            foreach (System.Data.DataRow item in result.Rows)
            {
                // A DBNull bold value counts as a detail row.
                if (!System.DBNull.Value.Equals(item["bold"]) && Convert.ToBoolean(item["bold"]))
                {
                    if (lbSubTotalIni == false)
                    {
                        lbSubTotalIni = true;
                        // Example: an opening row with titulo2 "P1" and titulo3 "Name" becomes "P1
                        // - Name", and the next bold row becomes "TOTAL P1 - Name"; a "TOTAL
                        // FINAL" title is left as it is.
                        if (item["titulo3"].ToString().Trim() != "TOTAL FINAL")
                        {
                            item["titulo3"] = item["titulo2"].ToString() + " - " + item["titulo3"].ToString();
                        }
                        lcSubtotal = Convert.ToString(item["titulo3"]);
                    }
                    else
                    {
                        item["titulo3"] = "TOTAL " + lcSubtotal;
                        lbSubTotalIni = false;
                    }
                }
                else
                {
                    // Detail rows show the article code and name in the title columns, so articulo
                    // and nombre_articulo must be among the kept columns or this indexer throws.
                    item["titulo2"] = item["articulo"];
                    item["titulo3"] = item["nombre_articulo"];
                }
            }
            return result;
        }
        #endregion Override

    }

}
