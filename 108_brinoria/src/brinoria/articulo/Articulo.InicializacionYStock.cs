using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using brinoria.contabilidad;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.@global.DependencyInjection;
using velnetor;
using brinoria.articulo.DataAccess.Clases;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo
    {
        #region "-----> Métodos"

        /// <summary>
        /// Merges one warehouse cost table into the running result. The result is then collapsed to
        /// one row per warehouse, or per warehouse, size and colour. If restarTotal is set, the
        /// incoming "total" values are negated in place, so the caller's table is changed and its
        /// quantities are subtracted when summed.
        /// </summary>
        private void _Costes_Almacenes_Acumular(DataTable tdtDataTable, ref DataTable tdtResultat, bool restarTotal = false)
        {
            bool lbNuevoCalculoStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
            bool lbHayAlgunDato = false;

            if (tdtDataTable != null)
            {
                if (restarTotal)
                {
                    foreach (DataRow row in tdtDataTable.Rows)
                        row["total"] = Convert.ToDecimal(row["total"]) * -1;
                }

                // On the first call the incoming table itself becomes the result, with no copy
                // made. After that, only non-empty tables are unioned in.
                if (tdtResultat == null)
                {
                    tdtResultat = tdtDataTable;
                    lbHayAlgunDato = true;
                }
                else if (tdtDataTable.Rows.Count > 0)
                {
                    DBfunctions.SQLUnionDatatable(ref tdtResultat, tdtDataTable);
                    lbHayAlgunDato = true;
                }

                if (lbHayAlgunDato)
                {
                    // The sort is applied through DefaultView and then copied with ToTable, so
                    // later grouping works on a table already ordered by warehouse.
                    tdtResultat.DefaultView.Sort = "almacen ASC";
                    tdtResultat = tdtResultat.DefaultView.ToTable();

                    if (lbNuevoCalculoStock)
                    {
                        // Quantities are summed, but the cost columns take the maximum within each
                        // group. For example, rows with totals 5 and -2 and PMCOMPRA values 10 and
                        // 12 become one row with TOTAL 3 and PMCOMPRA 12.
                        if (!(_Con_TallasyColores))
                        {
                            // Field<decimal> throws on DBNull, so every cost column must be
                            // non-null here. CopyToDataTable throws if the grouping yields no
                            // rows.
                            tdtResultat = (from a in tdtResultat.AsEnumerable()
                                           group a by new
                                           {
                                               ALMACEN = a.Field<string>("ALMACEN")
                                           } into grp
                                           select new
                                           {
                                               grp.Key.ALMACEN,
                                               TOTAL = grp.Sum(d => d.Field<decimal>("TOTAL")),
                                               PMCOMPRA = grp.Max(d => d.Field<decimal>("PMCOMPRA")),
                                               PMSTOCK = grp.Max(d => d.Field<decimal>("PMSTOCK")),
                                               COST_ULT = grp.Max(d => d.Field<decimal>("COST_ULT")),
                                               PMCOMPRAUNI = grp.Max(d => d.Field<decimal>("PMCOMPRAUNI")),
                                               PMSTOCKUNI = grp.Max(d => d.Field<decimal>("PMSTOCKUNI"))

                                           }).Select(selection => selection).__CopyToDataTable();
                        }
                        else
                        {
                            tdtResultat = (from a in tdtResultat.AsEnumerable()
                                           group a by new
                                           {
                                               ALMACEN = a.Field<string>("ALMACEN"),
                                               TALLA = a.Field<string>("TALLA"),
                                               COLOR = a.Field<string>("COLOR")
                                           } into grp
                                           select new
                                           {
                                               grp.Key.ALMACEN,
                                               grp.Key.TALLA,
                                               grp.Key.COLOR,
                                               TOTAL = grp.Sum(d => d.Field<decimal>("TOTAL")),
                                               PMCOMPRA = grp.Max(d => d.Field<decimal>("PMCOMPRA")),
                                               PMSTOCK = grp.Max(d => d.Field<decimal>("PMSTOCK")),
                                               COST_ULT = grp.Max(d => d.Field<decimal>("COST_ULT")),
                                               PMCOMPRAUNI = grp.Max(d => d.Field<decimal>("PMCOMPRAUNI")),
                                               PMSTOCKUNI = grp.Max(d => d.Field<decimal>("PMSTOCKUNI"))

                                           }).Select(selection => selection).__CopyToDataTable();
                        }
                    }
                    else
                    {
                        // With the older stock calculation, only "total" is summed per warehouse,
                        // and the cost columns are not carried through the grouping.
                        List<string> lcstrGroup = ["almacen"];
                        List<string> lcstrSum = ["total"];
                        tdtResultat = tdtResultat.__GroupBy(lcstrGroup, lcstrSum);
                    }
                }
            }
        }

        private void InicializarPropiedades(Boolean tlLinkadoFormulario = false)
            {
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Articulo";
            _Pantalla = "ARTICULO";
            _FormManteBaseType = typeof(brinoria.articulo.Forms.frmArticulo);
            _TituloMantenimiento = "Mantenimiento de artículos";
            _lLinkadoFormulario = tlLinkadoFormulario;

            //ajustem el tipus de botó que utilitzarà 
            //els navegadors per a obrir el gestor d'aquesta classe
            _BrowserButtonType = typeof(brinoria.botones.btBrowArticulo);

            //ajustem la condició amb la qual filtraran els browsers
            _Browser_Condicion = " Tipo = 1 ";

            //ajustem la condició amb la qual filtrarà la navegació del gestor
            Navegacion._Condicion = " Tipo = 1 ";

            // Each related child collection is flagged to load with the item. A key added twice
            // makes Dictionary.Add throw, so this method must run only once per instance.
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Idiomas, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Imagenes, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Precios, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Referencias, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Ofertas, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Barras, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.StockMaxMinAlmacen, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.Escandallos, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.CamposAdicionales, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.TallasColores, true);
            _DicCargaManteTRel.Add(ManteTRels_Articulo.UltimosCostes, true);
        }

        /// <summary>
        /// Order matters: the later checks overwrite the calculation type. Weight replaces the
        /// optimised or standard type, series replaces weight, and lots win last when _Con_Lotes()
        /// confirms them.
        /// </summary>
        private void Inicialitzar_Variables()
        {
            _ArticulosDA = DependencyInjector.Instance.Retrieve<IArticulosDA>();

            _Stock._Articulo = _Codigo;
            _Stock._Talla = _Talla;
            _Stock._Color = _Color;

            // TIPO DE CALCULO DE STOCKS
            if (!string.IsNullOrEmpty(_Codigo))
            {
                // wl_optmstock picks the optimised stock routine for all items that are not
                // weight, series or lot items.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
                    _Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                else
                    _Stock._TipoCalculo = Stock.TipoCalculo.Stocks;

                // PARA ARTÍCULOS ON EL STOCK SE CALCULA POR PESOS
                if (_lPeso && _Peso != 0)
                    _Stock._TipoCalculo = Stock.TipoCalculo.Peso;

                //2024 - Tratamiento de las series en los cálculos para optimización
                if (this._UsaSeries)
                {
                    if (String.IsNullOrWhiteSpace(this._Modelo))
                        _Stock._TipoCalculo = Stock.TipoCalculo.SeriesAgrupado;
                    else
                        _Stock._TipoCalculo = Stock.TipoCalculo.ModelosAgrupado;
                }

                // PARA ARTÍCULOS ON EL STOCK SE CALCULA POR LOTES
                if (_lLotes)
                {
                    if (_Con_Lotes())
                        _Stock._TipoCalculo = Stock.TipoCalculo.Lotes;
                }
            }
            else
            {
                //Informar variables dependientes de la creación del objeto, p.e. de TCPs
                //(LPEDCRE, LFINCRE, LENTCRE, LSALCRE, lnPDEFSCRE, lc1FINCRE, lc1PDEFSCRE, lc2PDEFSCRE)
                _Aviso = false;
                _Minimo = 0;
                _Maximo = 0;
                _Peso = 0;
                _Venlote = false;
                _Tipo_PVP = 1;//Tarifa 1
            }
        }

        /// <summary>
        /// The stock cache keys are cleared here, so the next Obtener_Stock sees a code mismatch
        /// and forces a fresh query.
        /// </summary>
        protected override void _DescargarDatos()
        {           
            base._DescargarDatos();      
            _Stock._Articulo = string.Empty;
            _Stock._Talla = string.Empty;
            _Stock._Color = string.Empty;
            _dictBarras.Clear();
            _oListCamposAdicionales = null;
            _Stock._Clear();
        }

        /// <summary>
        /// inicialitza l'estructura de la classe, carregant els camps necessaris
        /// segons el valor de la la propietat '_Dataline'.
        /// </summary>
        protected override void _Inicializar()
        {
            base._Inicializar();
            Inicialitzar_Variables();
        }

        // GASTOS ADICIONALES ARTICULO
        // ============================================================================================
        private decimal Gastos_Adicionales_Articulo(string tcFactura, string tcNumero, string tcProveedor, string tcDivisa = "")
        {
            decimal Gastos_Adicionales_Articulo = new decimal();
            DataTable ldtb = new DataTable();
            DataTable ldtC = new DataTable();

            if (!(DB.SQLExec("SELECT a.articulo, max(a.gasto) as gasto1, sum(c.unidades) as unidades, max(b.cambio) as cambio " + "FROM " + DB.SQLDatabase("GESTION",
                "REP_GAS") + " a " + "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " b " + "ON a.empresa = b.empresa AND a.proveedor = b.proveedor AND a.factura = b.factura " + "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " c " + "ON b.empresa = c.empresa AND b.proveedor = c.proveedor AND b.numero = c.numero " + "WHERE a.empresa =" + DB.SQLString(_cEmpresa) + " AND a.factura=" + DB.SQLString(tcFactura) + " AND a.tipo = '1' AND a.articulo = " + DB.SQLString(_Codigo) + " AND c.articulo = " + DB.SQLString(_Codigo) + " AND a.talla = " + DB.SQLString(_Talla) + " AND  c.talla = " + DB.SQLString(_Talla) + " AND a.color = " + DB.SQLString(_Color) + " AND  c.color = " + DB.SQLString(_Color) + " AND a.proveedor = " + DB.SQLString(tcProveedor) + " " +
                "GROUP BY a.articulo", ref ldtb)))
            {
                FUNCTIONS._DisposeDatatable(ldtb);
                return 0;
            }

            if (!(DB.SQLExec("SELECT a.articulo, max(a.gasto) as gasto1, sum(b.unidades) as unidades, max(c.cambio) as cambio " + " FROM " + DB.SQLDatabase("GESTION", "REP_GAS") + " a " + "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " b " + "ON a.empresa = b.empresa AND a.proveedor = b.proveedor AND a.factura = b.numero " + "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " + "ON b.empresa = c.empresa AND b.proveedor = c.proveedor AND b.numero = c.numero " + "WHERE a.empresa =" + DB.SQLString(_cEmpresa) + " AND a.factura=" + DB.SQLString(tcNumero) + " AND a.tipo = '0' AND a.articulo=" + DB.SQLString(_Codigo) + " AND b.articulo=" + DB.SQLString(_Codigo) + " AND a.talla=" + DB.SQLString(_Talla) + " AND b.talla=" + DB.SQLString(_Talla) + " AND a.color=" + DB.SQLString(_Color) + " AND b.color=" + DB.SQLString(_Color) + " AND a.proveedor = " + DB.SQLString(tcProveedor) + " " + "GROUP BY a.articulo", ref ldtC)))
            {
                FUNCTIONS._DisposeDatatable(ldtC);
                return 0;
            }

            if (!(DBfunctions.SQLUnionDatatable(ref ldtb, ldtC)))
            {
                FUNCTIONS._DisposeDatatable(ldtb);
                FUNCTIONS._DisposeDatatable(ldtC);
                return 0;
            }

            ldtC = null;


            if (ldtb.Rows.Count == 0)
            {
                Gastos_Adicionales_Articulo = 0m;
            }
            else
            {
                // Cost per unit is gasto1/unidades, with zero units giving 0 instead of a division
                // error. For example, gasto1 120 over 40 units gives 3, and summing both sources
                // might give 3 + 0.5 = 3.5.
                DataColumn ldC = new DataColumn("gasto", typeof(decimal));
                ldC.Expression = "IIf(Unidades=0.0,000000000.00000,Gasto1/Unidades)";
                ldtb.Columns.Add(ldC);
                // The filter is built by concatenating the item code inside quotes, so a code
                // containing a quote would break the expression.
                Gastos_Adicionales_Articulo = Convert.ToDecimal(ldtb.Compute("Sum(gasto)", "articulo='" + _Codigo + "'"));
            }

            // The amount is converted only when a currency other than the company's is requested.
            // The rate used is the average of the non-zero rates, so 1.1 and 1.3 give 1.2.
            if (!string.IsNullOrEmpty(tcDivisa.Trim()) && Gastos_Adicionales_Articulo != 0 && tcDivisa != _cMoneda)
            {
                int intLineCount = ldtb.Select("cambio<>0").Count();


                if (intLineCount != 0)
                {
                    decimal lnCambios = Convert.ToDecimal(ldtb.Compute("sum(cambio)", "cambio<>0")) / intLineCount;
                    string lcDecimales = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", tcDivisa, "PREUVENTA", "GESTION"));
                    Gastos_Adicionales_Articulo = Divisa._Conversion_En_Divisa(Gastos_Adicionales_Articulo, _cMoneda, tcDivisa, lcDecimales, lnCambios);
                }
            }

            FUNCTIONS._DisposeDatatable(ldtb);
            FUNCTIONS._DisposeDatatable(ldtC);
            return Gastos_Adicionales_Articulo;
        }
        // ============================================================================================

        #region StocksArticulo

        public void _Calcular_Stock(DateTime? tdFecha, string tcAlmacen = "", string tcTalla = "", string tcColor = "")
        {
            // The stock is requeried when the warehouse, date, size or colour changes.
            bool lbForzar = ((tcAlmacen != _Stock._Almacen) || (tdFecha != _Stock._Fecha) || (tcTalla != _Stock._Talla) || (tcColor != _Stock._Color)) ? true : false;

            _Stock._Almacen = tcAlmacen;
            _Stock._Fecha = tdFecha;

            _Stock._Talla = tcTalla;
            _Stock._Color = tcColor;

            Obtener_Stock(lbForzar);
        }

        /// <summary>
        /// Metode que retorna la informació de Stocks d'un artícle (stock diponible, pendent, total....)
        /// A més, el mètode actualitza la propietat _HoraConsulta.
        /// </summary>
        /// <param name="tlForzar">Força la consulta de l'estoc.</param>
        private void Obtener_Stock(bool tlForzar = false)
        {
            // A cache built for another item, or never built, is rebound to the current item and
            // always refreshed.
            if ((_Stock._Articulo != _Codigo) || string.IsNullOrWhiteSpace(_Stock._Articulo))
            {
                _Stock._Articulo = _Codigo;
                _Stock._Talla = _Talla;
                _Stock._Color = _Color;
                tlForzar = true;
            }

            // Carregem les dades d'estoc
            //------------------------------------------------------------------------
            // Si no hi ha hora de consulta, vol dir que no han consultat les dades
            // de l'estoc del article i encara no s'han carregat; En el cas que si que tingui
            // valor vol dir que ja s'ha carregat i no cal tornar a consultar l'estoc.
            // Excepte si forcem la busqueda.
            if (_Stock._HoraConsulta == null || tlForzar)
                _Stock._GetStock();
        }



        /// <summary>
        ///  Calcula el costo de último de un artículo,
        /// teniendo en cuenta si el stock es con talla y color y si el precio es unitario o decimal
        /// </summary>
        /// <param name="datos"></param>
        /// <returns></returns>
        public decimal _Coste_Ultimo_Talla_Color(DatosCalculoCosteUltimoDto datos)
        {
            ArticuloCalculos articuloCalculos = new();
            return articuloCalculos.CosteUltimoTallaColor(datos);
        }

        /// <summary>
        /// Calcula el costo de último de un artículo,
        /// teniendo en cuenta si el stock es con talla y color y si el precio es unitario o decimal
        /// </summary>
        /// <param name="tcAlmacen"></param>
        /// <param name="tdFecha"></param>
        /// <returns></returns>
        private decimal _Coste_Ultimo_Talla_Color(string tcAlmacen = "", DateTime? tdFecha = null)
        {
            // Reads the size/colour flag, the ACTUA_COLO mode and the last cost directly from the
            // record fields. Currency is left empty, so the result is in the company currency.
            DatosCalculoCosteUltimoDto datos = new DatosCalculoCosteUltimoDto()
            {
                _Empresa = this._cEmpresa,
                _Articulo = this._Codigo,
                _Almacen = tcAlmacen,
                _Con_TallasyColores = Convert.ToBoolean(this._Campo("LCOLOR")),
                _Actua_Colo = Convert.ToInt32(this._Campo("ACTUA_COLO")),
                _Divisa = "",
                _Moneda = this._cMoneda,
                _Fecha = tdFecha,
                _Talla = this._Talla,
                _Color = this._Color,
                _Cost_Ult1 = Convert.ToDecimal(this._Campo("COST_ULT1"))

            };

            return _Coste_Ultimo_Talla_Color(datos);
        }

        #endregion

        /// <summary>
        /// Any value outside 0–2 yields an empty description.
        /// </summary>
        private string DescTipoCalculoTarifa(int tnTipo)
        {
            string lcdesc = string.Empty;

            switch (tnTipo)
            {
                case 0:
                    lcdesc = "Manual";
                    break;
                case 1:
                    lcdesc = "Semi automático";
                    break;
                case 2:
                    lcdesc = "Automático";
                    break;
            }
            return lcdesc;
        }

        /// <summary>
        /// Funció que retorna la referència de l'article per al proveïdor indicat.
        /// </summary>
        /// <param name="tcProveedor">Codi del proveïdor del que es vol obtenir la referència</param>
        public string _Referencia(string tcProveedor)
        {
            string lcreferencia = string.Empty;
            string lcComanda = string.Empty;

            DataTable ldt = new DataTable();

            // The colour and size filters are added only when set. With them blank, the query
            // matches every variant, and the first row returned is used.
            lcComanda = "select referencia from " + DB.SQLDatabase("GESTION", "REFERPRO") + " where articulo = " + DB.SQLString(_Codigo) + " and proveedor = " + DB.SQLString(tcProveedor);

            if (!string.IsNullOrWhiteSpace(_Color))
            {
                lcComanda += " and color=" + DB.SQLString(_Color);
            }
            if (!string.IsNullOrWhiteSpace(_Talla))
            {
                lcComanda += " and talla=" + DB.SQLString(_Talla);
            }


            DB.SQLExec(lcComanda, ref ldt);

            if ((ldt != null) && (ldt.Rows.Count > 0) && !string.IsNullOrWhiteSpace(ldt.Rows[0]["referencia"].ToString().Trim()))
            {
                lcreferencia = ldt.Rows[0]["referencia"].ToString().Trim();
            }

            FUNCTIONS._DisposeDatatable(ldt);
            return lcreferencia;
        }

        /// <summary>
        /// Busca el proveedor por defecto en referencia de producto
        /// </summary>
        /// <returns></returns>
        public string _ProveedorPorDefecto()
        {
            DataTable ldt = new DataTable();
            string tcProveedor = string.Empty;
            // Only the first row with PREDET = 1 is used, in case several suppliers are marked as
            // default.
            if (DB.SQLExec("SELECT PROVEEDOR FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " WHERE ARTICULO = " + DB.SQLString(this._Codigo) + "  AND PREDET = 1 ", ref ldt) && ldt.Rows.Count > 0)
            {
                tcProveedor = Convert.ToString(ldt.Rows[0]["PROVEEDOR"]).TrimEnd();
            }

            FUNCTIONS._DisposeDatatable(ldt);

            return tcProveedor;
        }

        /// <summary>
        /// Busca el proveedor por defecto en referencia de producto
        /// </summary>
        /// <param name="codigoArticulo"></param>
        /// <returns></returns>
        public static string _ProveedorPorDefecto(string codigoArticulo)
        {
            string proveedor = string.Empty;//para evitar problemas en el filtro de proveedores.
            if (!string.IsNullOrWhiteSpace(codigoArticulo))
            {
                // Loads the whole item just to check it exists. An empty name is taken to mean it
                // was not found, and an empty supplier code is returned.
                using (Articulo lObjArticulo = new Articulo(codigoArticulo))
                {
                    if (!string.IsNullOrWhiteSpace(lObjArticulo._Nombre))
                    {
                        return lObjArticulo._ProveedorPorDefecto();
                    }
                }

            }

            return proveedor;
        }

        /// <summary>
        /// Return one if the code is within an article of escandally
        /// </summary>
        /// <returns>Return a boolean</returns>
        internal bool EstaIncluidoEscandalloNoStock()
        {
            DataTable ldtb = new DataTable();
            // True when this item is a component of some parent whose desglose = 0 and Des_Esc is
            // false.
            DB.SQLExec($" SELECT 1 FROM {DB.SQLDatabase("GESTION", "ESCANDAL")} a " +
                                $" INNER JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} b ON a.articulo = b.codigo " +
                                $" WHERE a.componente = {DB.SQLString(this._Codigo)} AND b.desglose = 0 " +
                                $" AND b.Des_Esc = {DB.SQLFalse()}", ref ldtb);
            bool lbExiste = ldtb.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ldtb);
            return lbExiste;
        }

        /// <summary>
        /// Funció que obte la informació del TCP que s'ha de carregar.
        /// </summary>
        /// <returns>True si hi ha TCP i False si no n'hi ha</returns>
        private bool ObtenerTcpArticulo(ref DataRow tdrRow)
        {
            tdrRow = null;

            string lcTCP, lcTCP_vertical; //El vertical no el utilitzem per res més a part de demanar-lo al mostrar els que tenim

            DataTable ldtTcps = new DataTable();

            //Poso el tipo de datatable per tots els TCP que tenim
            ldtTcps = _GetTcps();

            //Si hem obtigut els TCP que tenim informats amb els seus camps
            if (ldtTcps == null || ldtTcps.Rows.Count == 0)
                return false;

            //Miro que tcp tenim seleccionat per utilitzar
            lcTCP = !string.IsNullOrWhiteSpace(_Tcp) ? _Tcp : (!string.IsNullOrWhiteSpace(this._TcpOrigen)) ? this._TcpOrigen : "";

            //Si no tenim arribar a seleccionar un getionem per saber quin es el que valdrá per el portal
            if (String.IsNullOrWhiteSpace(lcTCP))
                _MostrarTCP(out lcTCP, out lcTCP_vertical);

            //Si no s'ha seleccionat ningun tcp deixem d'utilitzar TCP
            if (string.IsNullOrWhiteSpace(lcTCP))
                return false;

                // The code is concatenated into the Select filter, so a quote in it would break
                // the expression.
                tdrRow = ldtTcps.Select("codigo = '" + lcTCP + "'").FirstOrDefault();

            if (tdrRow == null || tdrRow.ItemArray.Count() == 0)
                return false;

            return true;
        }

        public decimal _GetPrecioByTarifa(string lcTarifa)
        {
            var lnRetorna = 0m;
            // Returns 0 when the rate is empty or has no price row. If a rate appears more than
            // once, the first matching row wins.
            if (!string.IsNullOrEmpty(lcTarifa))
                lnRetorna = _Precios._Items.Where(ldRow => ldRow._Tarifa == lcTarifa).Select(ldRow => ldRow._Pvp).FirstOrDefault();

            return lnRetorna;
        }

        public decimal _GetPrecioByTarifa(string tcTarifa, string tcTalla, string tcColor)
        {
            var lnRetorna = 0m;
            if (!string.IsNullOrEmpty(tcTarifa))
                lnRetorna = _PreciosTyC._Items.Where(ldRow => ldRow._Tarifa == tcTarifa && ldRow._Talla == tcTalla && ldRow._Color == tcColor).Select(ldRow => ldRow._Pvp).FirstOrDefault();

            return lnRetorna;
        }
        #endregion

        /// <summary>
        /// Struc para gestionar los cambios en el pvp de los artículos con TyC.
        /// </summary>
        struct ModifPvp
        {
            internal string tarifa;
            internal string talla;
            internal string color;
            internal decimal pvp;

            public ModifPvp(string tcTarifa, string tcTalla, string tcColor, decimal tnPvp)
            {
                this.tarifa = tcTarifa;
                this.talla = tcTalla;
                this.color = tcColor;
                this.pvp = tnPvp;
            }
        }
    }
}
