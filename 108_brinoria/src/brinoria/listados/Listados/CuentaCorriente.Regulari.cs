/*
 * Builds the inventory-regularisation lines for the current-account listing and merges optional
 * lot and serial-number totals into them. consultarRegulari first runs one grouped query over
 * REGULARI for the quantity, box, weight and valuation columns, and returns early if it finds
 * nothing. If both lot flags are set, it runs a second query and left-joins its lote_* totals in
 * through consultarRegulariLotes. If hayQueRealizarTratamientoDeSeries allows, a third query adds
 * serieart_* totals through consultarRegulariSeries. The table that results is passed to
 * consultarRegulariAgrupar and then to datosAcumular.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;


namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        private void consultarRegulari()
        {
            string lcSQL = string.Empty;
            DataTable tdtResultado = new DataTable();
            // Units, boxes and weight are all gated on d.unidades being non-zero, not on their own
            // value. A line with unidades 0 and peso 5 adds the _cCeros expression to
            // entradas_peso, not 5.
            string lcUnids = DB.SQLIif("d.unidades<>0", "d.unidades", _cCeros);
            string lcCajas = DB.SQLIif("d.unidades<>0", "d.cajas", _cCeros);
            string lcPeso = DB.SQLIif("d.unidades<>0", "d.peso", _cCeros);
            // Regularisations produce only entries here, so every salidas column is built from the
            // _cCeros expression.
            string lcSaUnids = _cCeros;
            string lcSaCajas = _cCeros;
            string lcSaPeso = _cCeros;

            // The constant columns (orden '13', tipo 'R', the document-type text, the account from
            // _cCuenta and the blank account name) are wrapped in MAX so they are valid alongside
            // the GROUP BY. almdest is a blank string padded to _nLenAlmacen characters. documento
            // is selected twice, as Numero and as documento.
            lcSQL =  " SELECT d.empresa, d.documento as Numero, space(2) as letra, d.linia,  MAX('13') as orden,  MAX('R') as tipo, MAX('Inventarios de Regularización') as tipo_documento,  d.fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta,  d.almacen, Space(" + _nLenAlmacen.ToString() + ") as almdest, d.documento as documento,  MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color,  SUM(" + lcSaUnids + ") as salidas, SUM(" + lcUnids + ") as entradas, ";

            // _nTipoValoracion chooses the unit price: 1 takes pmstock, 3 takes pmcom and any
            // other value takes cost_ult. importe multiplies that price by the weight when it is
            // non-zero, otherwise by the units. For example, pmstock 2.5 with peso 0 and unidades
            // 4 gives 10, and with peso 3 it gives 7.5.
            switch (_nTipoValoracion)
            {
                case 1:
                    lcSQL += " MAX(d.pmstock) as precio, MAX(d.pmstock * " + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
                case 3:
                    lcSQL += " MAX(d.pmcom) as precio, MAX(d.pmcom * " + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
                default:
                    lcSQL += " MAX(d.cost_ult) as precio, MAX(d.cost_ult * " + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
            }

            // The box and weight columns follow the same pattern as units. _cCamposAgregados is
            // appended last in the select list, after entradas_peso.
            lcSQL += " SUM(" + lcSaCajas + ") as salidas_cajas, SUM(" + lcCajas + ") as entradas_cajas,  SUM(" + lcSaPeso + ") as salidas_peso, ";
            lcSQL += " SUM(" + lcPeso + ") as entradas_peso, " + _cCamposAgregados;
            // REGULARI is joined to itself on all five key columns, as c and d. The company
            // consolidation, _cFiltro and the warehouse filter all refer to c, while the select
            // list and the grouping use d.
            lcSQL += " FROM " + DB.SQLDatabase("", "REGULARI") + " c  INNER JOIN " + DB.SQLDatabase("", "REGULARI") + " d  ON c.empresa = d.empresa AND c.documento = d.documento ";
            lcSQL += " AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia ";
            // Only articles whose stock column is 0 take part.
            lcSQL += " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo ";
            lcSQL += " AND a.stock = 0 WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");
            // _cFiltro is concatenated as it stands, and no connector is added here between it and
            // the preceding condition.
            lcSQL += _cFiltro;
            lcSQL += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            // Grouping by company, document, warehouse, date and line gives one row per
            // regularisation line. The lot and series queries group by the same columns so their
            // rows can be matched back.
            lcSQL += " GROUP BY d.empresa, d.documento, d.almacen, d.fecha, d.linia ";
            // The query is run through SQLExecEjer against _Ejercicios, which fills tdtResultado
            // by reference.
            DB.SQLExecEjer(lcSQL, ref tdtResultado, _Ejercicios);

            // En lcSQL ya no es necesaria la palabra reservada "DISTINCT" en la sentencia SELECT. 
            // Desde Listado se seleccionaba, únicamente, la cabecera de las regularizaciones, sin las líneas de los artículos. 
            // Al no tenerse, desde la cabecera, la unidad de medida del artículo ("cArtUdMedida"), esta se actualizaba con el valor "PRIMERO" y el festival venía durante el tratamiento del lote y del número de serie. 
            // Ahora lcSQL se carga con la tabla del detalle (d), en lugar de la cabecera (c), y por tanto, el /unidades y /peso es correcto. 
            if (tdtResultado == null || tdtResultado.Rows.Count == 0) return;


            // Lot totals are queried only when both _lTorbetro and _lUsaLotes are set. Otherwise the
            // lote_* columns keep the values from the first query.
            if (_lTorbetro && _lUsaLotes)
            {
                // Lot quantities come from the LTREGUL row (lt) but are still gated on the line's
                // own d.unidades. Their exit counterparts are the _cCeros expression, as in the
                // main query.
                string lcUnidsLote = DB.SQLIif("d.unidades<>0", "lt.unidades", _cCeros);
                string lcPesoLote = DB.SQLIif("d.unidades<>0", "lt.peso", _cCeros);
                string lcSaUnidsLote = _cCeros;
                string lcSaPesoLote = _cCeros;
                DataTable tdtLotes = new DataTable();

                lcSQL = " SELECT d.empresa, d.documento, d.almacen, d.fecha, d.linia,  ";
                lcSQL += " SUM(" + lcSaUnidsLote + ") as lote_salidas, SUM(" + lcUnidsLote + ") as lote_entradas, ";
                lcSQL += " SUM(" + lcSaPesoLote + ") as lote_salidas_peso, SUM(" + lcPesoLote + ") as lote_entradas_peso  ";
                // The FROM, joins, filters and grouping repeat the main query, so the lot totals
                // cover the same set of lines.
                lcSQL += " FROM (" + DB.SQLDatabase("", "REGULARI") + " c  INNER JOIN " + DB.SQLDatabase("", "REGULARI") + " d  ON c.empresa = d.empresa AND c.documento = d.documento ";
                lcSQL += " AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia ";
                lcSQL += " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 )  ";
                // An article joins only if it has an ARTLOT row with lote = 1 dated on or before
                // the regularisation date.
                lcSQL += " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha ";
                // Only LTREGUL rows whose year equals _cPeriodo are summed, matched on company,
                // document and line.
                lcSQL += " INNER JOIN " + DB.SQLDatabase("LOTES", "LTREGUL") + " lt  ON YEAR(lt.fecha) = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.documento = lt.documento AND d.linia = lt.linia ";
                lcSQL += " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");
                lcSQL += _cFiltro;
                lcSQL += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                lcSQL += " GROUP BY d.empresa, d.documento, d.almacen, d.fecha, d.linia ";
                DB.SQLExecEjer(lcSQL, ref tdtLotes, _Ejercicios);

                // With no lot rows, tdtResultado is left as the first query returned it.
                if (tdtLotes != null && tdtLotes.Rows.Count > 0)
                {
                    tdtResultado = this.consultarRegulariLotes(tdtResultado, tdtLotes);
                }
            }

            if (this.hayQueRealizarTratamientoDeSeries())
            {
                // Each REGULARISER row counts as exactly one unit: BAJA 0 adds to entries and BAJA
                // 1 adds to exits, and any other BAJA value adds to neither. Three rows with BAJA
                // 0 and one with BAJA 1 give serieart_entradas 3 and serieart_salidas 1.
                string lcUnidsSerieArt = "Case WHEN(v.BAJA = 0) THEN 1.000000 ELSE 0000000000.000000 END";
                string lcSaUnidsSerieArt = "Case WHEN(v.BAJA = 1) THEN 1.000000 ELSE 0000000000.000000 END";
                DataTable tdtSeries = new DataTable();

                lcSQL = " SELECT d.empresa, d.documento, d.almacen, d.fecha, d.linia,  ";
                lcSQL += " SUM(" + lcSaUnidsSerieArt + ") as serieart_salidas, SUM(" + lcUnidsSerieArt + ") as serieart_entradas  ";
                lcSQL += " FROM (" + DB.SQLDatabase("", "REGULARI") + " c  INNER JOIN " + DB.SQLDatabase("", "REGULARI") + " d  ON c.empresa = d.empresa AND c.documento = d.documento ";
                lcSQL += " AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia ";
                // Besides the stock filter, this join keeps only articles with venserie = 1.
                lcSQL += " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1)  ";
                // REGULARISER names its line column linea, which is matched against d.linia.
                lcSQL += " INNER JOIN " + DB.SQLDatabase("", "REGULARISER") + " v  ON d.empresa = v.empresa AND d.almacen = v.almacen AND d.fecha = v.fecha AND d.linia = v.linea AND d.documento = v.documento ";
                lcSQL += " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "");
                lcSQL += _cFiltro;
                lcSQL += this._Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                lcSQL += " GROUP BY d.empresa, d.documento, d.almacen, d.fecha, d.linia ";
                DB.SQLExecEjer(lcSQL, ref tdtSeries, _Ejercicios);

                if (tdtSeries != null && tdtSeries.Rows.Count > 0)
                {
                    // This runs after the lot merge, so its input already carries the lot totals
                    // and its output keeps the lote_* values as they arrive.
                    tdtResultado = this.consultarRegulariSeries(tdtResultado, tdtSeries);
                }
            }

            // Final grouping happens only after both optional merges, and datosAcumular receives
            // that grouped table.
            tdtResultado = this.consultarRegulariAgrupar(tdtResultado);
            this.datosAcumular(tdtResultado);
        }

        /// <summary>
        /// Returns a new table of the fixed set of columns listed in the projection. Any other
        /// column of tdtResultado is not carried over, and the fiscal year is written under the
        /// name E1.
        /// </summary>
        private DataTable consultarRegulariLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            // Left join on fiscal year, company, document, warehouse, date and line, matching the
            // GROUP BY of the lot query. A result row with no lot totals keeps its own lote_*
            // values. Those columns must already exist in tdtResultado, presumably from
            // _cCamposAgregados, or Field<decimal> throws.
            DataTable dt = tdtResultado.AsEnumerable().
                GroupJoin(tdtLotes.AsEnumerable(),
                    dades => new
                    {
                        ejercicio = dades.Field<string>("EJERCICIO"),
                        empresa = dades.Field<string>("empresa"),
                        documento = dades.Field<string>("documento"),
                        almacen = dades.Field<string>("almacen"),
                        fecha = dades.Field<DateTime>("fecha"),
                        linea = dades.Field<int>("linia")
                    },
                    lotes => new
                    {
                        ejercicio = lotes.Field<string>("EJERCICIO"),
                        empresa = lotes.Field<string>("empresa"),
                        documento = lotes.Field<string>("documento"),
                        almacen = lotes.Field<string>("almacen"),
                        fecha = lotes.Field<DateTime>("fecha"),
                        linea = lotes.Field<int>("linia")
                    },
                    (dades, leftJoin) => new { dades, leftJoin }).
                SelectMany(
                    a => a.leftJoin.DefaultIfEmpty(),
                    (a, lotes) => new
                    {
                        E1 = a.dades.Field<string>("EJERCICIO"),
                        documento = a.dades.Field<string>("documento"),
                        orden = a.dades.Field<string>("orden"),
                        tipo = a.dades.Field<string>("tipo"),
                        tipo_documento = a.dades.Field<string>("tipo_documento"),
                        empresa = a.dades.Field<string>("empresa"),
                        numero = a.dades.Field<string>("numero"),
                        letra = a.dades.Field<string>("letra"),
                        nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                        linia = a.dades.Field<int>("linia"),
                        fecha = a.dades.Field<DateTime>("fecha"),
                        cuenta = a.dades.Field<string>("cuenta"),
                        almacen = a.dades.Field<string>("almacen"),
                        almdest = a.dades.Field<string>("almdest"),
                        articulo = a.dades.Field<string>("articulo"),
                        nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                        talla = a.dades.Field<string>("talla"),
                        color = a.dades.Field<string>("color"),
                        salidas = a.dades.Field<decimal>("salidas"),
                        entradas = a.dades.Field<decimal>("entradas"),
                        precio = a.dades.Field<decimal>("precio"),
                        importe = a.dades.Field<decimal>("importe"),
                        salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                        entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                        salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                        entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                        lote_salidas = lotes == null ? a.dades.Field<decimal>("lote_salidas") : lotes.Field<decimal>("lote_salidas"),
                        lote_entradas = lotes == null ? a.dades.Field<decimal>("lote_entradas") : lotes.Field<decimal>("lote_entradas"),
                        lote_salidas_peso = lotes == null ? a.dades.Field<decimal>("lote_salidas_peso") : lotes.Field<decimal>("lote_salidas_peso"),
                        lote_entradas_peso = lotes == null ? a.dades.Field<decimal>("lote_entradas_peso") : lotes.Field<decimal>("lote_entradas_peso"),
                        serieart_salidas = a.dades.Field<decimal>("serieart_salidas"),
                        serieart_entradas = a.dades.Field<decimal>("serieart_entradas")
                    }).
                __CopyToDataTable();

            // The left join yields no rows only when tdtResultado itself has none. In that case,
            // or if the copy returns null, the caller's table is returned unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = dt;
            }

            return tdtResultado;
        }

        /// <summary>
        /// Works like consultarRegulariLotes but replaces only serieart_salidas and
        /// serieart_entradas. It copies the lote_* values from the incoming rows and returns the
        /// same fixed column set, with the year under E1.
        /// </summary>
        private DataTable consultarRegulariSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // The series join key is fiscal year, company, document, warehouse, date and line,
            // matching the GROUP BY of the series query, so one result row matches at most one
            // series row.
            DataTable dt = tdtResultado.AsEnumerable().
                GroupJoin(tdtSeries.AsEnumerable(),
                    dades => new
                    {
                        ejercicio = dades.Field<string>("EJERCICIO"),
                        empresa = dades.Field<string>("empresa"),
                        documento = dades.Field<string>("documento"),
                        almacen = dades.Field<string>("almacen"),
                        fecha = dades.Field<DateTime>("fecha"),
                        linia = dades.Field<int>("linia")
                    },
                    series => new
                    {
                        ejercicio = series.Field<string>("EJERCICIO"),
                        empresa = series.Field<string>("empresa"),
                        documento = series.Field<string>("documento"),
                        almacen = series.Field<string>("almacen"),
                        fecha = series.Field<DateTime>("fecha"),
                        linia = series.Field<int>("linia")

                    },
                    (dades, leftJoin) => new { dades, leftJoin }).
                SelectMany(
                    a => a.leftJoin.DefaultIfEmpty(),
                    (a, series) => new
                    {
                        E1 = a.dades.Field<string>("EJERCICIO"),
                        documento = a.dades.Field<string>("documento"),
                        orden = a.dades.Field<string>("orden"),
                        tipo = a.dades.Field<string>("tipo"),
                        tipo_documento = a.dades.Field<string>("tipo_documento"),
                        empresa = a.dades.Field<string>("empresa"),
                        numero = a.dades.Field<string>("numero"),
                        letra = a.dades.Field<string>("letra"),
                        nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                        linia = a.dades.Field<int>("linia"),
                        fecha = a.dades.Field<DateTime>("fecha"),
                        cuenta = a.dades.Field<string>("cuenta"),
                        almacen = a.dades.Field<string>("almacen"),
                        almdest = a.dades.Field<string>("almdest"),
                        articulo = a.dades.Field<string>("articulo"),
                        nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                        talla = a.dades.Field<string>("talla"),
                        color = a.dades.Field<string>("color"),
                        salidas = a.dades.Field<decimal>("salidas"),
                        entradas = a.dades.Field<decimal>("entradas"),
                        precio = a.dades.Field<decimal>("precio"),
                        importe = a.dades.Field<decimal>("importe"),
                        salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                        entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                        salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                        entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                        lote_salidas = a.dades.Field<decimal>("lote_salidas"),
                        lote_entradas = a.dades.Field<decimal>("lote_entradas"),
                        lote_salidas_peso = a.dades.Field<decimal>("lote_salidas_peso"),
                        lote_entradas_peso = a.dades.Field<decimal>("lote_entradas_peso"),
                        serieart_salidas = series == null ? a.dades.Field<decimal>("serieart_salidas") : series.Field<decimal>("serieart_salidas"),
                        serieart_entradas = series == null ? a.dades.Field<decimal>("serieart_entradas") : series.Field<decimal>("serieart_entradas")
                    }).
                __CopyToDataTable();

            // The incoming table is returned unchanged if the projection produced no table or no
            // rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = dt;
            }

            return tdtResultado;
        }
    }
}
