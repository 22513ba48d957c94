/*
 * Builds a purchase price listing in one of three modes, chosen by the integer option
 * nUltimocostePrecio: 0 shows each article's last cost, 1 shows an average price taken from a
 * stock valuation, and 2 shows the supplier tariff rows of referpro with discounts and currency.
 * _Valid refuses supplier or foreign-currency filters in modes 0 and 1. _DataTable then runs the
 * matching query and, when ordering by family, groups the rows by family. The same option drives
 * the report columns, captions, widths, report file and hidden discount columns, so all of them
 * follow the mode the data was built in.
 */
using log4net;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class TarifasCompra : brinoria.listados.Clases.ListadosCompra
    {
        /// <summary>
        /// Number of discounts in use. _DataTable reads it from wn_cAlbDtos on each run; until then
        /// it keeps 2. _GetDeleteColumnsList uses it to hide unused discount columns.
        /// </summary>
        private int lnvAlbDtos = 2;

        public override bool _Valid()
        {
            // Because && binds tighter than ||, a supplier filter counts when ProveedorUnico is
            // non-blank, or when ProveedorDesde or ProveedorHasta merely exists as a key, whatever
            // its value.
            if (this._Filtros.ContainsKey("ProveedorUnico") && !string.IsNullOrWhiteSpace(Convert.ToString(this._Filtros["ProveedorUnico"])) || this._Filtros.ContainsKey("ProveedorDesde") || this._Filtros.ContainsKey("ProveedorHasta"))
            {
                // The mode 0 and 1 query applies no supplier filter, so a supplier filter is
                // refused there; only mode 2 filters on p.codigo.
                if (this._Opcion_Entero("nUltimocostePrecio", 0) == 0 || this._Opcion_Entero("nUltimocostePrecio", 0) == 1)
                {
                    this._Error_Message = "No se puede filtrar por proveedor si queremos mostrar la opción de Ultimo precio de coste o Precio medio de coste de los artículos ";
                    return false;
                }
            }

            // Another currency counts as requested when all currencies are selected, or when a
            // specific one differs from the trimmed company currency wc_moneda. Only mode 2
            // filters by currency (ObtenerFiltroDivisa on r.moneda), so modes 0 and 1 fail here.
            if (this._DivisaConfig._DivisaTodas || (!this._DivisaConfig._DivisaTodas && this._DivisaConfig._DivisaEspecifica && this._DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
            {
                if (this._Opcion_Entero("nUltimocostePrecio", 0) == 0 || this._Opcion_Entero("nUltimocostePrecio", 0) == 1)
                {
                    this._Error_Message = "Sólo se puede seleccionar la divisa diferente a la de la empresa en la opción Tarifa Proveedor";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The getter always builds this one fixed button, keyed Articulo, which _Navigate handles;
        /// the setter only forwards to the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Articulo", "Ver artículo" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == "Articulo")
            {
                // Opens the article screen for the clicked row's ARTICULO value. Both queries
                // expose that column: modes 0 and 1 as an alias of a.codigo, mode 2 as r.articulo.
                this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { Convert.ToString(trRowList["ARTICULO"]) }, null);
            }
        }

        public override DataTable _DataTable()
        {
            DataTable ldtResult = new DataTable();
            // Read before the query so that later calls to _GetDeleteColumnsList see the current
            // discount count.
            this.lnvAlbDtos = Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetVariable("wn_cAlbDtos"));

            // Any mode other than 0, 1 or 2 leaves ldtResult as an empty table with no columns.
            switch (this._Opcion_Entero("nUltimocostePrecio", 0))
            {
                case 0:
                    this.ConsultaUltimoMedioPrecio(false, ref ldtResult);
                    break;
                case 1:
                    this.ConsultaUltimoMedioPrecio(true, ref ldtResult);
                    break;
                case 2:
                    this.ConsultaTarifaProveedor(ref ldtResult);                    
                    break;
            }

            // Grouping works on the familia and nombrefam columns that both queries select; when
            // this option is on, both queries also sort by family first.
            if (this._Opcion_Logico("lOrdenadoporfamilia", false))
            {
                List<string> lcGrupoList = new List<string>() { "familia" };
                List<string> lcTitulos = new List<string>() { "nombrefam" };
                List<string> laSumaHoriz = new List<string>() { };
                ldtResult = ldtResult.__Agrupar(lcGrupoList, lcTitulos, laSumaHoriz, false, "titulo", false, "");
                // __Agrupar is asked to write its group text into titulo, which is not a report
                // column. Copying it into nomarticulo shows it under the definition caption; rows
                // with a blank titulo keep their article name.
                foreach (DataRow ldrFilaFamilia in ldtResult.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFilaFamilia["titulo"])))
                    {
                        ldrFilaFamilia["nomarticulo"] = ldrFilaFamilia["titulo"];
                    }
                }
            }
            return ldtResult;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilt on every read. Each entry maps a report column to a database, a table
                // and a key field: articulo always, and proveedor, talla and color only in the
                // tariff layout.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                List<string> lastrReturn;
                // Modes 0 and 1 share one column set, with pmcom1 holding whichever price was
                // chosen; any other value gets the tariff layout.
                if (this._Opcion_Entero("nUltimocostePrecio", 0) == 0 || this._Opcion_Entero("nUltimocostePrecio", 0) == 1)
                    lastrReturn = new List<string>() { "articulo", "nomarticulo", "pmcom1", "ult_fecha" };
                else
                {
                    _dicDefEntidades.Add("proveedor", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("talla", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("color", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // dto3 is listed here, but _GetDeleteColumnsList always hides it in mode 2.
                    lastrReturn = new List<string>() { "articulo", "nomarticulo", "proveedor", "nombre_proveedor", "referencia", "talla", "color", "pcompra", "divisa", "dto1", "dto2", "dto3", "dto4", "dto5", "dto6", "dto7", "coste", "divisa_coste", "fecha_ult" };
                }

                return lastrReturn;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            switch (this._Opcion_Entero("nUltimocostePrecio", 0))
            {
                case 0:
                    tldTranslate = new Dictionary<string, string>()
                    {
                        { "articulo", "artículo" },
                        { "nomarticulo", "Definición" },                        
                        { "pmcom1", "Precio último" },
                        { "ult_fecha", "Ult. compra" }
                    };
                    // Modes 0 and 1 also add a report filter line naming which price pmcom1 holds.
                    this._AddFilterReport("DefPrecio", "Precio último", reports.FilterReportBase.TypeFilter.Especial);
                    break;

                case 1:
                    tldTranslate = new Dictionary<string, string>()
                    {
                        { "articulo", "artículo" },
                        { "nomarticulo", "Definición" },                        
                        { "pmcom1", "Precio medio" },
                        { "ult_fecha", "Ult. compra" }
                    };
                    this._AddFilterReport("DefPrecio", "Precio medio", reports.FilterReportBase.TypeFilter.Especial);
                    break;

                case 2:
                    // With dto3 always hidden, dto4 to dto7 are captioned Dto. 3 to Dto. 6, so the
                    // shown discounts number consecutively.
                    tldTranslate = new Dictionary<string, string>()
                    {
                        { "articulo", "artículo" },
                        { "nomarticulo", "Definición" },
                        { "proveedor", "Proveedor" },
                        { "pcompra", "Tarifa" },
                        { "coste", "Coste" },
                        { "divisa_coste", "@Coste " + this._DivisaConfig.ObtenerSimboloDivisa() },                        
                        { "fecha_ult", "Últ. compra" },
                        { "dto4", "Dto. 3" },
                        { "dto5", "Dto. 4" },
                        { "dto6", "Dto. 5" },
                        { "dto7", "Dto. 6" }
                    };
                    break;
            }
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldicTranslate = new Dictionary<string, int>();
            // Only the tariff layout gets wider name columns; modes 0 and 1 pass an empty map to
            // the base.
            if (this._Opcion_Entero("nUltimocostePrecio", 0) != 0 && this._Opcion_Entero("nUltimocostePrecio", 0) != 1)
            {
                ldicTranslate.Add("nombre_proveedor", 220);
                ldicTranslate.Add("nomarticulo", 220);
            }

            base._SetColumnWidth(ldicTranslate);
        }

        public override void _SetColumnMasks()
        {
            // Tariff prices (pcompra, divisa_coste) use the price mask of the selected currency,
            // while pmcom1 and coste use the general price mask. Each check skips columns absent
            // in the current mode.
            if (this._Resultados.Columns.Contains("pcompra"))
            {
                this._Resultados.Columns["pcompra"].ExtendedProperties.Add("Mascara", this._DivisaConfig._DivisaMascaraPrecio);
            }
            if (this._Resultados.Columns.Contains("divisa_coste"))
            {
                this._Resultados.Columns["divisa_coste"].ExtendedProperties.Add("Mascara", this._DivisaConfig._DivisaMascaraPrecio);
            }
            if (this._Resultados.Columns.Contains("pmcom1"))
            {
                this._Resultados.Columns["pmcom1"].ExtendedProperties.Add("Mascara", this._Mascara_Precios);
            }
            if (this._Resultados.Columns.Contains("coste"))
            {
                this._Resultados.Columns["coste"].ExtendedProperties.Add("Mascara", this._Mascara_Precios);
            }
            base._SetColumnMasks();
        }

        public override string _ReportFile
        {
            get
            {
                // Article-only layout for modes 0 and 1, supplier-reference layout for any other
                // value.
                if (this._Opcion_Entero("nUltimocostePrecio", 0) == 0 || this._Opcion_Entero("nUltimocostePrecio", 0) == 1)
                {
                    return "tarifas_compra_opc_articulo.report";
                }
                else
                {
                    return "tarifas_compra_opc_referpro.report";
                }
            }
        }

        // Llamadas a estas funciones deben hacerse dentro de _filtro_ Where
        private string QuitarArticulosSinCompras(string tcCampo)
        {
            // Returns an AND fragment that keeps only articles appearing in d_albcom under the
            // consolidated company condition, with the article filter also applied inside the
            // subquery; GROUP BY lists each article once. Both callers append it after WHERE 1 =
            // 1.
            return " AND " + tcCampo + " IN (SELECT articulo "
                          + " FROM " + brinoria.db.DB.SQLDatabase("d_albcom") + " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("empresa") + _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "", "articulo")
                          + " GROUP BY articulo)";
        }

        private void ConsultaTarifaProveedor(ref DataTable ldtResult)
        {
            string lcSql = string.Empty;

            // The LEFT JOINs keep a tariff row even when no article, family, currency or supplier
            // matches; m.grantotal comes back as mascara.
            lcSql = "SELECT r.articulo,r.proveedor,p.nombre as nombre_proveedor, r.pcompra,r.dto1,r.dto2,r.dto3,r.dto4,r.dto5,r.dto6,r.dto7,r.gasto, r.fecha_ult," + Divisa._ObtenerSqlDivisa("m", "divisa") + ", r.referencia,m.grantotal as mascara, a.codigo,a.nombre as nomarticulo,a.marca,a.familia,a.baja, f.nombre as nombrefam, r.talla ,r.color, r.coste, r.c_base AS divisa_coste"
                     + " FROM ((((" + brinoria.db.DB.SQLDatabase("referpro") + " AS r LEFT JOIN " + brinoria.db.DB.SQLDatabase("articulo") + " AS a ON a.codigo=r.articulo)"
                     + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("familias") + " AS f ON a.familia=f.codigo) LEFT JOIN " + brinoria.db.DB.SQLDatabase("moneda") + " AS m ON r.moneda=m.codigo) "
                     + " LEFT JOIN " + brinoria.db.DB.SQLDatabase("proveed") + " AS p ON p.codigo=r.proveedor)"                     
                     + " WHERE 1=1 ";

            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "p", "codigo");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "r", "talla");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "r", "color");

            // This currency filter on r.moneda is what lets mode 2 show tariffs in other
            // currencies.
            lcSql += this._DivisaConfig.ObtenerFiltroDivisa("moneda", "r");

            if (!_Opcion_Logico("lIncluirarticulosde", false))            
            {
                // A row whose article is missing has a NULL a.baja, so this condition drops such
                // rows too.
                lcSql += " AND a.baja = 0 ";
            }

            if (!_Opcion_Logico("lIncluirarticulossi", false))            
            {
                lcSql += this.QuitarArticulosSinCompras("r.articulo");
            }

            lcSql += " ORDER BY ";
            // The four option combinations sort by code, by name, by family then code, or by
            // family then name. The family-first orders keep each family's rows together for the
            // grouping in _DataTable.
            if (!this._Opcion_Logico("lOrdenadoporfamilia", false) && !this._Opcion_Logico("lOrdenalfabetico", false))
            {
                lcSql += "r.articulo";
            }
            else
                if (!this._Opcion_Logico("lOrdenadoporfamilia", false) && this._Opcion_Logico("lOrdenalfabetico", false))
            {
                lcSql += "a.nombre";
            }
            else
                    if (this._Opcion_Logico("lOrdenadoporfamilia", false) && !this._Opcion_Logico("lOrdenalfabetico", false))
            {
                lcSql += "a.familia, r.articulo";
            }
            else
                        if (this._Opcion_Logico("lOrdenadoporfamilia", false) && this._Opcion_Logico("lOrdenalfabetico", false))
            {
                lcSql += "a.familia, a.nombre";
            }

            // SQLExec fills ldtResult, which reaches _DataTable through ref.
            brinoria.db.DB.SQLExec(lcSql, ref ldtResult);
        }

        private void ConsultaUltimoMedioPrecio(bool lbPrecioMedio, ref DataTable ldtResult)
        {
            string lcSql = string.Empty;
            
            // Reads both cost_ult1 and pmcom1; pmcom1 is later overwritten with the chosen price.
            lcSql = "SELECT a.codigo as articulo,a.nombre as nomarticulo,a.familia,f.nombre as nombrefam,a.marca, a.cost_ult1,a.ult_fecha,a.pmcom1,a.baja FROM "
                    + brinoria.db.DB.SQLDatabase("articulo") + " AS a LEFT JOIN "
                    + brinoria.db.DB.SQLDatabase("familias") + " AS f ON a.familia = f.codigo LEFT JOIN "
                    + brinoria.db.DB.SQLDatabase("comunes","art_tall") + " AS at ON at.articulo = a.codigo LEFT JOIN "
                    + brinoria.db.DB.SQLDatabase("comunes","art_colo") + " AS ac ON ac.articulo = a.codigo ";

            lcSql += "WHERE 1 = 1 ";
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "at", "talla");
            lcSql += _Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "ac", "color");

            if (!_Opcion_Logico("lIncluirarticulosde", false))            
            {
                lcSql += " AND a.baja = 0 ";
            }

            if (!_Opcion_Logico("lIncluirarticulossi", false))            
            {
                lcSql += this.QuitarArticulosSinCompras("a.codigo");                
            }

            // Grouping on every selected column folds those repeated rows back into one row per
            // article.
            lcSql += " GROUP BY a.codigo, a.nombre, a.familia, f.nombre, a.marca, a.cost_ult1, a.ult_fecha, a.pmcom1, a.baja ";

            lcSql += " ORDER BY ";
            if(!this._Opcion_Logico("lOrdenadoporfamilia",false) && !this._Opcion_Logico("lOrdenalfabetico",false))
            {
                lcSql += "a.codigo";
            }
            else
                if(!this._Opcion_Logico("lOrdenadoporfamilia",false) && this._Opcion_Logico("lOrdenalfabetico",false))
            {
                lcSql += "a.nombre";
            }
            else
                    if(this._Opcion_Logico("lOrdenadoporfamilia",false) && !this._Opcion_Logico("lOrdenalfabetico",false))
            {
                lcSql += "a.familia, a.codigo";
            }
            else
                        if(this._Opcion_Logico("lOrdenadoporfamilia",false) && this._Opcion_Logico("lOrdenalfabetico",false))
            {
                lcSql += "a.familia, a.nombre";
            }

            brinoria.db.DB.SQLExec(lcSql, ref ldtResult);

            // In mode 1 the price comes from a stock valuation run for today, with
            // lCalculodelprecio on and nMediostockUltimoc set to 0.
            if (this._Opcion_Entero("nUltimocostePrecio", 0) == 1)
            {
                // Average prices are rounded to the decimals of the mask keyed wc_precioven.
                string lcMascaraPrecio = new ewMascara(Convert.ToString(brinoria.@global.EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven)))._Mascara_Net;

                DataTable ldtValoracion = new DataTable();
                ValoracionStock loValStock = new ValoracionStock();
                // The valuation is given this listing's own filter dictionary, not a copy, so the
                // FechaUnico entry also ends up in this listing's filters.
                loValStock._Filtros = this._Filtros;
                loValStock._Filtros.Add("FechaUnico", DateTime.Today.ToString("dd/MM/yyyy"));                
                loValStock._Opciones.Add("lCalculodelprecio", true);
                loValStock._Opciones.Add("nMediostockUltimoc", 0);

                ldtValoracion = loValStock._DataTable();
                // Case-sensitive matching makes the Select below compare article codes exactly.
                ldtValoracion.CaseSensitive = true;

                foreach (DataRow ldrFilaResult in ldtResult.Rows)
                {
                    // The code is trimmed and its single quotes are doubled so that it forms a
                    // valid string literal in the Select expression.
                    DataRow[] ldrFilavaloracion = ldtValoracion.Select("articulo = '" + Convert.ToString(ldrFilaResult["articulo"]).Trim().Replace("'", "''") + "'");
                    if (ldrFilavaloracion.Length > 0)
                    {
                        // With a positive peso and non-zero unidades, the price is scaled by peso
                        // per unit and rounded. For example, precio 2.50, peso 12 and unidades 10
                        // give 2.50 * 12 / 10 = 3.00. Otherwise precio is used as is, and articles
                        // missing from the valuation keep pmcom1 from the article table.
                        if (Convert.ToDecimal(ldrFilavaloracion[0]["peso"]) > 0 && Convert.ToDecimal(ldrFilavaloracion[0]["unidades"]) != 0)
                        {
                            Decimal ldcMedioPrecio = Convert.ToDecimal(ldrFilavaloracion[0]["precio"]) * Convert.ToDecimal(ldrFilavaloracion[0]["peso"]) / Convert.ToDecimal(ldrFilavaloracion[0]["unidades"]);
                            ldcMedioPrecio = FUNCTIONS._Round(ldcMedioPrecio, Divisa._Decimals_Mascara(lcMascaraPrecio));
                            ldrFilaResult["pmcom1"] = ldcMedioPrecio;
                        }
                        else
                        {
                            ldrFilaResult["pmcom1"] = ldrFilavaloracion[0]["precio"];
                        }
                    }
                }
            }
            else
            {
                foreach (DataRow ldrFilaResult in ldtResult.Rows)
                {
                    // In the other modes pmcom1 takes cost_ult1, so every mode shows its price in
                    // the same column.
                    ldrFilaResult["pmcom1"] = ldrFilaResult["cost_ult1"];
                }
            }
        }

        public override List<string> _GetDeleteColumnsList()
        {
            List<string> llstReturn = base._GetDeleteColumnsList();
            if(this._Opcion_Entero("nUltimocostePrecio", 0) == 2)
            {
                // First every dto1 to dto7 entry is taken out of the base list. Then discounts are
                // hidden by count: dto7 below 6, dto6 below 5, dto5 below 4, dto4 below 3, and
                // dto3 always. For example, lnvAlbDtos 4 hides dto3, dto6 and dto7, leaving dto1,
                // dto2, dto4 and dto5, captioned as four discounts.
                for (int j = 1; j < 8; j++)
                {
                    if (llstReturn.IndexOf("dto" + j.ToString().Trim()) != -1)
                        llstReturn.RemoveAt(llstReturn.IndexOf("dto" + j.ToString().Trim()));
                }

                if (this.lnvAlbDtos < 6)
                {
                    llstReturn.Add("dto7");
                }

                if (this.lnvAlbDtos < 5)
                {
                    llstReturn.Add("dto6");
                }

                if (this.lnvAlbDtos < 4)
                {
                    llstReturn.Add("dto5");
                }

                if (this.lnvAlbDtos < 3)
                {
                    llstReturn.Add("dto4");
                }

                llstReturn.Add("dto3");
            }
            return llstReturn;
        }
    }
}
