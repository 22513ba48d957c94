/*
 * Builds the sales-order listing. It turns report options and filters into one SQL query over
 * order headers and lines, then shapes the returned DataTable for the report. _ReportColumns
 * adjusts the inherited column list and rebuilds the entity definitions used to resolve codes.
 * _DataTable first decides whether the prompt-payment discount applies, then calls
 * _DocumentosDesglosadoLineas, which runs the query and filters comment lines, then trims columns
 * for two specific types. _RestarEntregasACuenta runs a separate grouped query of advance payments
 * and overwrites the importeivapte column of matching order rows. _Valid rejects the option
 * combination that the pending-amount logic cannot handle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.listados.Clases;
using static brinoria.db.DB;


namespace brinoria.listados.Listados
{
    #region Pedidos
    /// <summary>
    /// Sales-order listing built on DocumentosVenta. PedidosVenta is checked by type name in
    /// _DataTable to turn on options that only it supports.
    /// </summary>
    public class Pedidos : DocumentosVenta
    {
        #region Constructor
        /// <summary>Representa el constructor de la clase Pedidos.</summary>
        public Pedidos()
        {
            // Sets the inherited _TipoDocPrefix to Pantalla.Pediven as soon as the object is
            // built, before any listing member can run.
            _TipoDocPrefix = Pantalla.Pediven;
        }

        #endregion

        #region Propiedades
        /// <summary>Representa el listado de columnas del informe.</summary>
        public override List<String> _ReportColumns
        {
            get
            {
                // Starts from the base list and edits it in place. Every read of this property
                // also rebuilds _dicDefEntidades as a side effect.
                List<String> llstColumnas = base._ReportColumns;

                // Replaced on each read, so the entity definitions always match the current
                // lMostrarlineas option rather than piling up across reads.
                _dicDefEntidades = new Dictionary<String, IDefEntidad>();

                Boolean tlMostrarLineas = this._Opcion_Logico("lMostrarlineas", false);

                // The estado column is added only when both conditions hold: lines are shown and
                // order states are enabled globally through wl_estadoped.
                if (tlMostrarLineas && _lEstadoPed) //si estado activo
                {
                    llstColumnas.Add("estado");
                }

                // Removes tipo_iva, escandal and linia from the displayed columns. The query still
                // selects them because later steps need them.
                if (llstColumnas.Contains("tipo_iva"))
                {
                    llstColumnas.Remove("tipo_iva");
                }

                if (llstColumnas.Contains("escandal"))
                {
                    llstColumnas.Remove("escandal");
                }
                if (llstColumnas.Contains("linia"))
                {
                    llstColumnas.Remove("linia");
                }

                // Entity keys follow the column naming of each layout. With lines shown, the
                // codtitulo* keys are used. Without lines, the letra, documento and cliente keys
                // are used. In both cases the number entry names the letter entry in _Relacion, so
                // the number resolves together with its series letter.
                if (tlMostrarLineas)
                {
                    _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo1", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "NUMERO", _Relacion = "codtitulo", _Empresa = true });
                    _dicDefEntidades.Add("codtitulo3", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("codtitulo5", new DefEntidad { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }
                else
                {
                    _dicDefEntidades.Add("letra", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_PEDIVE", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                }

                // Article, size and colour lookups are added in both layouts. Size and colour come
                // from the COMUNES database rather than GESTION.
                _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                return llstColumnas;
            }
        }
        #endregion

        #region Variables privadas
        /// <summary>Representa la opción de incluir la aplicación del descuento por pronto pago.</summary>
        protected Boolean _lIncluirDescuentoProntoPago = false;

        /// <summary>Representa la opción de estado activo.</summary>
        protected Boolean _lEstadoPed = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_estadoped"));
        #endregion

        #region Métodos
        /// <summary>Establece los valores por defecto del listado.</summary>
        /// <param name="toControlsFiltros">Los controles de filtros.</param>
        /// <param name="toControlsOpciones">Los controles de opciones.</param>
        public override void _SetDefaultValues(Dictionary<String, Object> toControlsFiltros = null, Dictionary<String, Object> toControlsOpciones = null)
        {
            // When order states are disabled, the state label and the six state checkboxes are
            // hidden before the base defaults are applied. Each line is guarded by a ContainsKey
            // test on the options dictionary.
            if (!_lEstadoPed) //si no esta el estado activo
            {
                //si dentro de opciones
                if(toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewlabel)toControlsOpciones["ewlabelEstados"]).Visible = false; }
                if(toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chPediralproveedor"]).Visible = false; }
                if(toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chPedidodecompra"]).Visible = false; }
                if(toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chPasadoafabrica"]).Visible = false; }
                if(toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chReservados"]).Visible = false; }
                if (toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chAlbaranados"]).Visible = false; }
                if (toControlsOpciones.ContainsKey("ewlabelEstados")) { ((ewcheckbox)toControlsOpciones["chFacturados"]).Visible = false; }
            }
            // The base call runs in both cases, after the visibility changes.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }
        
        /// <summary>Captions de las columnas.</summary>
        /// <param name="tldTranslate">El diccionario con la información de la traducción de las columnas.</param>
        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            // Adds a caption for the estado column, the only column this class introduces.
            Dictionary<String, String> tldTranslateLocal = new Dictionary<String, String> { { "estado", "Estado" } };

            if (tldTranslate != null)
            {
                // The caller's dictionary comes first in the Concat, and First keeps the earliest
                // entry for each key. A caller-supplied caption therefore wins. For example, if
                // the caller passes estado → "Situación", the result keeps "Situación" rather than
                // "Estado".
                tldTranslateLocal = tldTranslate.Concat(tldTranslateLocal).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            base._SetColumnCaptions(tldTranslateLocal);
        }

        /// <summary>Obtiene las ventas filtradas.</summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            DataTable tdtPedidos = new DataTable();

            // The comparison uses the runtime type name. Only an instance whose type is named
            // PedidosVenta reads the lIncluirdescuentopr option; every other type forces the flag
            // to false.
            if (this.GetType().Name == typeof(PedidosVenta).Name) //Si es PedidosVenta
            {
                this._lIncluirDescuentoProntoPago = this._Opcion_Logico("lIncluirdescuentopr", false);
            }
            else
            {
                this._lIncluirDescuentoProntoPago = false;
            }

            // The empty table passed in is not read by _DocumentosDesglosadoLineas; the query
            // result replaces it.
            tdtPedidos = _DocumentosDesglosadoLineas(tdtPedidos);

            // Only Pedidos and PedidosVenta instances get the column list applied. Other
            // subclasses receive the query result without this call.
            if (this.GetType().Name == typeof(Pedidos).Name || this.GetType().Name == typeof(PedidosVenta).Name) //Si es de pedidos de cliente o imagenes.
            {
                this._FilterDataTable(ref tdtPedidos, "empresa,letra,documento,fecha,cliente,nombre_cliente,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva,divisa,divisa_precio,divisa_importe,escandal,linia");
            }

            return tdtPedidos;
        }

        /// <summary>Obtiene el desglose de los pedidos filtrados.</summary>
        /// <param name="tdtVentasDetalle">El datatable con el desglose de los Pedidos filtrados.</param>
        /// <returns></returns>
        protected DataTable _DocumentosDesglosadoLineas(DataTable tdtVentasDetalle)
        {
            // Holds the query result. The tdtVentasDetalle argument is not used in this method.
            DataTable tdtDocs = new DataTable();

            #region Variables
            String lcSQL = String.Empty;
            // The family, subfamily and brand widths set how many spaces the SQL emits when an
            // article has no value. lnDecimales sets the rounding of the pending-amount
            // expressions.
            int lnFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia")), lnSubFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia")), lnMarcas = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas")), lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            object tdtAux = null;
            String lcWhere = String.Empty;

            int lnPedidoEntregacomb = 0;
            // Both options fall back to 0 when the key is missing. nPedidoEntregacomb switches the
            // date filter between order date and delivery date. nTipo selects the line-state
            // filters and the sort order further down.
            if (this._Opciones.ContainsKey("nPedidoEntregacomb")) { lnPedidoEntregacomb = this._Opcion_Entero("nPedidoEntregacomb", 0); }

            int lnTipo = 0;
            if (this._Opciones.ContainsKey("nTipo")) { lnTipo = this._Opcion_Entero("nTipo", 0); }
            #endregion

            #region lcSQL
            // With wl_torbetro set, the customer column shows the customer's ERP code instead of its
            // own code.
            String lcCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "cli.clienteerp" : "cli.codigo ";
            // These strings are SQL fragments, not values. They are concatenated into the SELECT
            // list, so every one must stay a valid expression over the aliases d, c, m and tipdet.
            String lcUnidades, lcPrecio, lcPrecioDivisa;
            String ls_importe = String.Empty;
            String ls_importelinea = String.Empty;
            String ls_importepte = String.Empty;
            String ls_importeivapte = String.Empty;
            String ls_preciodivPpl = String.Empty;
            String ls_divisa_importelinea = String.Empty;
            String ls_divisa_importepte = String.Empty;
            String ls_divisa_importeivapte = String.Empty;

            // With VAT included, price and amount come from the VAT-inclusive columns. With the
            // prompt-payment discount on, the line amount is recomputed instead of read from a
            // column.
            if (_AplicarIVAIncluido) //IVA incluido
            {
                ls_importe = "D.PRECIOIVA";
                ls_preciodivPpl = "D.PREDIVIVA";

                if (!_lIncluirDescuentoProntoPago)
                {
                    ls_importelinea = "D.IMPORTEIVA";
                    ls_divisa_importelinea = "D.IMPDIVIVA";
                }
                else
                {
                    // Net amount minus the rounded prompt-payment discount, then grossed up by the
                    // line's VAT rate from tipdet. With IMPORTE 100, PRONTO 2, 2 decimals and IVA
                    // 21, the result is ROUND(98 × 1.21, 2) = 118.58.
                    ls_importelinea = "ROUND((D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "))*(1+(TIPDET.IVA/100))," + Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    // The currency version rounds to the currency's own decimals, M.DECIMALES,
                    // instead of the global setting.
                    ls_divisa_importelinea = "ROUND((D.IMPORTEDIV - ROUND(D.IMPORTEDIV*C.PRONTO/100, M.DECIMALES))*(1+(TIPDET.IVA/100)),M.DECIMALES)";
                }
            }
            else //IVA sin incluir
            {
                ls_importe = "D.PRECIO";
                ls_preciodivPpl = "D.PRECIODIV";

                if (!_lIncluirDescuentoProntoPago)
                {
                    ls_importelinea = "D.IMPORTE";
                    ls_divisa_importelinea = "D.IMPORTEDIV";
                }
                else
                {
                    // Without VAT, the same discount is applied with no gross-up. IMPORTE 100 and
                    // PRONTO 2 give 98.
                    ls_importelinea = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + "), " + Convert.ToString(EW_GLOBAL._GetVariable("wn_decimales")) + ")";
                    ls_divisa_importelinea = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
                }
            }

            // Pending quantity is counted in boxes when TipoPrec is 1 and in units otherwise. With
            // _lPeso on, it is also converted to weight. With Unidades 10, Servidas 4 and Peso 5,
            // the result is (10 − 4) × (5 / 10) = 3. The factor falls back to 1 when units or
            // weight are zero.
            if (_lPeso)
            {
                lcUnidades = SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas") + "*" + SQLIif("d.Unidades!=0 and d.Peso!=0", "d.Peso/d.Unidades", "1");
            }
            else
            {
                lcUnidades = SQLIif("d.TipoPrec=1", "d.Cajas-d.CajaServ", "d.Unidades-d.Servidas");
            }

            // When TipoPrec is 3 the price is divided by 1000 before it is multiplied by the
            // quantity.
            lcPrecio = SQLIif("d.TipoPrec=3", ls_importe + "/1000", ls_importe);
            lcPrecioDivisa = SQLIif("d.TipoPrec=3", ls_preciodivPpl + "/1000", ls_preciodivPpl);
            // The pending amount applies the two percentage discounts in sequence, then subtracts
            // the fixed dto3_impdi amount. With 6 pending, price 10, dto1 10 and dto2 0, the
            // result is 6 × 10 × 0.9 = 54.
            String lcPrecioImportePe = "(" + lcUnidades + "*" + lcPrecio + "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)";
            String lcPrecioDivisaPe = "(" + lcUnidades + "*" + lcPrecioDivisa + "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)";
            // The VAT-inclusive variants always read precioiva and prediviva, whatever
            // _AplicarIVAIncluido says.
            String lcPrecioImportePeivapte = "(" + lcUnidades + "*" + SQLIif("d.TipoPrec=3", "d.precioiva/1000", "d.precioiva") + "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)";
            String lcPrecioDivisaPeivapte = "(" + lcUnidades + "*" + SQLIif("d.TipoPrec=3", "d.prediviva/1000", "d.prediviva") + "*(1-(d.dto1/100))*(1-(d.dto2/100))-d.dto3_impdi)";

            // The "pte" fields also apply the header's prompt-payment percentage. The 54 above
            // with pronto 2 becomes ROUND(54 × 0.98) = 52.92.
            ls_importepte = SQLRound(lcPrecioImportePe + "*(1-(c.pronto/100))", lnDecimales) + " ";
            ls_divisa_importepte = SQLRound(lcPrecioDivisaPe + "*(1-(c.pronto/100))", lnDecimales) + " ";
            // importepter and importeivapter leave out the prompt-payment factor, so both
            // discounted and undiscounted pending amounts reach the result.
            String ls_importepter = SQLRound(lcPrecioImportePe, lnDecimales) + " ";
            String ls_importeivapter = SQLRound(lcPrecioImportePeivapte, lnDecimales) + " ";
            ls_importeivapte = SQLRound(lcPrecioImportePeivapte + "*(1-(c.pronto/100))", lnDecimales) + " ";
            ls_divisa_importeivapte = SQLRound(lcPrecioDivisaPeivapte + "*(1-(c.pronto/100))", lnDecimales) + " ";


            String lcTablaPedive = "c_pedive";
            String lcTablaDPedive = "d_pedive";

            // The customer name prefers the name on a linked contado record and falls back to the
            // customer master. pesopendi uses a zero literal when units or weight are zero, which
            // avoids dividing by zero.
            lcSQL = "SELECT c.empresa, c.letra, c.numero as documento, c.fecha as fecha, c.entrega as f_entreg, c.obra as obra, c.traspasado as traspasado, c.cancelado as cancelado, c.letra as serie, " + lcCliente + " as cliente, " + Divisa._ObtenerSqlDivisa("m", "divisa")
                + ", " + SQLNvl("con.nombre", "cli.nombre") + " as nombre_cliente, d.articulo, d.definicion, d.definicion as nombre_articulo, d.talla, d.color, d.tipo_iva, d.codagrup, d.cajas, d.uniagrup, d.unidades, d.peso, d.servidas, d.cajaserv, d.preciodiv, d.prediviva, d.pverde, d.dto1, d.dto2, d.importediv, d.impdiviva, "
                + SQLIif("d.unidades!=0 and d.peso!=0", "(d.unidades-d.servidas)*(d.Peso/d.Unidades)", "000000000000.0000") + " as pesopendi, (d.cajas - d.cajaserv) as cajaspendi, (d.unidades - d.servidas) as unidpendi, " + ls_importe
                + " AS precio, " + ls_importelinea + " AS importe, " + ls_preciodivPpl + " AS divisa_precio, " + ls_divisa_importelinea + " AS divisa_importe, c.pronto, " + ls_importepte + " As importepte, " + ls_divisa_importepte + " As divisa_importepte, " + ls_importeivapte + " As importeivapte, " + ls_divisa_importeivapte + " As divisa_importeivapte, " + ls_importepter + " As importepter, " + ls_importeivapter + " As importeivapter"
                + ", d.escandal, d.linia, totalped, totaldoc, c.pronto, isnull(ti.iva,0) + " + SQLIif("cli.recargo = 1 ", "isnull(ti.recarg, 0)", "0") + " as iva, "
                + " " + SQLNvl("art.familia", "'" + new String(' ', lnFamilia) + "'") + " as familia, "
                + " " + SQLNvl("art.subfamilia", "'" + new String(' ', lnSubFamilia) + "'") + " as subfamilia, "
                + " " + SQLNvl("art.marca", "'" + new String(' ', lnMarcas) + "'") + " as marca, c.Divisa, m.Abrev, "
                + " " + SQLNvl("m.preuventa", "'" + new String(' ', 15) + "'") + " as preuventa, "
                + " " + SQLNvl("m.grantotal", "'" + new String(' ', 15) + "'") + " as grantotal "
                + "";

            // Appends state, customer reference, warehouse and the shipping-charge columns. The
            // leading comma continues the SELECT list built above.
            lcSQL += ", d.estado, c.refercli, d.linia, ";
            lcSQL += " c.almacen, ";
            // Shipping data comes from the left-joined PORTES_PDV row. Orders without one get
            // empty agency fields and zeros for the amounts and flags.
            lcSQL += " " + SQLNvl("ag.codigo", SQLString("", 0)) + " as codigo_agencia, " + SQLNvl("ag.nombre", SQLString("", 0)) + " as nombre_agencia, "
                + " " + SQLNvl("p.importe", 0) + " as portes, " + SQLNvl("p.importeDiv", 0) + " as portesdiv, " + SQLNvl("p.tipo_porte", 0) + " as tipo_porte, "
                + " " + SQLNvl("tip.iva", 0) + " as iva_portes, " + SQLNvl("p.tipo_iva", SQLString("", 0)) + " as tipo_iva_portes, " + SQLNvl("p.iva_inc", 0) + " as ivainc_portes, " + SQLNvl("p.inc_fra", 0) + " as inc_fra_portes "
                + "";
            // Header and lines are inner-joined on company, number and letter, so orders without
            // lines do not appear. The remaining joins are left joins and do not remove rows. The
            // contado join only matches records with Tipo=2.
            lcSQL += "from " + SQLDatabase("gestion", lcTablaPedive) + " c inner join " + SQLDatabase("gestion", lcTablaDPedive) + " d on c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra left join " + SQLDatabase("gestion", "contado") + " con ON c.empresa = con.empresa and c.numero = con.numero and c.letra = con.letra and con.Tipo=2 left join " + SQLDatabase("gestion", "articulo") + " art on d.articulo = art.codigo left join " + SQLDatabase("gestion", "clientes") + " cli on c.cliente = cli.codigo left join " + SQLDatabase("gestion", "moneda") + " m on c.divisa = m.codigo left join " + SQLDatabase("gestion", "tipo_iva") + " ti on d.tipo_iva = ti.codigo "
                + "LEFT JOIN " + SQLDatabase("GESTION", "PORTES_PDV") + " p ON c.empresa = p.empresa AND c.numero = p.numero AND c.letra = p.letra "
                + "LEFT JOIN " + SQLDatabase("GESTION", "AGENCIA") + " ag ON p.agencia = ag.codigo LEFT JOIN " + SQLDatabase("GESTION", "TIPO_IVA") + " tip ON p.tipo_iva = tip.codigo LEFT JOIN " + SQLDatabase("GESTION", "TIPO_IVA") + " tipdet ON d.tipo_iva = tipdet.codigo "
                + "where " + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            // The date filter uses the order date when nPedidoEntregacomb is 0. Otherwise it uses
            // the delivery date cast to a date, so any time part is ignored.
            if (lnPedidoEntregacomb == 0)
            {
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            }
            else
            {
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "CAST(c.entrega AS date)", _Operador_Condicional.And);
            }

            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "numero", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            if (_lObra)
            {
                lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And, false);
            }
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "c", "operario", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            // The agency filter is rewritten to coalesce(p.agencia,''), so orders with no shipping
            // row compare as an empty agency code instead of NULL.
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "p", "agencia", _Operador_Condicional.And, false).Replace("p.agencia", "coalesce(p.agencia,'')");

            // Article-level filters go into lcWhere instead of lcSQL. They reach the query only
            // through _MostrarComentarios below.
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "art", "familia", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "art", "subfamilia", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "art", "marca", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);
            #endregion

            // Adds the currency restriction on the header's divisa, then the customer delegation
            // restriction on the cli alias.
            lcSQL += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            lcSQL += _Filtro_Cliente_Delegacion("cli");

            Int32 lnRiesgo = 0;
            // Riesgo defaults to 0 when absent. It only changes what nTipo 1 filters.
            if (this._Opciones.ContainsKey("Riesgo")) { lnRiesgo = this._Opcion_Entero("Riesgo", 0); }

            // With Riesgo 0, nTipo 1 keeps only lines with units still to serve. nTipo 2 keeps
            // lines with something served. Both exclude cancelled lines and lines with a blank tax
            // type. nTipo 0 adds no line filter.
            if (lnRiesgo == 0)
            {
                if (lnTipo == 1)
                {
                    lcSQL += " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
                }
                else if (lnTipo == 2)
                {
                    lcSQL += " And abs(d.Servidas) > 0 and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
                }
            }
            else
            {
                // With Riesgo set, nTipo 1 drops the outstanding-units test and keeps every
                // non-cancelled line that has a tax type.
                if (lnTipo == 1)
                {
                    lcSQL += " and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
                }
                else if (lnTipo == 2)
                {
                    lcSQL += " And abs(d.Servidas) > 0 and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
                }
            }

            //Si estado activo y mostrar líneas
            if (this._lEstadoPed && this._Opciones.ContainsKey("lMostrarLineas") && this._Opcion_Logico("lMostrarlineas", false))
            {
                // Builds an OR list from the checked state boxes. Checking the supplier-order and
                // delivery-note boxes gives " d.estado='PPROVEEDOR'  or d.estado='ALBARAN' "
                // wrapped in "and ( … )". With no box checked, no state condition is added.
                String wheredocpedidoscliente = "";

                if (_Opcion_Logico("lPediralproveedor", false)) { wheredocpedidoscliente += " d.estado='PPROVEEDOR' "; }
                if (_Opcion_Logico("lPedidodecompra", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='PCOMPRA' " : " or d.estado='PCOMPRA' "; }
                if (_Opcion_Logico("lPasadoafabrica", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='PFABRICA' " : " or d.estado='PFABRICA' "; }
                if (_Opcion_Logico("lReservados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='RESERVADO' " : " or d.estado='RESERVADO' "; }
                if (_Opcion_Logico("lAlbaranados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='ALBARAN' " : " or d.estado='ALBARAN' "; }
                if (this._Opciones.ContainsKey("lFacturados") && _Opcion_Logico("lFacturados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='FACTURA' " : " or d.estado='FACTURA' "; }

                if (!String.IsNullOrWhiteSpace(wheredocpedidoscliente))
                {
                    lcSQL = lcSQL + " and (" + wheredocpedidoscliente + ") ";
                }
            }

            // The lCancelados and lTraspasados options work as three-way filters. A missing key or
            // a null value adds no condition. true or false restricts to that header flag.
            this._Opciones.TryGetValue("lCancelados", out tdtAux);
            if (tdtAux != null)
            {
                Boolean ltValor = Convert.ToBoolean(tdtAux);
                // Cleared so that the next TryGetValue cannot see a leftover value if that key is
                // missing.
                tdtAux = null;

                if (ltValor)
                {
                    lcSQL += " And c.Cancelado=" + SQLTrue() + " ";
                }
                else
                {
                    lcSQL += " And c.Cancelado=" + SQLFalse() + " ";
                }

            }

            this._Opciones.TryGetValue("lTraspasados", out tdtAux);
            if (tdtAux != null)
            {
                Boolean ltValor = Convert.ToBoolean(tdtAux);
                tdtAux = null;
                if (ltValor)
                {
                    lcSQL += " And c.Traspasado=" + SQLTrue() + " ";
                }
                else
                {
                    lcSQL += " And c.Traspasado=" + SQLFalse() + " ";
                }
            }

            lcSQL += this._MostrarComentarios(lcWhere); //Mostrar solo líneas de comentarios relacionadas con los artículos seleccionados

            // Rows are always grouped by letter and number. Within an order, lines sort by article
            // only when nTipo is 0 and lOrdenarporarticulo is on. Every other case keeps line
            // order.
            Boolean tlPorArticulo = this._Opciones.ContainsKey("lOrdenarporarticulo") && _Opcion_Logico("lOrdenarporarticulo", false);
            lcSQL += " ORDER BY c.letra, c.numero " + (lnTipo == 0 ? (tlPorArticulo ? ", d.articulo " : ", d.linia ") : ", d.linia ");

            // SQLExec fills tdtDocs through the ref parameter.
            SQLExec(lcSQL, ref tdtDocs);

            // The comment-line post-filter runs on the fetched rows, after the SQL, and its result
            // replaces the table that is returned.
            tdtDocs = this._FiltrarComentarios(tdtDocs);

            return tdtDocs;
        }

        /// <summary>Resta las entregas a cuenta a los importes restantes en el datatable de pedidos.</summary>
        /// <param name="tdtPedidos">El datatable de pedidos.</param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected DataTable _RestarEntregasACuenta(DataTable tdtPedidos)
        {
            // Receives one row per order with its total advance payments, the amount already
            // applied through delivery notes, and their difference.
            DataTable tdtEntre = new DataTable();

            #region Variables
            String lcSQL = String.Empty;
            int lnFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_familia")), lnSubFamilia = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_subfamilia")), lnMarcas = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_marcas")), lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            object tdtAux = null;

            // Unlike _DocumentosDesglosadoLineas, these options are read without a ContainsKey
            // check and rely on the 0 default.
            int lnPedidoEntregacomb = this._Opcion_Entero("nPedidoEntregacomb", 0);
            int lnTipo = this._Opcion_Entero("nTipo", 0);

            String lcWhereCentro = String.Empty;
            String lcWhere = String.Empty;
            String lcWhereObserva = String.Empty;
            String lcFamiliasSeleccionadas = String.Empty;

            String lcTablaPedive = "c_pedive";
            String lcTablaDPedive = "d_pedive";
            #endregion

            #region lcSQL
            // suma_entregas is the order-level advance payments minus those recorded against
            // delivery notes, with NULL amounts counted as 0.
            lcSQL = "SELECT entr.empresa, entr.letra, entr.numero as documento, SUM(ISNULL(entr.importe, 0)) as entregas_pedidos, SUM(ISNULL(en.importe, 0)) as entregas_albaranes, (SUM(ISNULL(entr.importe, 0)) - SUM(ISNULL(en.importe, 0))) as suma_entregas ";
            lcSQL += "FROM " + SQLDatabase("gestion", "entre_pv") + " entr ";
            // The subquery repeats the main listing's header filters so that only orders the
            // listing would show are considered. Its GROUP BY makes it return each order once,
            // whatever its number of lines.
            lcSQL += " INNER JOIN (SELECT c.empresa, c.letra, c.numero  FROM " + SQLDatabase("gestion", lcTablaPedive) + " c ";
            lcSQL += " INNER JOIN " + SQLDatabase("gestion", lcTablaDPedive) + " d on c.empresa = d.empresa and c.numero=d.numero and c.letra = d.letra   ";
            lcSQL += " LEFT JOIN " + SQLDatabase("gestion", "clientes") + " cli on c.cliente = cli.codigo ";
            lcSQL += " WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false, "");

            if (lnPedidoEntregacomb == 0)
            {
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            }
            else
            {
                // The delivery-date variant filters on c.entrega directly, without the cast used
                // in the main query.
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "entrega", _Operador_Condicional.And);
            }

            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "c", "numero", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            if (_lObra)
            {
                lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And, false);
            }
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);

            lcSQL += _Filtro_Cliente_Delegacion("cli");

            // Only nTipo 1 restricts lines here. The Riesgo and nTipo 2 cases of the main query
            // have no counterpart.
            if (lnTipo == 1)
            {
                lcSQL += " And abs(d.Unidades) > abs(d.Servidas) and d.tipo_iva!=' ' and d.estado!='ANULADO' ";
            }

            //Si estado activo y mostrar líneas
            if (this._lEstadoPed && this._Opciones.ContainsKey("lMostrarlineas") && this._Opcion_Logico("lMostrarlineas", false))
            {
                String wheredocpedidoscliente = "";

                if (_Opcion_Logico("lPediralproveedor", false)) { wheredocpedidoscliente += " d.estado='PPROVEEDOR' "; }
                if (_Opcion_Logico("lPedidodecompra", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='PCOMPRA' " : " or d.estado='PCOMPRA' "; }
                if (_Opcion_Logico("lPasadoafabrica", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='PFABRICA' " : " or d.estado='PFABRICA' "; }
                if (_Opcion_Logico("lReservados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='RESERVADO' " : " or d.estado='RESERVADO' "; }
                if (_Opcion_Logico("lAlbaranados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='ALBARAN' " : " or d.estado='ALBARAN' "; }
                if (this._Opciones.ContainsKey("lFacturados") && _Opcion_Logico("lFacturados", false)) { wheredocpedidoscliente += String.IsNullOrWhiteSpace(wheredocpedidoscliente) ? " d.estado='FACTURA' " : " or d.estado='FACTURA' "; }

                if (!String.IsNullOrWhiteSpace(wheredocpedidoscliente))
                {
                    lcSQL = lcSQL + " and (" + wheredocpedidoscliente + ") ";
                }
            }

            this._Opciones.TryGetValue("lCancelados", out tdtAux);
            if (tdtAux != null)
            {
                Boolean ltValor = Convert.ToBoolean(tdtAux);
                tdtAux = null;

                if (ltValor)
                {
                    lcSQL += " And c.Cancelado=" + SQLTrue() + " ";
                }
                else
                {
                    lcSQL += " And c.Cancelado=" + SQLFalse() + " ";
                }

            }

            this._Opciones.TryGetValue("lTraspasados", out tdtAux);
            if (tdtAux != null)
            {
                Boolean ltValor = Convert.ToBoolean(tdtAux);
                tdtAux = null;
                if (ltValor)
                {
                    lcSQL += " And c.Traspasado=" + SQLTrue() + " ";
                }
                else
                {
                    lcSQL += " And c.Traspasado=" + SQLFalse() + " ";
                }
            }


            //Añadir filtro comentarios, a excepción de que se informe el campo ComentariosUnico 
            this._Filtros.TryGetValue("ComentariosUnico", out tdtAux);
            // Lines with a blank tax type are excluded only when ComentariosUnico is present and
            // false. A missing key or true leaves them in.
            if (tdtAux != null)
            {
                Boolean ltValor = Convert.ToBoolean(tdtAux);
                tdtAux = null;

                if (false == ltValor)
                {
                    lcSQL += "And d.Tipo_iva != " + SQLString("") + "";
                }
            }

            lcSQL += " GROUP BY c.empresa, c.letra, c.numero ) as cc ON cc.empresa = entr.empresa and cc.numero = entr.numero and cc.letra = entr.letra ";
            // Delivery-note payments are matched to the order through ped_letra and ped_num. The
            // outer GROUP BY folds them back to one row per order.
            lcSQL += " LEFT JOIN " + SQLDatabase("gestion", "entregas") + " en ON entr.letra = en.ped_letra AND entr.numero = en.ped_num and en.empresa = entr.empresa ";

            lcSQL += " GROUP BY entr.empresa, entr.letra, entr.numero";
            #endregion

            SQLExec(lcSQL, ref tdtEntre);

            // Nothing is changed when no order has advance payments. The input table is returned
            // as it was.
            if (tdtEntre.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow row in tdtEntre.Rows)
                    {
                        // Rows are matched by company, document number and letter.
                        DataRow[] dr = tdtPedidos.Select(String.Format("DOCUMENTO = '{0}' AND LETRA = '{1}' AND EMPRESA = '{2}'", row["documento"], row["letra"], row["empresa"]));
                        decimal lnTotal = 0;
                        
                        Boolean tlEsta = false;
                        // Only the first matching row is used to read the totals and, in most
                        // cases, the only one written to. Orders with no listing row are skipped.
                        if (dr.Length > 0)
                        {
                            // The cases are tested in order. No pending amount gives 0. When the
                            // advance payments equal the document total, the order counts as paid
                            // and the result is 0. An untouched order keeps its document total.
                            // Otherwise the payments are weighed against what is pending.
                            decimal importe = Convert.ToDecimal(dr[0]["importepte"]);
                            if (importe == 0)
                            {
                                lnTotal = 0;
                            }
                            else if (Convert.ToDecimal(dr[0]["totaldoc"]) == Convert.ToDecimal(row["entregas_pedidos"]) && Convert.ToDecimal(row["entregas_pedidos"]) > 0) //Esta terminado, ponemos a cero
                            {
                                lnTotal = 0;
                                tlEsta = true;
                            }
                            else if (importe == Convert.ToDecimal(dr[0]["totalped"])) //Está entero el pedido
                            {
                                lnTotal = Convert.ToDecimal(dr[0]["totaldoc"]);
                            }
                            else if (Convert.ToDecimal(row["entregas_pedidos"]) > 0)
                            {
                                // Example: totaldoc 500, advance payments 200, importepte 250.
                                // Since 500 − 200 = 300 is at least 250, the pending amount stays
                                // at 250.
                                if ((Convert.ToDecimal(dr[0]["totaldoc"]) - Convert.ToDecimal(row["entregas_pedidos"])) >= Convert.ToDecimal(dr[0]["importepte"]))
                                {
                                    lnTotal = Convert.ToDecimal(dr[0]["importepte"]);
                                }
                                else
                                {
                                    // Example: importepte 350 exceeds the 300 left. If
                                    // suma_entregas is 50, the result is 350 − 50 = 300. Otherwise
                                    // it is 500 − 200 = 300.
                                    if (Convert.ToDecimal(row["suma_entregas"]) > 0)
                                    {
                                        lnTotal = Convert.ToDecimal(dr[0]["importepte"]) - Convert.ToDecimal(row["suma_entregas"]);
                                    }
                                    else
                                    {
                                        lnTotal = Convert.ToDecimal(dr[0]["totaldoc"]) - Convert.ToDecimal(row["entregas_pedidos"]);
                                    }
                                }
                            }
                            else
                            {
                                lnTotal = importe;
                            }

                            // The result is written into importeivapte, not importepte. importepte
                            // is only read.
                            dr[0]["importeivapte"] = lnTotal;
                            // For a fully paid order, every line of that order gets the 0, not
                            // just the first one.
                            if (tlEsta && dr.Length > 1)
                            {
                                dr.ToList().ForEach(linea => linea["importeivapte"] = lnTotal);
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // Any failure is logged and stops further updates. Rows updated before the
                    // failure keep their new values, and the table is still returned.
                    DB.Registrar_Error(Ex);
                }
            }

            return tdtPedidos;
        }
        #endregion

        /// <summary>Método para comprobar que se cumplen las condiciones del listado.</summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            // Both options must be present and true for the combination to be rejected. A missing
            // key counts as false.
            Boolean tlIncluirdescuentopr = this._Opciones.ContainsKey("lIncluirdescuentopr") && this._Opcion_Logico("lIncluirdescuentopr", false);
            Boolean tlMostrarlineas = this._Opciones.ContainsKey("lMostrarlineas") && this._Opcion_Logico("lMostrarlineas", false);

            if (tlIncluirdescuentopr && tlMostrarlineas)
            {
                // The prompt-payment discount cannot be combined with a per-line breakdown, so the
                // listing stops with this message instead of querying.
                this._Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine + "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
                return false;
            }

            // When this check passes, the base class's checks still decide the final result.
            return base._Valid();
        }


    }
    #endregion
}
