/*
 * Builds a line-by-line report of purchase documents. It composes one SQL query over the C_ALBCOM
 * headers and D_ALBCOM lines, joins supplier, article, family, freight, currency, size, colour and
 * project tables, and runs it across the selected exercises. Filters and options become AND
 * conditions after the company condition, while article-level filters go through the inherited
 * comment handling. When serial or lot breakdown is requested, the result is regrouped to one row
 * per line, each article is flagged as serial or lot controlled, and detail rows are inserted
 * under each line. _SetDefaultValues and _Valid tie the two breakdown checkboxes to global
 * settings and to the show-lines option.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.listados.Clases;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.listados.Listados
{
    using Listados = brinoria.listados.Clases.Listados;

    /// <summary>
    /// Specialises DocumentosProveedor for line-level purchase output. _DataTable is the data entry
    /// point. The checkbox names held in the fields link _SetDefaultValues and _Valid to the same
    /// option controls.
    /// </summary>
    public class ComprasDetalle : DocumentosProveedor
    {
        /// <summary>
        /// Set only through the bool constructor. When true, the query keeps only lines whose
        /// article has lcolor = 1.
        /// </summary>
        private bool _lSoloTyC;
        /// <summary>
        /// Read from the wl_series global when the object is created, because field initialisers
        /// run before either constructor body. It decides whether the serial breakdown checkbox is
        /// shown and enabled.
        /// </summary>
        protected bool _lUsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        /// <summary>
        /// Taken from the LotesConfig stored under wo_lotesconfig at construction. It decides
        /// whether the lot breakdown checkbox is shown and enabled.
        /// </summary>
        protected bool _lUsaLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Nothing in this class assigns it. While it keeps its default false, the raw D.IMPORTE
        /// and D.IMPORTEDIV amounts are reported. When true, C.PRONTO percent is deducted from each
        /// amount.
        /// </summary>
        protected bool _lIncluirDescuentoProntoPago;
        /// <summary>
        /// Recomputed at the start of every _DataTable call as serial-or-lot breakdown, so it
        /// reflects the last query built.
        /// </summary>
        protected bool _lConDesglose;
        /// <summary>
        /// Key of the show-lines checkbox in the options control dictionary. _Valid requires it to
        /// be checked whenever either breakdown checkbox is checked.
        /// </summary>
        private string lcNombreControlDesglose = "chMostrarlineas";
        /// <summary>
        /// Keys of the serial and lot breakdown checkboxes, used by both _SetDefaultValues and
        /// _Valid.
        /// </summary>
        private string lcNombreControlDesgloseSeries = "chDesglosarseries";
        private string lcNombreControlDesgloseLotes = "chDesglosarlotes";

        /// <summary>
        /// Leaves _lSoloTyC false, so no lcolor restriction is added.
        /// </summary>
        public ComprasDetalle()
        {
        }

        /// <summary>
        /// Passing true makes every query built by this instance add the a.lcolor = 1 condition.
        /// </summary>
        public ComprasDetalle(bool tlSoloTyC)
        {
            _lSoloTyC = tlSoloTyC;
        }

        #region Construccion de las semillas SQL y otros datos

        /// <summary>
        /// Returns the report rows. It builds and runs the SQL, passes the result through
        /// _FiltrarComentarios, and then takes one of two paths. Without breakdown it trims the raw
        /// rows to the report columns. With breakdown it rebuilds the table as grouped lines
        /// followed by inserted serial or lot rows. Every option is checked for presence in
        /// _Opciones first, so a missing key adds no condition.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override System.Data.DataTable _DataTable()
        {
            // The ContainsKey guard makes an absent option read as false. These two flags choose
            // the extra joins, the selected NUMSERIE/NUMLOTE columns and the post-processing
            // branch further down.
            bool lDesglosarSeries = _Opciones.ContainsKey("lDesglosarseries") && _Opcion_Logico("lDesglosarseries", false);
            bool lDesglosarLotes = _Opciones.ContainsKey("lDesglosarlotes") && _Opcion_Logico("lDesglosarlotes", false);
            // Stored on the instance so the rest of the listing code can tell a breakdown run from
            // a plain one.
            _lConDesglose = (lDesglosarSeries || lDesglosarLotes);
            //Añadimos la opcion de agrupado por ejercicio 
            _lAgrupadoporejercicio = _Opciones.ContainsKey("lAgrupadoporejercic") && _Opcion_Logico("lAgrupadoporejercic", false);

            string lcQuery = string.Empty;
            string lcNoHacerNada = string.Empty;

            object loOpcion = null;

            //Filtros auxiliares que pueden ir en la consulta, pero que no van ligados a filtros que 
            //vengan de los filtros de la Opcion de la ventana o de los Filtros que estan en BD.
            string lcFiltrosAux = string.Empty;

            #region Filtros

            
            // If IncluirArtSinCodificar is absent or true, nothing is added. If it is false, the
            // condition built here is kept in lcNoHacerNada and appended after the other filters.
            _Opciones.TryGetValue("IncluirArtSinCodificar", out loOpcion);
            if (loOpcion != null)
            {
                if (Convert.ToBoolean(loOpcion))
                {
                    lcNoHacerNada = "";
                }
                else
                {
                    // Per line, SQLIif yields d.articulo != ' ' when d.tipo_iva is not blank, and
                    // true otherwise. So a line with a tax type but a blank article code is
                    // dropped, and a line with a blank tipo_iva is kept.
                    lcNoHacerNada = " AND " + DB.SQLIif("d.tipo_iva != ' '"," d.articulo != ' ' ",DB.SQLTrue()) + " ";
                }
                loOpcion = null;
            }

            // Each fragment is built with the And operator so it can follow the company condition
            // that opens the WHERE clause.
            lcFiltrosAux += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Listados._Operador_Condicional.And);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor", Listados._Operador_Condicional.And, false);
            // The supplier filter is applied to both the header (c) and the line (d) supplier
            // columns.
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, "d", "proveedor", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.FPago, "c", "fpag", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Obra, "c", "obra", Listados._Operador_Condicional.And, false);
            // The agency filter targets alias p, which is left-joined. With an agency set, a
            // document with no matching PORTESC row has a null p.agencia and fails the comparison.
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Agencia, "p", "agencia", Listados._Operador_Condicional.And, true);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Almacen, "c", "almacen", Listados._Operador_Condicional.And, false);
            // The document number filter compares c.factura for FacturasProveedor instances and
            // c.numero for every other instance.
            if (this is FacturasProveedor)
            {
                lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Numero, "c", "factura", Listados._Operador_Condicional.And, false);
            }
            else
            {
                lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Numero, "c", "numero", Listados._Operador_Condicional.And, false);
            }
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Operario, "c", "operario", Listados._Operador_Condicional.And, false);

            // Filtro de opciones
            if (_Opciones.ContainsKey("lIncluirpendientese") && _Opcion_Logico("lIncluirpendientese", false) && _Filtros.ContainsKey("FechaHasta"))
            {
                // Applies only when the option is true and a FechaHasta filter exists. A header
                // then passes if c.Asi is empty or its fecha_fac is later than FechaHasta.
                lcFiltrosAux += " AND (c.Asi='' OR c.fecha_fac>" + DB.SQLString(_Filtros["FechaHasta"]) + ") ";
            }

            // Adds the currency restriction on c.divisa.
            lcFiltrosAux += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            //Filtros de documento (no tienen que ir en cláusula donde)
            string lcFiltroDoc = string.Empty;
            // The whole lcFiltroDoc string is handed to _MostrarComentarios, and the SQL it
            // returns is appended after all other conditions.
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, true);
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, true);
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, true);
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Listados._Operador_Condicional.And, false);
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Talla, "d", "talla", Listados._Operador_Condicional.And, false);
            lcFiltroDoc += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Color, "d", "color", Listados._Operador_Condicional.And, false);
            // With a last-sync date set, only lines whose modified value is on or after it are
            // included. This condition also travels through _MostrarComentarios.
            if (_Fecha_Ultima_Sincro != null)
            {
                lcFiltroDoc += " AND d.modified >= " + DB.SQLString(_Fecha_Ultima_Sincro) + " ";
            }

            // Line cost is coste times peso when peso is non-zero, otherwise coste times unidades.
            // For negative amounts the quantity is taken as absolute and the product is negated.
            // Example: importe 50, coste 4, unidades 3, peso 0 gives 12. Importe -50, coste 4,
            // unidades -3 gives -(4 * 3) = -12.
            string lcCoste = DB.SQLIif("d.importe>=0",
                "d.coste * " + DB.SQLIif("d.peso!=0", "d.peso",
                                         "d.unidades"), "-d.coste * " +
                                                        DB.SQLIif("d.peso!=0", DB.SQLAbs("d.peso"),
                                                                  DB.SQLAbs("d.unidades")));

            // The unit price is reported as D.PRECIO, before any discount.
            string ImporteSinDto = "D.PRECIO";
            string lcImporte = string.Empty;
            string lcImporteDiv = string.Empty;

            // In the true branch, the local amount is rounded to wn_decimales and the foreign
            // amount to the currency's DECIMALES, or 2 when that is null. Example: D.IMPORTE 200,
            // C.PRONTO 2.5, two decimals: 200 - ROUND(5.000, 2) = 195.00.
            if (!this._lIncluirDescuentoProntoPago)
            {
                lcImporte = "D.IMPORTE";
                lcImporteDiv = "D.IMPORTEDIV";
            }
            else
            {
                lcImporte = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                lcImporteDiv = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100," + DB.SQLNvl("M.DECIMALES", "2") + "), " + DB.SQLNvl("M.DECIMALES", "2") + ")";
            }
            // The margin percentage uses lcImporte, so it follows the C.PRONTO deduction when that
            // is active. Example: importe 200, cost 150 gives ((200 - 150) / 200) * 100 = 25. A
            // zero d.importe yields a zero literal instead, which avoids dividing by zero.
            string lcPrecioBenef = DB.SQLIif("d.importe!=0", string.Format(" (({0} - {1}) / {0})*100", lcImporte, lcCoste), " 0000000000000.0000") + " ";
            
            #endregion

            #region ComposiciÓn SQL corazón
            // nombre_articulo falls back to 50 spaces when d.definicion is null. The output
            // columns dto3 to dto6 hold the stored dto4 to dto7. beneficio_linea subtracts the
            // cost from the raw d.importe. Freight values default to 0 or an empty string when no
            // PORTESC row exists. facturado is true only when both c.factura and c.Asi are
            // non-empty, the same test the lFacturados option applies.
            lcQuery = " SELECT " + 
                        "c.empresa, " +
                        "c.fecha, " +
                        "c.numero as documento, " +
                        "c.proveedor as proveedor, " +
                        " cli.nombre as nombre_proveedor, " +
                        "c.factura, " +
                        "c.fecha_fac, " +
                        "c.operario, " +
                        "c.facturable, " +
                        "d.articulo, " +
                        "d.definicion, " +
                        DB.SQLNvl("d.definicion", "'" + new string(' ',50) + "'" ) + " as nombre_articulo,  " +
                        "d.talla, " +
                        "d.color, " +
                        "d.tipo_iva, " +
                        "d.peso, " +
                        "d.cajas, " +
                        "d.unidades, " +
                        ImporteSinDto + " as precio, " +
                        "d.dto1, " +
                        "d.dto2," + 
                        "d.dto4 as dto3, " +
                        "dto5 as dto4, " + 
                        "dto6 as dto5, " + 
                        "dto7 as dto6, " + 
                        "" + lcImporte + " as importe, " +            
                        "d.preciodiv AS divisa_precio, " +
                        "" + lcImporteDiv + " as divisa_importe, " +
                        Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                        "m.abrev, " + 
                        " tal.nombre as nombre_talla, " +
                        "col.nombre as nombre_color, " +
                        lcCoste + " as coste_linea, " +
                        "d.importe - " + lcCoste + " as beneficio_linea, " +
                        lcPrecioBenef + " as prcbenef_linea, " + 
                        "c.factura, " +
                        "c.recc, " +
                        "d.linia, " +
                        "c.facturable, " +
                        DB.SQLNvl("ag.nombre", DB.SQLString(string.Empty)) + " as nombre_agencia, " +
                        DB.SQLNvl("p.importe", 0) + " as portes, " +
                        DB.SQLNvl("tip.iva", 0) + " as iva_portes, " +
                        DB.SQLNvl("p.tipo_iva", DB.SQLString(string.Empty)) + " as tipo_iva_portes, " +
                        DB.SQLNvl("p.iva_inc", 0) + " as ivainc_portes, " +
                        "d.importe as importesiniva, " + 
                        DB.SQLNvl("cli.codpost", DB.SQLString(new string(' ', 10))) +  " as clicodpos, " +
                        DB.SQLNvl("cli.poblacion", DB.SQLString(new string(' ', 50))) + " as clipoblacion, " +
                        "c.empresa, " + 
                        " (case when c.factura <> '' And c.Asi <> '' then " + DB.SQLTrue() + " else " + DB.SQLFalse() + " end) as facturado  " +  //columna de facturado no eleminar
                        ", c.obra, obr.nombre as nombre_obra ";                        
            // When a breakdown is off, its columns are still selected as blank or zero constants,
            // so the result has the same shape either way. When it is on, the values come from the
            // COMSER or LTALBCO join added below.
            if (lDesglosarSeries) { lcQuery += ",COMSER.SERIE as NUMSERIE "; } else { lcQuery += ",'' as NUMSERIE "; }
            if (lDesglosarLotes) { lcQuery += ",LTALBCO.LOTE as NUMLOTE, LTALBCO.UNIDADES as UDSLOTE, LTALBCO.PESO as PESOLOTE "; } else { lcQuery += ",'' as NUMLOTE, 0 as UDSLOTE, 0 as PESOLOTE "; }
	        lcQuery += ", a.familia as familia, f.nombre as NOMBRE_FAMILIA ";
            // The guid and timestamp columns are selected only when _Incluir_GUIDS is true. They
            // are matched by the same flag in lcColumnas.
            lcQuery += _Incluir_GUIDS ? ", d.guid_id, d.created, d.modified " : ""; 
	        // Headers and lines match on empresa, proveedor and numero. The supplier join is
	        // inner, so lines whose supplier has no PROVEED row are dropped. Every other lookup is
	        // a left join that leaves its columns null when nothing matches. Sizes, colours and
	        // projects come from the COMUNES database.
	        lcQuery +=  " FROM " + DB.SQLDatabase("", "C_ALBCOM") + " c " +                                         
                        " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " d " +
                        " " +
                        " ON  c.empresa = d.empresa" +
                        " AND c.proveedor = d.proveedor" +
                        " AND c.numero = d.numero " +
                        " " +
                        " INNER JOIN " + DB.SQLDatabase("", "PROVEED") + " cli " +
                        " ON c.proveedor = cli.codigo " +
                        " " +
                        " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                        " ON d.articulo = a.codigo " +
                        " " +
                        " LEFT JOIN " + DB.SQLDatabase("", "FAMILIAS") + " f " +
                        " ON a.familia = f.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("", "PORTESC") + " p " +
                        " ON c.empresa = p.empresa " +
                        " AND c.numero = p.albaran " +
                        " AND c.proveedor = p.proveedor " +
                        " LEFT JOIN " + DB.SQLDatabase("", "TIPO_IVA") + " tip " +
                        " ON p.tipo_iva = tip.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("", "AGENCIA") + " ag " +
                        " ON p.agencia = ag.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("COMUNES", "TALLAS") + " tal " +
                        " ON d.talla = tal.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COLORES") + " col " +
                        " ON d.color = col.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("COMUNES", "OBRA") + " obr " +
                        " ON c.obra = obr.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("", "MONEDA") + " m " +                    
	                    " ON c.divisa = m.codigo ";
            // The serial join returns one result row per serial of a line, repeating the line's
            // other columns in each. prepararDatos later collapses these back to one row per line.
            if (lDesglosarSeries)
            {
                lcQuery += " LEFT JOIN " + DB.SQLDatabase("", "COMSER") + " COMSER ON c.EMPRESA = COMSER.EMPRESA AND c.NUMERO = COMSER.ALBARAN " +
                      "  AND c.PROVEEDOR = COMSER.PROVEEDOR AND d.LINIA = COMSER.LINEA ";
            }
            if (lDesglosarLotes)
            {
                // The lot join likewise returns one row per lot of a line. It is limited to
                // LTALBCO rows whose PERIODO equals the @EJERCICIO parameter.
                lcQuery += " LEFT JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + " LTALBCO ON c.EMPRESA = LTALBCO.EMPRESA AND c.NUMERO = LTALBCO.NUMERO " +
                     "  AND c.PROVEEDOR = LTALBCO.PROVEEDOR AND d.LINIA = LTALBCO.LINIA AND LTALBCO.PERIODO = @EJERCICIO ";
            }
            // _Consolida supplies the company condition that opens the WHERE clause. Every
            // condition appended afterwards starts with AND.
            lcQuery += "WHERE " + EW_GLOBAL._Consolida("c.Empresa");

            #endregion

            // With more than one exercise selected, only headers with traspejer = 0 are kept. With
            // one exercise, or none, this condition is not added.
            if (this._Ejercicios != null && this._Ejercicios.Length > 1)
            {
                lcQuery += " AND c.traspejer = 0 ";
            }

#region Opciones

            // lFacturados true keeps headers where both c.factura and c.Asi are non-empty. False
            // keeps headers where either one is empty. The two values therefore split headers into
            // complementary sets, and an absent option keeps both.
            _Opciones.TryGetValue("lFacturados", out loOpcion);
            //Opción facturados
            if (loOpcion != null)
            {
                if (Convert.ToBoolean(loOpcion))
                {
                    lcQuery += " And (c.factura <> '' And c.Asi <> '') ";
                }
                else
                {
                    lcQuery += " And (c.factura = '' or c.Asi = '') ";
                }
                loOpcion = null;
            }

            // lTraspasados compares c.Traspasado with the database's true or false literal. An
            // absent option applies no condition.
            _Opciones.TryGetValue("lTraspasados", out loOpcion);
            //Opción Traspasados
            if (loOpcion != null)
            {
                if (Convert.ToBoolean(loOpcion))
                {
                    lcQuery += " And c.Traspasado=" + DB.SQLTrue() + " ";
                }
                else
                {
                    lcQuery += " And c.Traspasado=" + DB.SQLFalse() + " ";
                }
                loOpcion = null;
            }
            // Because a is left-joined, lines without an ARTICULO row have a null a.lcolor and
            // fail this condition.
            if (_lSoloTyC)
            {
                lcQuery += " and a.lcolor = 1 ";
            }

            //Opción Sÿolo réscontadas(recontabilizadas)
            _Opciones.TryGetValue("nAcogidosNoAcogido", out loOpcion);

            if (loOpcion != null)
            {
                // Convert.ToInt16 throws for non-numeric values or values outside the Int16 range.
                int lnOpcion = Convert.ToInt16(loOpcion);
                loOpcion = null;
                // Value 0 keeps headers with Recc true and 1 keeps those with Recc false. Any
                // other value, such as 2, adds no condition.
                switch (lnOpcion)
                {
                    case 0:
                        //Recontabilizados
                        lcQuery += " And c.Recc =" + DB.SQLTrue() + " ";
                        break;
                    case 1:
                        //No Recontabilizados
                        lcQuery += " And c.Recc =" + DB.SQLFalse() + " ";
                        break;
                }
            }
#endregion

            // All filter fragments begin with AND, so appending them after the option conditions
            // changes only the SQL text, not the rows returned.
            lcQuery += lcFiltrosAux;
            lcQuery += lcNoHacerNada;

            //Comentario
            lcQuery += this._MostrarComentarios(lcFiltroDoc);

            //Ejecución sql
            DataTable ldtComprasDetalle = new DataTable();
            // Runs the query over the exercises in _Ejercicios. Later code reads an EJERCICIO
            // column from this table, although the SELECT does not list one.
            DB.SQLExecEjer(lcQuery, ref ldtComprasDetalle, this._Ejercicios);

            // The table returned by _FiltrarComentarios replaces the raw query result for every
            // later step.
            ldtComprasDetalle = _FiltrarComentarios(ldtComprasDetalle);

            //Columnas que iran en el dataTable final.
            string lcColumnas = "EJERCICIO,empresa,documento,linia,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,divisa,divisa_precio,precio,dto1,dto2,importe,divisa_importe,tipo_iva,facturable";
            lcColumnas += _Incluir_GUIDS ? ", guid_id, created, modified " : ""; 

            ColumnasDeDescuentoSegunConfiguracion(ref lcColumnas);

            // Without breakdown, the rows are only trimmed to lcColumnas, so each result row
            // becomes one output row.
            if (!lDesglosarSeries && !lDesglosarLotes)
            {
                // The trimmed table is returned as is, without grouping or inserted rows.
                _FilterDataTable(ref ldtComprasDetalle, lcColumnas);
            }
            else
            {
                if (lDesglosarSeries)
                {
                    lcColumnas += ",numserie,artserie";
                }
                if (lDesglosarLotes)
                {
                    lcColumnas += ",numlote,udslote,pesolote,artlote";
                }
                    
                // The grouped table has one row per line, so the repeated rows produced by the
                // serial and lot joins disappear. The detail is restored later as inserted rows.
                DataTable ldtAgrupado = prepararDatos(ldtComprasDetalle);

                //Optimizamos las consultas pidiéndo a la bd si el artículo es lote o serie solo una vez 
                //y con el agrupado que tenemos se mantiene sin mezclar lineas iguales.                    
                
                if (lDesglosarLotes)
					optimizacionLotes(ref ldtAgrupado);
                // optimizacionSeries runs after optimizacionLotes and copies its artlote values. A
                // step that does not run leaves its flag at the false set by prepararDatos.
                if (lDesglosarSeries)
				    optimizacionSeries(ref ldtAgrupado);

                // The list now includes the breakdown columns appended above.
                _FilterDataTable(ref ldtAgrupado, lcColumnas);

                //Stack de índices de líneas que debemos reinsertar para desglosar por múltiples series. En orden inverso para no afectar al insertar el resto de nuevos registros.
                Stack<int> lcStack = new Stack<int>();
                //diccionario de lineas con múltiples series para insertar.
                Dictionary<int, IEnumerable<DataRow>> diccionarioMultipleSeries = new Dictionary<int, IEnumerable<DataRow>>();
                //Lineas que tengan más de una serie
                List<int> listaMultipleSeries = new List<int>();


                // Collects, for each qualifying line, the insertion index and its matching serial
                // or lot rows. No rows are inserted during this loop, because that would change
                // the collection being enumerated.
                foreach (DataRow row in ldtAgrupado.Rows)
                {
                    string lcdocumento = Convert.ToString(row["documento"]);

                    // A row needs a documento and a linia. With only lots on, it also needs
                    // artlote. With only serials on, it needs artserie. With both on, the last two
                    // tests always pass, so every line is examined.
                    if (!string.IsNullOrWhiteSpace(lcdocumento) &&
                    row["linia"] != DBNull.Value &&
                         ((lDesglosarLotes == false || Convert.ToBoolean(row["artlote"]) || lDesglosarSeries) &&
                         (lDesglosarSeries == false || Convert.ToBoolean(row["artserie"]) || lDesglosarLotes)))
                    {                        
                        // The key values are read here, before documento and proveedor are cleared
                        // at the end of this block, because the raw lookup needs them.
                        int lnLinia = Convert.ToInt32(row["linia"]);
                        string lcproveedor = Convert.ToString(row["proveedor"]);
                        string lcEjercicio = Convert.ToString(row["EJERCICIO"]);

                        // Finds the raw rows of the same exercise, supplier, document and line
                        // that carry a serial or a lot, ordered with serial and lot descending.
                        // The query is deferred: it is stored in the dictionary and enumerated
                        // during insertion, against ldtComprasDetalle, which this loop does not
                        // change.
                        var lcItemsSeriesDuplicados = from dr in ldtComprasDetalle.AsEnumerable().Where(dr => dr.Field<string>("EJERCICIO") == lcEjercicio && dr.Field<string>("proveedor") == lcproveedor && dr.Field<string>("documento") == lcdocumento && dr.Field<int>("linia") == lnLinia && (!string.IsNullOrWhiteSpace(dr.Field<string>("numserie")) || !string.IsNullOrWhiteSpace(dr.Field<string>("numlote"))))
                                                      orderby dr.Field<string>("EJERCICIO"), dr.Field<string>("documento"), dr.Field<string>("proveedor"), dr.Field<int>("linia"), dr.Field<string>("numserie") descending, dr.Field<string>("numlote") descending
                                                      select dr;

                        if (lcItemsSeriesDuplicados.Any())
                        {
                            // Detail rows go directly below their line, hence IndexOf plus one.
                            int lnIndiceLinea = ldtAgrupado.Rows.IndexOf(row) + 1;

                            //Guardamos el indice de la linea que tiene que reinsertar
                            lcStack.Push(lnIndiceLinea);
                            //guardamos las series en el diccionario
                            diccionarioMultipleSeries.Add(lnIndiceLinea, lcItemsSeriesDuplicados);

                            // A line gets serial rows when serial breakdown is on and at least one
                            // match has a serial. Otherwise its matches become lot rows. So with
                            // both options on, a line with any serial gets no lot rows.
                            if (lDesglosarSeries)
                            {
                                if (lcItemsSeriesDuplicados.Any(loEle => string.IsNullOrWhiteSpace(loEle.Field<string>("numserie")) == false))
                                {
                                    listaMultipleSeries.Add(lnIndiceLinea);
                                }
                            }
                        }

                        //Limpiamos el numero de partida del datatable principal
                        row["documento"] = string.Empty;
                        // Cleared for every row that passes the test, whether or not any matches
                        // were found.
                        row["proveedor"] = string.Empty;
                    }
                }

                //solo se añade la columna serie al datatable si lo tiene el usuario
                if (lcStack != null || lcStack.Count > 0)
                {
                    if (lDesglosarSeries)
                    {
                        // The grouped projections contain no numserie or numlote field. They are
                        // added here as string columns before the inserted rows write to them.
                        ldtAgrupado.Columns.Add("numserie");
                    }
                    if (lDesglosarLotes)
                    {
                        ldtAgrupado.Columns.Add("numlote");
                    }
                }
                int lnIndice = 0;
                // Enumerating a Stack yields the last pushed index first, so lines are expanded
                // from the bottom up and the indexes still waiting stay valid. Example: lines at
                // rows 0 and 2, with two matches each, give indexes 3 then 1. Inserting at 3 and 4
                // leaves row 1 in place, then inserting at 1 and 2 shifts the later rows down.
                foreach (int linea in lcStack)
                {
                    lnIndice = linea;
                    foreach (DataRow serie in diccionarioMultipleSeries[linea])
                    {
                        if (listaMultipleSeries.Contains(linea))
                        {
                            // A serial row sets only numserie. All its other cells stay null.
                            DataRow newRowSerie = ldtAgrupado.NewRow();
                            newRowSerie["numserie"] = serie["numserie"];
                            //Lo insertamos en el index de la linea           
                            ldtAgrupado.Rows.InsertAt(newRowSerie, lnIndice);                            
                        }
                        else
                        {
                            // A lot row carries the lot code and overwrites unidades and peso with
                            // that lot's quantities from udslote and pesolote.
                            DataRow newRowLote = ldtAgrupado.NewRow();
                            newRowLote["numlote"] = serie["numlote"];
                            newRowLote["unidades"] = serie["udslote"];
                            newRowLote["peso"] = serie["pesolote"];
                            //Lo insertamos en el index de la linea           
                            ldtAgrupado.Rows.InsertAt(newRowLote, lnIndice);
                        }


                        // Moving the index forward places each match below the previous one,
                        // keeping the descending order of the lookup.
                        lnIndice++;
                    }
                }

                // sacamos la tabla ordenada
                ldtComprasDetalle = ldtAgrupado.DefaultView.ToTable();

            }

            // Returns either the trimmed raw result or the expanded grouped table.
            return ldtComprasDetalle;
        }

        /// <summary>
        /// Groups rows by EJERCICIO, documento, linia and proveedor. The serial and lot joins
        /// repeat a line's values in each of its rows, so each Max returns that shared value.
        /// Field&lt;int&gt;, Field&lt;decimal&gt; and Field&lt;DateTime&gt; throw
        /// InvalidCastException on DBNull, so these columns must be non-null.
        /// </summary>
        private static DataTable prepararDatos(DataTable ldtComprasDetalle)
        {
            DataTable ldtAgrupado;
            var datosAgrupados = from item in ldtComprasDetalle.AsEnumerable()
                                 group item by new { EJERCICIO = item.Field<string>("EJERCICIO"), documento = item.Field<string>("documento"), linia = item.Field<int>("linia"), proveedor = item.Field<string>("proveedor"), } into g
                                 select new
                                 {
                                     g.Key.EJERCICIO,
                                     g.Key.documento,
                                     g.Key.linia,
                                     fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                     g.Key.proveedor,
                                     nombre_proveedor = g.Max(y => y.Field<string>("nombre_proveedor")),
                                     articulo = g.Max(y => y.Field<string>("articulo")),
                                     definicion = g.Max(y => y.Field<string>("definicion")),
                                     nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                                     talla = g.Max(y => y.Field<string>("talla")),
                                     color = g.Max(y => y.Field<string>("color")),
                                     cajas = g.Max(y => y.Field<decimal>("cajas")),
                                     unidades = g.Max(y => y.Field<decimal>("unidades")),
                                     peso = g.Max(y => y.Field<decimal>("peso")), 
                                     precio = g.Max(y => y.Field<decimal>("precio")),
                                     dto1 = g.Max(y => y.Field<decimal>("dto1")),
                                     dto2 = g.Max(y => y.Field<decimal>("dto2")),
                                     dto3 = g.Max(y => y.Field<decimal>("dto3")),
                                     dto4 = g.Max(y => y.Field<decimal>("dto4")),
                                     dto5 = g.Max(y => y.Field<decimal>("dto5")),
                                     dto6 = g.Max(y => y.Field<decimal>("dto6")),
                                     tipo_iva = g.Max(y => y.Field<string>("tipo_iva")),
                                     importe = g.Max(y => y.Field<decimal>("importe")),
                                     divisa_precio = g.Max(y => y.Field<decimal>("divisa_precio")),
                                     divisa_importe = g.Max(y => y.Field<decimal>("divisa_importe")),
                                     divisa = g.Max(y => y.Field<string>("divisa"))
                                 };
            
            // artlote and artserie are added as expression columns fixed to false.
            // optimizacionLotes and optimizacionSeries replace them with plain values taken from
            // their lookups.
            ldtAgrupado = datosAgrupados.__CopyToDataTable();
            ldtAgrupado.Columns.Add(new DataColumn("artlote", typeof(System.Boolean), "false"));
            ldtAgrupado.Columns.Add(new DataColumn("artserie", typeof(System.Boolean), "false"));
            return ldtAgrupado;
        }

        /// <summary>
        /// Reads each article's venserie value from ARTICULO in the GESTION database, narrowed by
        /// the same article, family, subfamily and brand filters. It then left-joins that lookup to
        /// the grouped rows by article code. Lines whose article is not in the lookup keep their
        /// current artserie value. The projection becomes the caller's table through ref.
        /// </summary>
        private void optimizacionSeries(ref DataTable ldtAgrupado)
        {
            //PARA OPTIMIZAR EL TIEMPO DE CREAR LA TABLA, MUCHOS MENOS INSERTS A LA BASE DE DATOS.
            DataTable ldtSeries = new DataTable();
            string lcFiltrosAux = string.Empty;
            string lcQuery = string.Empty;
            lcQuery = " Select a.codigo as articulo, a.venserie as artserie ";
            lcQuery += " From " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
            lcQuery += " WHERE 1 = 1 ";
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);
            lcQuery += lcFiltrosAux;
            DB.SQLExec(lcQuery, ref ldtSeries);
            var serieQuery = from dades in ldtAgrupado.AsEnumerable()
                                  join aux in ldtSeries.AsEnumerable()
                                      on new { articulo = dades.Field<string>("articulo") }
                                      equals new { articulo = aux.Field<string>("articulo") }
                                      into leftJoin
                                  from series in leftJoin.DefaultIfEmpty()
                                  select new
                                  {
                                      EJERCICIO = dades.Field<string>("EJERCICIO"),
                                      documento = dades.Field<string>("documento"),
                                      linia = dades.Field<int>("linia"),
                                      fecha = dades.Field<DateTime>("fecha"),
                                      proveedor = dades.Field<string>("proveedor"),
                                      nombre_proveedor = dades.Field<string>("nombre_proveedor"),
                                      articulo = dades.Field<string>("articulo"),
                                      nombre_articulo = dades.Field<string>("nombre_articulo"),
                                      talla = dades.Field<string>("talla"),
                                      color = dades.Field<string>("color"),
                                      cajas = dades.Field<decimal>("cajas"),
                                      unidades = dades.Field<decimal>("unidades"),
                                      peso = dades.Field<decimal>("peso"),
                                      precio = dades.Field<decimal>("precio"),
                                      divisa_precio = dades.Field<decimal>("divisa_precio"),
                                      dto1 = dades.Field<decimal>("dto1"),
                                      dto2 = dades.Field<decimal>("dto2"),
                                      dto3 = dades.Field<decimal>("dto3"),
                                      dto4 = dades.Field<decimal>("dto4"),
                                      dto5 = dades.Field<decimal>("dto5"),
                                      dto6 = dades.Field<decimal>("dto6"),
                                      importe = dades.Field<decimal>("importe"),
                                      divisa_importe = dades.Field<decimal>("divisa_importe"),
                                      divisa = dades.Field<string>("divisa"),
                                      artlote = dades.Field<bool>("artlote"),
                                      artserie = series != null ? series.Field<bool>("artserie") : dades.Field<bool>("artserie")
                                  };
            // The new table holds only the fields listed in the projection. artlote is copied
            // unchanged from the previous table.
            ldtAgrupado = serieQuery.__CopyToDataTable();
        }

        /// <summary>
        /// Flags lot-controlled articles from ARTLOT.lote. Coalesce turns an article without an
        /// ARTLOT row into false. It uses the same four filters as the serial lookup. Lines with no
        /// lookup row keep their current artlote.
        /// </summary>
        private void optimizacionLotes(ref DataTable ldtAgrupado)
        {
            DataTable ldtLotes = new DataTable();
            string lcFiltrosAux = string.Empty;
            string lcQuery = string.Empty;
            lcQuery = " Select a.codigo as articulo, Coalesce(b.lote,cast(0 as bit)) as artlote ";
            lcQuery += " From " + DB.SQLDatabase("GESTION", "ARTICULO") + " a LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " b on a.codigo = b.articulo ";
            lcQuery += " WHERE 1 = 1 ";
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false);
            lcFiltrosAux += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);
            lcQuery += lcFiltrosAux;
            DB.SQLExec(lcQuery, ref ldtLotes);

            var loteQuery = from dades in ldtAgrupado.AsEnumerable()
                            join aux in ldtLotes.AsEnumerable()
                                on new { articulo = dades.Field<string>("articulo") }
                                equals new { articulo = aux.Field<string>("articulo") }
                                into leftJoin
                            from lotes in leftJoin.DefaultIfEmpty()
                            select new
                            {
                                EJERCICIO = dades.Field<string>("EJERCICIO"),
                                documento = dades.Field<string>("documento"),
                                linia = dades.Field<int>("linia"),
                                fecha = dades.Field<DateTime>("fecha"),
                                proveedor = dades.Field<string>("proveedor"),
                                nombre_proveedor = dades.Field<string>("nombre_proveedor"),
                                articulo = dades.Field<string>("articulo"),
                                nombre_articulo = dades.Field<string>("nombre_articulo"),
                                talla = dades.Field<string>("talla"),
                                color = dades.Field<string>("color"),
                                cajas = dades.Field<decimal>("cajas"),
                                unidades = dades.Field<decimal>("unidades"),
                                peso = dades.Field<decimal>("peso"),
                                precio = dades.Field<decimal>("precio"),
                                divisa_precio = dades.Field<decimal>("divisa_precio"),
                                dto1 = dades.Field<decimal>("dto1"),
                                dto2 = dades.Field<decimal>("dto2"),
                                dto3 = dades.Field<decimal>("dto3"),
                                dto4 = dades.Field<decimal>("dto4"),
                                dto5 = dades.Field<decimal>("dto5"),
                                dto6 = dades.Field<decimal>("dto6"),
                                importe = dades.Field<decimal>("importe"),
                                divisa_importe = dades.Field<decimal>("divisa_importe"),
                                divisa = dades.Field<string>("divisa"),
                                artlote = lotes != null ? lotes.Field<bool>("artlote") : dades.Field<bool>("artlote"),
                                artserie = dades.Field<bool>("artserie")
                            };
            // The rebuilt table replaces ldtAgrupado through ref. artserie is carried over
            // unchanged.
            ldtAgrupado = loteQuery.__CopyToDataTable();
        }

        #endregion
    
    

        /// <summary>
        /// Runs the base defaults first. It then shows the serial checkbox only when _lUsaSeries is
        /// true and the lot checkbox only when _lUsaLotes is true. A checkbox missing from
        /// toControlsOpciones is skipped.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //Miramos si ha sido creado el control para marcar si tiene o no acceso a series.
            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseSeries))
            {
                ewcheckbox lewControlDesgloseSeries = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseSeries];

                // The chained assignment gives Visible and Enabled the same value, so a hidden
                // checkbox is also disabled.
                lewControlDesgloseSeries.Enabled = lewControlDesgloseSeries.Visible = _lUsaSeries;
            }

            if (toControlsOpciones.ContainsKey(lcNombreControlDesgloseLotes))
            {
                ewcheckbox lewControlDesgloseLotes = (ewcheckbox)toControlsOpciones[lcNombreControlDesgloseLotes];

                lewControlDesgloseLotes.Enabled = lewControlDesgloseLotes.Visible = _lUsaLotes;
                // The label uses the lowercased name from getNombreLotes, for example "Desglosar
                // partida" or "Desglosar lote".
                lewControlDesgloseLotes.Text = "Desglosar " + getNombreLotes();
            }
        }

        /// <summary>
        /// Fails, setting _Error_Message, when either breakdown checkbox is checked while the
        /// show-lines checkbox is not. A control missing from the dictionary counts as unchecked,
        /// so a checked breakdown with no show-lines control also fails.
        /// </summary>
        public override bool _Valid()
        {
            if ((checkboxMarcado(lcNombreControlDesgloseSeries) && !checkboxMarcado(lcNombreControlDesglose)) || (checkboxMarcado(lcNombreControlDesgloseLotes) && !checkboxMarcado(lcNombreControlDesglose)))
            {
                _Error_Message = "Las opciones de desglose requieren tener la opción de mostrar líneas activa.";
                return false;
            }

            return true;
        }

        private bool checkboxMarcado(string tcNombreControl)
        {
            // Reads the inherited diccionarioControlesOpciones. The cast throws if the control
            // stored under that key is not an ewcheckbox.
            return diccionarioControlesOpciones.ContainsKey(tcNombreControl) && ((ewcheckbox)diccionarioControlesOpciones[tcNombreControl]).Checked;
        }

        /// <summary>
        /// Returns "partida" when wl_torbetro is set. Otherwise it returns the lot module's own
        /// definition, or "lote" if the module is off. The result is always lowercased and trimmed.
        /// </summary>
        private string getNombreLotes()
        {
            string lcNombreLotes = "Lote";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                lcNombreLotes = "Partida";
            }
            else if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                // _Definicion is reached only when wl_torbetro is false and the lot module is on.
                lcNombreLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion;
            }

            return lcNombreLotes.ToLower().Trim();
        }
    }
}
