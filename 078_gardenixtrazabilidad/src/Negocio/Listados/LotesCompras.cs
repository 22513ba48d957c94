/*
 * Builds the purchases-by-lot listing. _DataTable works out the lot caption and the filter
 * fragments, then runs one SQL query over delivery-note headers, lines, lot rows, suppliers, items
 * and currencies. It then sorts and groups the result by supplier, item or lot, according to the
 * nProveedorArticulo option. That same option picks the column order in _ReportColumns and the
 * report file in _ReportFile, so options 1 and 2 share the item-first layout. _DataTable stores
 * the lot caption in _cDef, which _SetColumnCaptions then uses for the lot column; _Navigate opens
 * the selected row's purchase note and _Valid refuses the listing without the lot module.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Listado de Lotes por Compras.
    /// </summary>
    public class LotesCompras : brinoria.listados.Clases.Listados
    {
        #region Propiedades

        public override List<string> _ReportColumns
        {
            get
            {
                // Each read of the property replaces _dicDefEntidades with a new dictionary
                // holding only the item and supplier entries, so reading the columns also resets
                // these entity definitions.
                this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();

                //gestion
                this._dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });
                this._dicDefEntidades.Add("proveedor", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });

                // Options 1 and 2 lead with the item columns, matching the opc2 report file chosen
                // in _ReportFile; 0 and any other value lead with the supplier.
                switch (this._Opcion_Entero("nProveedorArticulo", 0))
                {
                    case 1:
                    case 2:
                        return new List<string>() { "articulo", "nombre_articulo", "fecha", "serie", "documento", "proveedor", "nombre_proveedor", "talla", "color", "unidades", "peso", "lote", "caducidad", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" };
                    default:
                        return new List<string>() { "proveedor", "nombre_proveedor", "fecha", "serie", "documento", "articulo", "nombre_articulo", "talla", "color", "unidades", "peso", "lote", "caducidad", "divisa", "precio", "divisa_precio", "dto1", "dto2", "importe", "divisa_importe" };
                }
            }
        }

        public override string _ReportFile
        {
            get
            {
                // Must stay in step with the switch in _ReportColumns: same option values, same
                // split between the two layouts.
                switch (this._Opcion_Entero("nProveedorArticulo", 0))
                {
                    case 1:
                    case 2:
                        return "list_lcomlot.opc2.report";
                    default:
                        return "list_lcomlot.opc1.report";
                }
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //para la divisa no necesitamos poner nada, estos listados ya trae por defecto la moneda "todas"
        }

        /// <summary>
        /// Obtiene y establece los botones a crear junto con su texto.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on every read; the key Albacom must match the case
                // label in _Navigate, and the ampersand in the text marks the button's access key.
                return new Dictionary<string, string> { { "Albacom", "&Ver documento" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Se lanza el evento en función de la columna/celda,
        /// </summary>
        /// <param name="tcKeyNavigate">Botón.</param>
        /// <param name="trRow">Información de la fila seleccionada</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A null row means nothing is selected, so the button does nothing.
            if (trRow == null)
                return;

            // The company code comes from the global session variable rather than from the row, so
            // navigation targets the current company.
            string lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Albacom":
                    string documentoAlb = Convert.ToString(trRow["documento"]);
                    string proveedorAlb = Convert.ToString(trRow["proveedor"]);
                    // All three keys must be non-blank or nothing opens; they are passed in the
                    // order company, document number, supplier.
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(documentoAlb) && !string.IsNullOrWhiteSpace(proveedorAlb))
                    {
                        this._Navegar(Pantalla.AlbaCom, new List<string> { lcEmpresa, documentoAlb, proveedorAlb });
                    }
                    break;
            }
        }

        /// <summary>
        /// Captions de las columnas.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // _cDef is assigned only in _DataTable, so the lot caption here is whatever that
            // method last computed.
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>()
            {
                { "documento","Nº Albarán"},
                { "lote",_cDef}
            };

            // With all currencies listed, the currency columns get a generic label. With one
            // currency selected, they are relabelled with its symbol only when it differs from the
            // company currency; otherwise they keep the base captions.
            if (_DivisaConfig._DivisaTodas)
            {
                ldTranslate.Add("divisa_precio", "Precio (divisa)");
                ldTranslate.Add("divisa_importe", "Importe (divisa)");
            }

            else
            {
                if (this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    string lcSimbolo = this._DivisaConfig.ObtenerSimboloDivisa();
                    ldTranslate.Add("divisa_precio", $"Precio ({lcSimbolo})");
                    ldTranslate.Add("divisa_importe", $"Importe ({lcSimbolo})");
                }
            }

            base._SetColumnCaptions(ldTranslate);
        }

        #endregion Propietatas

        #region Metodes

        /// <summary>
        /// Obte el DataTable per a mostrar l'informe.
        /// </summary>
        /// <returns>retorna el DataTable</returns>
        public override DataTable _DataTable()
        {
            DataTable ltbtCursor = new DataTable();

            string lcWhere = string.Empty;

            bool llTorbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));

            LotesConfig wo_lotesconfig = (LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig");
            if (wo_lotesconfig._ModuloLotes)
            {
                // Capitalises the first letter, lower-cases the rest and trims the end; for
                // example a definition of "PARTIDA " gives "P" + "artida" = "Partida".
                _cDef = wo_lotesconfig._Definicion.First().ToString().ToUpper() + wo_lotesconfig._Definicion.Substring(1).ToLower().Trim();
            }
            else
            {
                // Without the batch module the caption falls back to "Partida" when wl_torbetro is
                // set, else "Lote".
                if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    _cDef = "Partida";
                }
                else
                {
                    _cDef = "Lote";
                }
            }

            //proveedor o articulo
            int lnOpcion = this._Opcion_Entero("nProveedorArticulo", 0);

            //fecha, proveedor, almacen, articulo, familias, subfamilias, marcas, talla, color y lote
            lcWhere = lcWhere + base._Filtro_Fecha((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha");
            // Each filter helper returns a fragment for one table alias: c is the delivery-note
            // header, d its lines, a the item and lt the lot rows, matching the aliases used in
            // the query below.
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor");
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen");
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo");
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla");
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color");
            lcWhere = lcWhere + base._Filtro_String((Dictionary<string, object>)base._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Lote, "lt", "lote");

            // Select si está activa la divisa
            string lcSQLDivisa = this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            //numero de ejercicio
            string lnPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Dos casos de test para ver si hay peso en el albaranado o campo lt.peso, para ver si hay peso entonces unidades* precio, sino peso *precio

            string lcWhereJoin = string.Empty;
            string lcWhereJoinDiv = string.Empty;

            // Counts the lot rows that share this line's period, company, note, supplier and line
            // number, so the boxes amount can be divided by it. Example: 4 boxes at price 10 with
            // no discounts, split over 2 lots, gives 40 / 2 = 20 on each row.
            string lcLotesLinea = " / (SELECT COUNT(*) FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " lb WHERE lb.periodo = lt.periodo AND lb.empresa = d.empresa AND lb.numero = d.numero AND lb.proveedor = d.proveedor AND lb.linia = d.linia)";

            // Index 0 holds the boxes condition and index 1 the fallback expression; both are fed
            // to DB.SQLIif below.
            List<string> lcWhereJoinCajasEighthly = new List<string>();
            // In the boxes branch the whole line's boxes are priced and shared equally among the
            // batch rows of that line, so the rows of a split line add up to the line amount.
            lcWhereJoinCajasEighthly.Add("(a.tipo_PVP=2 OR a.tipo_PVP=3) AND d.cajas!=0"); //albaranado unidades cajas
            lcWhereJoinCajasEighthly.Add(DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades") + @" * (d.precio*(1-(d.dto1/100))*(1-(d.dto2/100)))");
            // Amount per batch row: when the item's price type is 2 or 3 and the line has boxes,
            // it is boxes × price after both discounts, split over the line's batch rows; otherwise the batch weight is used when
            // non-zero, else the batch units. Example: weight 2.5, price 10, dto1 10, dto2 5 gives
            // 2.5 × 10 × 0.9 × 0.95 = 21.375.
            lcWhereJoin = DB.SQLIif(lcWhereJoinCajasEighthly[0], "d.cajas*d.precio*(1-(d.dto1/100))*(1-(d.dto2/100))" + lcLotesLinea, lcWhereJoinCajasEighthly[1]);

            // Same amount rules as importe, but built on d.preciodiv instead of d.precio; the
            // result feeds the divisa_importe column.
            List<string> lcWhereJoinCajasDiv = new List<string>();
            lcWhereJoinCajasDiv.Add("(a.tipo_PVP=2 OR a.tipo_PVP=3) AND d.cajas!=0"); //albaranado unidades cajas
            lcWhereJoinCajasDiv.Add(DB.SQLIif("lt.peso<>0", "lt.peso", "lt.unidades") + @" * (d.preciodiv*(1-(d.dto1/100))*(1-(d.dto2/100))) ");
            lcWhereJoinDiv = DB.SQLIif(lcWhereJoinCajasDiv[0], "d.cajas*d.preciodiv*(1-(d.dto1/100))*(1-(d.dto2/100))" + lcLotesLinea, lcWhereJoinCajasDiv[1]);

            // The inner joins keep only lines that have lot rows in the current exercise, taken
            // from wc_any, and an existing supplier and item. The currency join is a left join, so
            // rows whose currency code has no match still appear. The filter and currency
            // fragments go straight after the company condition, so each must bring its own
            // leading connector.
            DB.SQLExec(@" SELECT p.codigo as proveedor, p.nombre as nombre_proveedor, c.fecha, c.numero as documento, 
						 d.articulo, a.nombre as nombre_articulo, lt.talla, lt.color, lt.unidades, lt.peso, lt.lote, lt.caducidad, "
                    + Divisa._ObtenerSqlDivisa("m", "divisa") +
                        @",  d.precio, d.preciodiv as divisa_precio, d.dto1, d.dto2, " + lcWhereJoin + " as importe, " + lcWhereJoinDiv + " as divisa_importe" +
                    @" FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + @" c 
						 INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + @" d 
						 ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor 
						 INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBCO") + @" lt 
						 ON lt.periodo = " + lnPeriodo + @" AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.proveedor = d.proveedor AND lt.linia = d.linia
						 INNER JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + @" P
						 ON c.proveedor = p.codigo
						 INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + @" a
						 ON d.articulo = a.codigo 
				         LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "MONEDA") + @" AS m ON c.divisa = m.codigo
						 WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + lcWhere + lcSQLDivisa
                    , ref ltbtCursor, 0, false);

            // 0 groups by supplier, 1 by item and 2 by lot; any other value returns null instead
            // of a table.
            switch (lnOpcion)
            {
                case 0:
                    return this._Desglosado_Proveedor(ltbtCursor);
                case 1:
                    return this._Desglosado_Articulo(ltbtCursor);
                case 2:
                    return this._Desglosado_Lote(ltbtCursor);
                default:
                    return null;
            }
        }

        #endregion Metodos

        #region Metodos privados

        /// <summary>
        /// Sorts by supplier code, then groups on it with the supplier name, summing units, weight
        /// and amounts per supplier.
        /// </summary>
        private DataTable _Desglosado_Proveedor(DataTable tdtLotesCompras)
        {
            /****ORDENACION POR PROVEEDOR****/
            tdtLotesCompras.DefaultView.Sort = " proveedor ASC ";
            // ToTable copies the rows in the view's sort order, so the grouping sees them already
            // sorted.
            tdtLotesCompras = tdtLotesCompras.DefaultView.ToTable();

            List<string> lcSumar = new List<string>();
            lcSumar.Add("unidades");
            lcSumar.Add("peso");
            lcSumar.Add("importe");

            List<string> lcSumarDiv = new List<string>();
            lcSumarDiv.Add("unidades");
            lcSumarDiv.Add("peso");
            lcSumarDiv.Add("importe");
            lcSumarDiv.Add("divisa_importe");

            // When all currencies are listed, rows may be in different currencies, so
            // divisa_importe is left out of the sums; with a single currency it is summed as well.
            if (_DivisaConfig._DivisaTodas)
                //--SUMAS EN DOS CASOS
                //sumar campos dependiendo de si tiene divisa o no
                tdtLotesCompras = tdtLotesCompras.__Agrupar("proveedor", "nombre_proveedor", lcSumar, true, true, false, "");

            else
            {
                tdtLotesCompras = tdtLotesCompras.__Agrupar("proveedor", "nombre_proveedor", lcSumarDiv, true, true, false, "");
            }

            return tdtLotesCompras;
        }

        /// <summary>
        /// Same steps as _Desglosado_Proveedor, keyed on the item code and item name.
        /// </summary>
        private DataTable _Desglosado_Articulo(DataTable tdtLotesCompras)
        {
            /****ORDENACION POR ARTICULO****/
            tdtLotesCompras.DefaultView.Sort = " articulo ASC ";
            tdtLotesCompras = tdtLotesCompras.DefaultView.ToTable();

            List<string> lcSumar = new List<string>();
            lcSumar.Add("unidades");
            lcSumar.Add("peso");
            lcSumar.Add("importe");

            List<string> lcSumarDiv = new List<string>();
            lcSumarDiv.Add("unidades");
            lcSumarDiv.Add("peso");
            lcSumarDiv.Add("importe");
            lcSumarDiv.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
                //--SUMAS EN DOS CASOS
                //sumar campos dependiendo de si tiene divisa o no
                tdtLotesCompras = tdtLotesCompras.__Agrupar("articulo", "nombre_articulo", lcSumar, true, true, false, "");

            else
            {
                tdtLotesCompras = tdtLotesCompras.__Agrupar("articulo", "nombre_articulo", lcSumarDiv, true, true, false, "");
            }

            return tdtLotesCompras;
        }

        /// <summary>
        /// Same steps keyed on the lot, with the item name as the group's descriptive column.
        /// </summary>
        private DataTable _Desglosado_Lote(DataTable tdtLotesCompras)
        {
            /****ORDENACION POR LOTES****/
            tdtLotesCompras.DefaultView.Sort = " lote ASC ";
            tdtLotesCompras = tdtLotesCompras.DefaultView.ToTable();

            List<string> lcSumar = new List<string>();
            lcSumar.Add("unidades");                    
            lcSumar.Add("peso");
            lcSumar.Add("importe");

            List<string> lcSumarDiv = new List<string>();
            lcSumarDiv.Add("unidades");                    
            lcSumarDiv.Add("peso");
            lcSumarDiv.Add("importe");
            lcSumarDiv.Add("divisa_importe");

            if (_DivisaConfig._DivisaTodas)
                //--SUMAS EN DOS CASOS
                //sumar campos dependiendo de si tiene divisa o no
                tdtLotesCompras = tdtLotesCompras.__Agrupar("lote", "nombre_articulo", lcSumar, true, true, false, "");

            else
            {
                tdtLotesCompras = tdtLotesCompras.__Agrupar("lote", "nombre_articulo", lcSumarDiv, true, true, false, "");
            }

            return tdtLotesCompras;
        }

        public override bool _Valid()
        {
            // Looks up the LOTES entry in the common modules table. A blank result means the
            // traceability module is not installed, so the listing is refused and the message is
            // set for the caller.
            if (string.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString()))
            {
                base._Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
                return false;
            }

            return true;
        }

        #endregion Metodos privados

        #region Variables privades

        /// <summary>
        /// This field is read once when the object is created; _DataTable reads wl_torbetro again
        /// itself.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Caption for the lot column: written by _DataTable from the lot definition or the
        /// Partida/Lote fallback, and read by _SetColumnCaptions.
        /// </summary>
        private string _cDef = string.Empty;
        #endregion Variables privades
    }
}
