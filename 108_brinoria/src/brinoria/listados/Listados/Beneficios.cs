/*
 * Builds a profit report: for each family, subfamily or brand, and optionally for each article
 * inside it, it sums units and amounts bought, sold and optionally held as initial stock, plus the
 * cost of sales, the profit and the profit percentage. DeterminarAgrupacion reads the report
 * options into fields that both _ReportColumns and _DataTable depend on, so each of them calls it
 * before use. _DataTable sends one SQL statement that joins purchase lines, sale lines and
 * optional initial-stock rows through UNION ALL and sums them per group and article. It then
 * regroups the rows in memory, adds totals, the percentage and the title column, and removes the
 * initial-stock columns when they are not requested.
 */
#region Librerias
using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using Clases = brinoria.listados.Clases;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;

#endregion Librerias

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report class plugged into the Clases.Listados base: the base reads the report file, column
    /// list, captions and masks from these overrides, and the rows come from _DataTable.
    /// </summary>
    public class Beneficios : Clases.Listados
    {
    
        #region Definiciones
            /// <summary>
            /// True when each article gets its own row under its group; this changes the entity
            /// definitions, the column list and the in-memory grouping in _DataTable.
            /// </summary>
            private bool    _lDesglosarArticulo;
            /// <summary>
            /// True when initial stock is added as a third source; when false, the UniIni and
            /// ImpIni columns are left out of the column list and removed from the result.
            /// </summary>
            private bool    _lMostrarStockInicial;
            /// <summary>
            /// Grouping level: 2 groups by brand, 1 by subfamily, and 0 or any other value by
            /// family.
            /// </summary>
            private int     _nTipoAgrupacion;
            /// <summary>
            /// Read once when the object is built; in the sales branch it decides whether cost uses
            /// weight instead of units when a line has a weight.
            /// </summary>
            private bool    _lPeso                  = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            /// <summary>
            /// When true, the obra filter is applied to the purchase and sales branches but not to
            /// the initial-stock branch.
            /// </summary>
            private bool    _lObra                  = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        #endregion Definiciones    
    	
    	#region Properties/Procedures/Functions/Methods

        //-----------------------------------------------------------------------
        // _ReportFile
        //-----------------------------------------------------------------------
        public override string _ReportFile
        {
    		// Report layout file used to print this listing.
    		get{return "list_beneficios.report";}
        }
		
        //-----------------------------------------------------------------------
        // _ReportColumns
        //-----------------------------------------------------------------------
        public override List<string> _ReportColumns { 
        	// Reading this property has side effects: it re-reads the options and rebuilds
        	// _dicDefEntidades, so the list always matches the current options.
        	get{
                List<string> lstCols = new List<string>();
                // The dictionary is created again on every read, so reading the property twice
                // does not make Dictionary.Add throw on a duplicate key.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad> { };
                DeterminarAgrupacion();
                // The group code is registered under "codtitulo" when articles are broken out and
                // under "codigo" otherwise; "articulo" is a separate key, so the two never
                // collide.
                string campoGrupo = _lDesglosarArticulo ? "codtitulo" : "codigo";

                // Links the group code to the MARCAS, SUBFAM or FAMILIAS table, using the same
                // cases as the grouping switch in _DataTable so that both always agree.
                switch (_nTipoAgrupacion)
                {
                    case 2:
                        _dicDefEntidades.Add(campoGrupo,
                                                new Clases.DefEntidad()
                                                            {
                                                                _DB = "GESTION",
                                                                _Tabla = "MARCAS",
                                                                _Campo = "CODIGO",
                                                                _Relacion = "",
                                                                _Empresa = false
                                                            });
                        break;
                    case 1:
                        _dicDefEntidades.Add(campoGrupo,
                                                new Clases.DefEntidad()
                                                {
                                                    _DB = "GESTION",
                                                    _Tabla = "SUBFAM",
                                                    _Campo = "CODIGO",
                                                    _Relacion = "",
                                                    _Empresa = false
                                                });
                        break;
                    case 0:
                    default:
                        _dicDefEntidades.Add(campoGrupo,
                                                new Clases.DefEntidad()
                                                {
                                                    _DB = "GESTION",
                                                    _Tabla = "FAMILIAS",
                                                    _Campo = "CODIGO",
                                                    _Relacion = "",
                                                    _Empresa = false
                                                });
                        break;
                }

                //CABECERA
                lstCols.Add("titulo"); 
                // The article columns and their entity definition exist only in the per-article
                // layout, matching the articulo and nombre_articulo fields projected in
                // _DataTable.
                if (_lDesglosarArticulo)
                {
                    _dicDefEntidades.Add("articulo",
                                        new Clases.DefEntidad()
                                        {
                                            _DB = "GESTION",
                                            _Tabla = "ARTICULO",
                                            _Campo = "CODIGO",
                                            _Relacion = "",
                                            _Empresa = false
                                        });
                    lstCols.Add("articulo"); 
                    lstCols.Add("nombre_articulo");
                }
                // UniIni and ImpIni are listed only with initial stock, since _DataTable removes
                // those columns from the table otherwise.
                if (_lMostrarStockInicial)
                {
                    lstCols.Add("UniIni");
                }
                lstCols.Add("UniCom");
                lstCols.Add("UniVen");
                if (_lMostrarStockInicial)
                {
                    lstCols.Add("ImpIni");
                }
                lstCols.Add("ImpCom");
                lstCols.Add("ImpVen");
                lstCols.Add("Coste");
                lstCols.Add("Beneficio");
                lstCols.Add("Tpc_Beneficio");

                return lstCols;
    		}
    	}    	
		
        //-----------------------------------------------------------------------
        // _SetColumnsCaptions
        // PRO: Establece los títulos (Captions) de la tabla temporal _Resultados
        //      en su propiedad ExtendedProperties
        //-----------------------------------------------------------------------
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Keys are lowercase column names mapped to display captions; the tldTranslate
            // argument is not passed on, so the base receives only this dictionary.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            
            dic.Add("titulo",               "Código"                                                                                                       );
            dic.Add("uniini",               "Unidades inicial"                                                                                             );
            dic.Add("unicom",               "Unidades compra"                                                                                              );
            dic.Add("univen",               "Unidades venta"                                                                                               );
            dic.Add("impini",               "Importe inicial"                                                                                              );
            dic.Add("impcom",               "Importe compras"                                                                                              );
            dic.Add("impven",               "Importe ventas"                                                                                               );
            dic.Add("coste",                "Coste"                                                                                                        );
            dic.Add("beneficio",            "Beneficio"                                                                                                    );
            dic.Add("tpc_beneficio",        "% Beneficio"                                                                                                  );
            
            // The base class stores these captions on the _Resultados columns.
            base._SetColumnCaptions(dic);
        }
        
        //-----------------------------------------------------------------------
        // _SetColumnsMasks
        // PRO: Establece las mascaras de las columnas de la tabla temporal _Resultados
        //      en su propiedad ExtendedProperties
        //-----------------------------------------------------------------------
        public override void _SetColumnMasks()
        {
            // Masks can only be set once a result table exists.
            if (_Resultados == null)
                return;

            // ExtendedProperties.Add throws if a column already has a "Mascara" key, so this
            // should run once per result table.
            foreach (DataColumn col in _Resultados.Columns)
            {
                // Matching uses the exact, case-sensitive column names that _DataTable produces;
                // columns not listed here get no mask from this switch.
                switch (col.ColumnName.ToString().Trim())
                {
				    case "UniIni":
				    case "UniCom":
				    case "UniVen":
				        // Unit quantities use the unit mask, amounts and profit use the amount
				        // mask, and the percentage uses the percent mask.
				        col.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
				        break;
				    case "ImpIni":
				    case "ImpCom":
				    case "ImpVen":
                    case "Beneficio":
                        col.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
				    case "Tpc_Beneficio":
				        col.ExtendedProperties.Add("Mascara", _Mascara_TPC);
				        break;
                } //~switch
            } //~foreach
                
            // Called after the local masks so the base can finish the columns.
            base._SetColumnMasks();        
        }
    	#endregion Properties/Procedures/Functions/Methods

        /// <summary>
        /// Copies the three report options into fields, with defaults of no article breakdown, no
        /// initial stock and family grouping (0).
        /// </summary>
        private void DeterminarAgrupacion()
        {
            _lDesglosarArticulo = _Opcion_Logico("lDesglosarporarticu", false);
            _lMostrarStockInicial = _Opcion_Logico("lAnadirstockinicial", false);
            _nTipoAgrupacion = _Opcion_Entero("nFamiliaSubfamilia", 0);
        }

        //-----------------------------------------------------------------------
        // _DataTable
        //-----------------------------------------------------------------------
        public override DataTable _DataTable()
        {

            // Options are refreshed so the SQL, the in-memory grouping and the column removals all
            // follow the current settings.
            DeterminarAgrupacion();
            DataTable dt = new DataTable();
            string cQuery = "";
            string cQuery1 = "";
            string cQuery2 = "";
            string cQueryStockInicial = "";
            string campoAgrupacion = "";
            string campoNombreAgrupacion = "";
            string joinGrupo = "";

            DeterminarAgrupacion();
            // Picks the group column, a group-name expression wrapped in MAX so it can sit beside
            // the GROUP BY, and a LEFT JOIN to the group table so that articles with no matching
            // group row are still returned.
            switch (_nTipoAgrupacion)
            {
                case 2:
                    campoAgrupacion = "ARTICULO.MARCA";
                    // Each grouping level has its own fallback literal for the group name, such as
                    // 'SIN MARCA' here.
                    campoNombreAgrupacion = " , MAX(" + DB.SQLNvl("MARCAS.Nombre", "'SIN MARCA'") + ") as NOMBRE_AGRUPACION ";
                    joinGrupo = " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " MARCAS ON MARCAS.codigo = ARTICULO.MARCA ";
                    break;
                case 1:
                    campoAgrupacion = "ARTICULO.SUBFAMILIA";
                    campoNombreAgrupacion = " , MAX(" + DB.SQLNvl("SUBFAMILIAS.Nombre", "'SIN SUBFAMILIA'") + ") as NOMBRE_AGRUPACION ";
                    joinGrupo = " LEFT JOIN " + DB.SQLDatabase("GESTION", "SUBFAM") + " SUBFAMILIAS ON SUBFAMILIAS.codigo = ARTICULO.SUBFAMILIA ";
                    break;
                case 0:
                default:
                    campoAgrupacion = "ARTICULO.FAMILIA";
                    campoNombreAgrupacion = " , MAX(" + DB.SQLNvl("FAMILIAS.Nombre", "'SIN FAMILIA'") + ") as NOMBRE_AGRUPACION ";
                    joinGrupo = " LEFT JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " FAMILIAS ON FAMILIAS.codigo = ARTICULO.FAMILIA ";
                    break;
            }

            // Purchase branch: every branch selects the same 18 columns in the same order, with
            // zeros for the figures it does not supply. UNION ALL matches columns by position and
            // takes their names from this first branch.
            cQuery1 = "(SELECT "
                                 + campoAgrupacion + " as AGRUPACION"
                                 + campoNombreAgrupacion
                                 + ", ARTICULO.Codigo, MAX(ARTICULO.Nombre) as Nombre, SUM(0.00) As UniIni, SUM(d.Unidades) AS UniCom, SUM(0.00) As UniVen, SUM(0.00) As ImpIni, SUM(d.Importe) AS ImpCom, SUM(0.00) As ImpVen, SUM(0.00) As PesoIni, SUM(Coalesce(d.Peso,000000000.0000)) AS PesoCom, SUM(0.00) As PesoVen, SUM(0.00) As CajasIni, SUM(Coalesce(d.Cajas,000000000.0000)) AS CajasCom,SUM(0.00) As CajasVen, SUM(0.00) As Coste, SUM(0.00) As Beneficio "
                                 + " FROM (" + DB.SQLDatabase("GESTION", "C_AlbCom") + " C_ALBCOM "
                                 + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_AlbCom") + " d ON C_ALBCOM.Empresa = d.Empresa AND C_ALBCOM.Proveedor = d.Proveedor AND C_ALBCOM.Numero = d.Numero) "
                                 + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON d.Articulo = ARTICULO.Codigo "
                                 + joinGrupo
                                 + " WHERE " + EW_GLOBAL._Consolida("d.Empresa", false, false, "");

            // Each filter is joined with And after the company condition that opens the WHERE. The
            // article, brand, family, subfamily and date filters are repeated in every branch so
            // that all three sources cover the same set of rows.
            cQuery1 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "ARTICULO", "codigo", Clases.Listados._Operador_Condicional.And, false);
            cQuery1 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "ARTICULO", "marca", Clases.Listados._Operador_Condicional.And, false);
            cQuery1 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "ARTICULO", "familia", Clases.Listados._Operador_Condicional.And, false);
            cQuery1 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "ARTICULO", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
            cQuery1 += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "d", "fecha", Clases.Listados._Operador_Condicional.And);
            if (_lObra)
            {
                cQuery1 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "C_ALBCOM", "obra", Clases.Listados._Operador_Condicional.And, false);
            }
            // One row per article and group per branch; the outer query adds the branches
            // together.
            cQuery1 += " GROUP BY ARTICULO.Codigo, " + campoAgrupacion + " ) ";

            // Sales branch: fills UniVen, ImpVen, the weight and box sale columns, cost and
            // profit, and zeros the rest.
            cQuery2 = "(SELECT "
                                  + campoAgrupacion + " as AGRUPACION"
                                  + campoNombreAgrupacion
                                  + ", ARTICULO.codigo, MAX(ARTICULO.Nombre) as Nombre, SUM(0.00) As UniIni, SUM(0.00) AS UniCom, SUM(d.Unidades) As UniVen, SUM(0.00) As ImpIni, SUM(0.00) AS ImpCom, SUM(d.Importe) As ImpVen, SUM(0.00) As PesoIni, SUM(0.00) As PesoCom, SUM(Coalesce(d.Peso,000000000.0000)) AS PesoVen, SUM(0.00) As CajasIni, SUM(0.00) AS CajasCom,SUM(Coalesce(d.Cajas,000000000.0000)) As CajasVen, ";
            // Example line with Unidades 10, Peso 2.5 and Coste 4: with _lPeso the cost is 2.5*4 =
            // 10 and without it 10*4 = 40. With _lPeso, a line whose Peso is null or 0 falls back
            // to units.
            cQuery2 += _lPeso ? "SUM(CASE Coalesce(d.peso,0) WHEN 0 THEN d.Unidades*d.Coste ELSE d.peso*d.Coste END) As Coste, " : "SUM(d.Unidades*d.Coste) As Coste, ";
            // Profit is the line amount minus unit-based or weight-based cost, chosen only by
            // whether the weight is non-zero, whatever _lPeso says. Example: Importe 50, Unidades
            // 10, Peso 0, Coste 4 gives 50 - 40 = 10.
            cQuery2 += " SUM(Coalesce(d.Importe,0.0) - CASE Coalesce(d.peso,0) WHEN 0 THEN (d.Unidades*d.Coste) ELSE (d.peso*d.Coste) END) As Benenficio ";
            // The INNER JOIN to CLIENTES drops sale lines whose customer has no CLIENTES row; the
            // join also makes the postal-code filter possible.
            cQuery2 += " FROM (" + DB.SQLDatabase("GESTION", "C_Albven") + " c "
                                 + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_AlbVen") + " d ON c.Empresa =  d.Empresa AND c.Numero = d.Numero AND c.Letra = d.Letra) "
                                 + " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cl ON c.cliente = cl.codigo "
                                 + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON d.Articulo = ARTICULO.Codigo "
                                 + joinGrupo
                                 + " WHERE " + EW_GLOBAL._Consolida("d.Empresa", false, false, "");

            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "ARTICULO", "codigo", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "ARTICULO", "marca", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "ARTICULO", "familia", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "ARTICULO", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
            // The filters on letter, customer, postal code, route and seller exist only in the
            // sales branch, so they narrow sales but leave purchases and initial stock unchanged.
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "d", "fecha", Clases.Listados._Operador_Condicional.And);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.CodigoPostal, "cl", "codpost", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Clases.Listados._Operador_Condicional.And, false);
            cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And, false);
            if (_lObra)
            {
                cQuery2 += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", Clases.Listados._Operador_Condicional.And, false);
            }
            cQuery2 += " GROUP BY ARTICULO.codigo, " + campoAgrupacion + " ) ";

            // The initial-stock branch is built only when requested, and the union below includes
            // it only then.
            if (_lMostrarStockInicial)
            {
                // The initial amount is valued as units times s.Pmcom for each stock row, for
                // example 5 units at 3.20 gives 16.00.
                cQueryStockInicial = "(SELECT "
                                  + campoAgrupacion + " as AGRUPACION"
                                  + campoNombreAgrupacion
                                  + ", ARTICULO.CODIGO, MAX(ARTICULO.Nombre) as Nombre, SUM(s.Unidades) As UniIni, SUM(0.00) AS UniCom, SUM(0.00) As UniVen, SUM(s.Unidades*s.Pmcom) As ImpIni, SUM(0.00) AS ImpCom, SUM(0.00) As ImpVen, SUM(Coalesce(s.Peso,000000000.0000)) As PesoIni, SUM(0.00) As PesoCom, SUM(0.00) AS PesoVen, SUM(Coalesce(s.Cajas,000000000.0000)) As CajasIni, SUM(0.00) AS CajasCom, SUM(0.00) As CajasVen, SUM(0.00) AS coste, SUM(0.00) As Beneficio "
                                  + " FROM (" + DB.SQLDatabase("GESTION", "STOCKINI") + " s "
                                  + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON s.articulo = ARTICULO.codigo) "
                                  + joinGrupo
                                  + " WHERE " + EW_GLOBAL._Consolida("s.empresa", false, false, "");

                cQueryStockInicial += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "ARTICULO", "codigo", Clases.Listados._Operador_Condicional.And, false);
                cQueryStockInicial += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "ARTICULO", "marca", Clases.Listados._Operador_Condicional.And, false);
                cQueryStockInicial += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "ARTICULO", "familia", Clases.Listados._Operador_Condicional.And, false);
                cQueryStockInicial += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "ARTICULO", "subfamilia", Clases.Listados._Operador_Condicional.And, false);
                // The date filter applies to the stock row's own date.
                cQueryStockInicial += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "s", "fecha", Clases.Listados._Operador_Condicional.And);
                cQueryStockInicial += " GROUP BY ARTICULO.codigo, " + campoAgrupacion + " ) ";
            }


            // The outer SELECT sums the union per group and article, so an article that was
            // bought, sold and held in stock ends up as one row.
            cQuery = "SELECT * FROM (";
            cQuery += "SELECT " +
                                "AGRUPACION, " +
                                "MAX(NOMBRE_AGRUPACION) AS NOMBRE_AGRUPACION, " +
                                "CODIGO, MAX(NOMBRE) AS NOMBRE, " +
                                "SUM(UniIni) as UniIni, " +
                                "SUM(UniCom) as UniCom, " +
                                "SUM(UniVen) as UniVen, " +
                                "SUM(ImpIni) As ImpIni, " +
                                "SUM(ImpCom) AS ImpCom, " +
                                 "SUM(ImpVen) As ImpVen, " +
                                "SUM(PesoIni) As PesoIni, " +
                                "SUM(PesoCom) As PesoCom, " +
                                 "SUM(PesoVen) AS PesoVen, " +
                                 "SUM(CajasIni) As CajasIni, " +
                                  "SUM(CajasCom) AS CajasCom,SUM(CajasVen) As CajasVen, " +
                                 "SUM(Coste) As Coste, " +
                                 "SUM(Beneficio) As Beneficio " +
                            " FROM ";

            // Both forms of the union must yield the same column layout, because the in-memory
            // code reads the fields by name.
            if (_lMostrarStockInicial)
                cQuery += "( " + cQuery1 + " UNION ALL " + cQuery2 + " UNION ALL " + cQueryStockInicial + ") DATOSAGRUP ";
            else
                cQuery += "( " + cQuery1  + " UNION ALL " + cQuery2 + ") DATOSAGRUP ";

            // Grouping by both keys keeps an article's figures separate under each group it
            // appears in.
            cQuery += " GROUP BY AGRUPACION, CODIGO ";
            cQuery += ") DATOS ";

            // dt is filled from the executed statement; every later step reads its columns by
            // name.
            DB.SQLExec(cQuery, ref dt);
            List<string> lstDec, lstGrupo, lstGrupoSuper;
            // lstDec lists the numeric columns to total. The weight and box columns are not
            // carried by the projections below, so they never reach the returned table.
            lstDec = new List<string>(new string[] { "UniIni", "UniCom", "UniVen", "ImpIni", "ImpCom", "ImpVen", "Coste", "Beneficio" });
            lstGrupo = new List<string>(new string[] { "codigo" });
            lstGrupoSuper = new List<string>(new string[] { "nombre" });
            // Field<decimal> throws on DBNull or on a non-decimal column type, so every summed
            // column must come back as a non-null decimal for either projection to work.
            if (_lDesglosarArticulo)
            {
                // Per-article layout: the keys match the SQL grouping, so each row is kept as it
                // is and renamed, with the group code and name in codigo and nombre. Rows whose
                // group name is blank are dropped, and the rest are sorted by group code.
                dt = dt.AsEnumerable()
                        .GroupBy(item => new { agrupacion = item.Field<string>("AGRUPACION"), 
                                               nombre_agrupacion = item.Field<string>("NOMBRE_AGRUPACION"),
                                               articulo = item.Field<string>("codigo"), 
                                               nombre_articulo = item.Field<string>("nombre") })
                        .Select(g => new
                        {
                            codigo = g.Key.agrupacion,
                            nombre = g.Key.nombre_agrupacion,
                            articulo = g.Key.articulo,
                            nombre_articulo = g.Key.nombre_articulo,
                            UniIni = (g.Sum(y => y.Field<decimal>("UniIni"))),
                            UniCom = (g.Sum(y => y.Field<decimal>("UniCom"))),
                            UniVen = (g.Sum(y => y.Field<decimal>("UniVen"))),
                            ImpIni = (g.Sum(y => y.Field<decimal>("ImpIni"))),
                            ImpCom = (g.Sum(y => y.Field<decimal>("ImpCom"))),
                            ImpVen = (g.Sum(y => y.Field<decimal>("ImpVen"))),
                            Coste = (g.Sum(y => y.Field<decimal>("Coste"))),
                            Beneficio = (g.Sum(y => y.Field<decimal>("Beneficio"))),
                            Tpc_Beneficio = 0m
                        }).Where(a => (!string.IsNullOrWhiteSpace(a.nombre)))
                        .OrderBy(a => a.codigo)
                        .__CopyToDataTable();
            }
            else
            {
                // Group-only layout: articles are collapsed into one row per group. Example: A1
                // with ImpVen 100 and A2 with ImpVen 50, both in family F1, give one F1 row with
                // ImpVen 150.
                dt = dt.AsEnumerable()
                        .GroupBy(item => new { agrupacion = item.Field<string>("AGRUPACION"),
                                               nombre_agrupacion = item.Field<string>("NOMBRE_AGRUPACION")})
                        .Select(g => new
                        {
                            codigo = g.Key.agrupacion,
                            nombre = g.Key.nombre_agrupacion,
                            UniIni = (g.Sum(y => y.Field<decimal>("UniIni"))),
                            UniCom = (g.Sum(y => y.Field<decimal>("UniCom"))),
                            UniVen = (g.Sum(y => y.Field<decimal>("UniVen"))),
                            ImpIni = (g.Sum(y => y.Field<decimal>("ImpIni"))),
                            ImpCom = (g.Sum(y => y.Field<decimal>("ImpCom"))),
                            ImpVen = (g.Sum(y => y.Field<decimal>("ImpVen"))),
                            Coste = (g.Sum(y => y.Field<decimal>("Coste"))),
                            Beneficio = (g.Sum(y => y.Field<decimal>("Beneficio"))),
                            Tpc_Beneficio = 0m
                        }).Where(a => (!string.IsNullOrWhiteSpace(a.nombre)))
                        .OrderBy(a => a.codigo)
                        .__CopyToDataTable();
            }
            // With no rows, neither helper is called and no "titulo" column is added, which is why
            // the reordering below checks that the column exists.
            if (dt.Rows.Count > 0)
            {
                if (_lDesglosarArticulo)
                {
                    // The per-article table is passed to __Agrupar with codigo as the group
                    // column, nombre as its label, the numeric columns to sum and "titulo" as a
                    // column name.
                    dt = dt.__Agrupar(lstGrupo, lstGrupoSuper, lstDec, true, "titulo");
                }
                else
                {
                    // The group table is passed to __Totalizar with the numeric columns and the
                    // label "Total final", and the "titulo" column is then added empty so the loop
                    // below can fill it.
                    dt = dt.__Totalizar(lstDec, 1, "Total final");
                    dt.Columns.Add("titulo");
                }
            }
       
            // Puts the title first to match the column order given by _ReportColumns.
            if (dt.Columns.Contains("titulo"))
                dt.Columns["titulo"].SetOrdinal(0);
       
            // Computed after totalling so that every row, total rows included, gets Beneficio /
            // ImpVen * 100. Example: Beneficio 30 and ImpVen 120 give 25. Rows with a null or zero
            // ImpVen keep their current value, which is 0 for projected rows.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["ImpVen"] != DBNull.Value
                    && Convert.ToDecimal(dr["ImpVen"]) != 0)
                {
                    dr["Tpc_Beneficio"] = (Convert.ToDecimal(dr["Beneficio"]) / Convert.ToDecimal(dr["ImpVen"]) * 100);
                }
            }        
            
            // Only the group layout fills titles here; rows that already have a title or have no
            // name stay as they are.
            if (!_lDesglosarArticulo)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["nombre"])) && string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
                    {
                        // A null group code, as with articles that have no family, gives a blank
                        // code, so only the name is shown, such as "SIN FAMILIA".
                        if (string.IsNullOrWhiteSpace(dr["codigo"].ToString().TrimEnd(null)))
                        {
                            dr["titulo"] = dr["nombre"].ToString().TrimEnd(null);
                        }
                        else
                        {
                            // Example: codigo "F01  " and nombre "BEBIDAS" give "F01 - BEBIDAS",
                            // with trailing spaces trimmed from each part.
                            dr["titulo"] = dr["codigo"].ToString().TrimEnd(null) + " - " + dr["nombre"].ToString().TrimEnd(null);
                        }
                    }
                }
            }
            // The projections always create UniIni and ImpIni, so removing them here keeps the
            // table in line with _ReportColumns when initial stock is off.
            if (!_lMostrarStockInicial)
            {
                dt.Columns.Remove("UniIni");
                dt.Columns.Remove("ImpIni");
            }
       
            // The returned table has the title, the group code and name, the article columns in
            // the per-article layout, the unit, amount, cost and profit columns, and
            // Tpc_Beneficio.
            return dt;
        }
    }
}
