/*
 * Works out the sale price, three discounts, offer flag, VAT-included flag and currency for one
 * article sold to one customer, and writes them into a response table. The response has one row
 * per size/colour row the caller passes, or a single row. The main sale-price method runs a fixed
 * cascade: grouping price, offer, customer-article record, discount searches, size/colour tariff
 * prices, quantity tiers, joined tariff lookup and the order-99 standard tariff. Each price step
 * runs only while the price is still zero, so the first non-zero price wins. The offer method
 * builds the gift table whose first row supplies the offer price and discount. Field widths and
 * the company currency are read from global settings when the object is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.interficies;
using brinoria.functions;
using brinoria.docscompra;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    /// <summary>
    /// Precios de los envases de muranos
    /// </summary>
    class PreciosMurano : IPrecios
    {
        #region variables de la clase
        //Variables para el control del programa
        private bool _lSinAvisoArticulosBaja;
        private bool _lMostrarMensajes;

        /// <summary>
        /// Global size/colour switch. When false, neither the response table nor the gift table
        /// ever gets talla/color columns, and pvpcol is never consulted.
        /// </summary>
        private bool ll_TalCol = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// The article code is trimmed and padded to this width before every query, so lookups
        /// compare against the padded form.
        /// </summary>
        private int ln_AnchuraArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
        /// <summary>
        /// The size and colour widths pad the blank talla/color values used in queries, and they
        /// set the string lengths of the talla/color columns in the tables built here.
        /// </summary>
        private int ln_AnchuraTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
        private int ln_AnchuraColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
        /// <summary>
        /// Used only to build the blank padded tariff string passed to _Articulo_Oferta from
        /// _PrecioVenta.
        /// </summary>
        private int ln_AnchuraTarifas = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas);
        private int ln_AnchuraNombre = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
        /// <summary>
        /// Company currency: the initial moneda of every response row, and the fallback currency
        /// when no lookup step has set one.
        /// </summary>
        private string lc_monedaempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        #endregion

        //Para la implementación de las interfaces IPrecios
        #region Variables de interficie

        /// <summary>
        /// Sin mostrar mensajes ?
        /// </summary>
        public bool _SinAvisoArticulosBaja
        {
            get
            {
                return _lSinAvisoArticulosBaja;
            }
            set
            {
                _lSinAvisoArticulosBaja = value;
            }
        }

        /// <summary>
        /// Mostrar mensajes
        /// </summary>
        public bool _MostrarMensajes
        {
            get
            {
                return _lMostrarMensajes;
            }
            set
            {
                _lMostrarMensajes = value;
            }
        }

        private string _cMensajeError = "";
        /// <summary>
        /// Mensaje de error, cuando el retorno distinto de cero.
        /// </summary>
        public string _MensajeError
        {
            get
            {
                return _cMensajeError;
            }
            set
            {
                _cMensajeError = value;
            }
        }
        #endregion

        /// <summary>
        /// Busqueda Precios de Venta
        /// </summary>
        /// <param name="tcCliente">Codigo del cliente</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tdtResposta">Tabla de respuesta a la funcion</param>
        /// <param name="tdtRegalo">Tabla de regalo</param>
        /// <param name="tcDivisa">Divisa objetivo</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        /// <param name="tcObra">Opcional: codigo de obra</param>
        /// <param name="tcTalla">Opcional: codigo de talla</param>
        /// <param name="tcColor">Opcional: codigo de color</param>
        /// <param name="tcTarifaAlbaran">Opcional: codigo de la tarifa</param>
        /// <param name="tlEsCaja">Opcional: precio del tipo caja</param>
        /// <param name="tnCajasReales">Opcional: cantidad de cajas del articulo</param>
        /// <param name="tdtCurTc">Opcional: Datatable de las tallas color</param>
        /// <param name="tcCodAgrupa"></param>
        /// <returns>Codigo de Error</returns>
        public int _PrecioVenta(string tcCliente, string tcArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa,
                                decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false,
                                decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodAgrupa = "")
        {
            // Neither code is checked for blank here. This differs from the string overload of
            // _Articulo_Oferta, which returns false on a blank code.
            Cliente loCliente = null;
            Articulo loArticulo = null;

            loCliente = new Cliente(tcCliente);
            loArticulo = new Articulo(tcArticulo);

            // All work happens in the object overload. tdtResposta and tdtRegalo are passed by ref
            // so the tables it builds reach the caller.
            return _PrecioVenta(loCliente, loArticulo, tdFecha, ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor,
                                tcTarifaAlbaran, tlEsCaja, tnCajasReales, tdtCurTc, tcCodAgrupa);
        }

        /// <summary>
        /// Busqueda Precios de Venta
        /// </summary>
        /// <param name="toCliente">Codigo del cliente</param>
        /// <param name="toArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tdtResposta">Tabla de respuesta a la funcion</param>
        /// <param name="tdtRegalo">Tabla de regalo</param>
        /// <param name="tcDivisa">Divisa objetivo</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        /// <param name="tcObra">Opcional: codigo de obra</param>
        /// <param name="tcTalla">Opcional: codigo de talla</param>
        /// <param name="tcColor">Opcional: codigo de color</param>
        /// <param name="tcTarifaAlbaran">Opcional: codigo de la tarifa</param>
        /// <param name="tlEsCaja">Opcional: precio del tipo caja</param>
        /// <param name="tnCajasReales">Opcional: cantidad de cajas del articulo</param>
        /// <param name="tdtCurTc">Opcional: Datatable de las tallas color</param>
        /// <param name="tcCodAgrupa"></param>
        /// <returns>Codigo de Error</returns>
        public int _PrecioVenta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa,
                                decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false,
                                decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodAgrupa = "")
        {
            // Holds per-row size/colour prices. It stays null unless per-size/colour pricing runs
            // with several size/colour rows, and _Rellenar_Respuesta checks it for null before
            // using it.
            DataTable ldtPreciosTColor = null;

            bool llHalladoRegistro = false;
            // Once true, the discounts are treated as settled. The customer-article discounts and
            // the family/line/article discount cascade below are then skipped. It is set by
            // non-zero grouping discounts or by a customer-article record.
            bool llErrorBusqueda = false;
            // True when _Articulo_Oferta found an offer. It controls the oferta "S"/"N" value and
            // whether the offer discount may replace dto1.
            bool llHayDtosYPrecios = false;
            // Becomes true only if size/colour is enabled globally, the article has sizes and
            // colours, and its _PreciosDistintos equals 2.
            bool llArticuloPreuPerTC = false;
            bool llDtosAgrupacion = false;

            string lc_cod_cliente = "";
            string lc_cod_articulo = "";
            string lc_cod_familia = "";
            string lc_cod_subfamilia = "";
            string lc_linea_descuento = "";
            string lc_moneda_Respuesta = "";
            // Overwritten with the tariff's moneda column. It is then used as the response
            // currency for every price that comes from the caller's tariff.
            string lc_tiparedondeo = " ";

            decimal ln_Descuento1 = 0.00m;
            decimal ln_Descuento2 = 0.00m;
            decimal ln_Descuento3 = 0.00m;
            decimal ln_Descuento1Pro = 0.00m;
            decimal ln_Descuento2Pro = 0.00m;
            decimal ln_Descuento3Pro = 0.00m;
            decimal ln_RetornoDtoOferta = 0.00m;
            decimal ln_PrecioRetorno = 0.00m;
            decimal ln_PrecioRespuesta = 0.00m;

            int ln_TipoPrecio = 0;
            int lnTipoCoste = 0;
            // Rounding decimals for cost-tariff prices. It defaults to 2 and is replaced by the
            // standard tariff's numdec when _Revisar_TarifaStandar finds one.
            int lnNumeroDecimales = 2;
            // The tariff's orderp value. It decides where the VAT flag comes from, whether the
            // joined tariff lookup runs, and whether the standard-tariff fallback at the end runs.
            int lnOrdenPrecio = 0;

            bool llIvaIncluido = false;
            bool llArtIvaIncluido = false;
            bool llArt_TarifaDistinta = false;

            string lc_cod_Tarifa = "";
            string lc_CodAgrupa = tcCodAgrupa;
            string lcCodigoTarifaVentaAlbaran = tcTarifaAlbaran;

            DataRow dr;

            // True only when size/colour is enabled and the caller passed a tdtCurTc with at least
            // one column and one row. In that case every later step works per row, and the
            // response gets one row per tdtCurTc row.
            bool llExistenRegistrosTallaColor = ll_TalCol && tdtCurTc != null && tdtCurTc.Columns.Count > 0 && tdtCurTc.Rows.Count > 0;

            if (llExistenRegistrosTallaColor)
            {
                // Each matrix row gives column name, type, length and a flag, in the format
                // DBfunctions._Crear_DtTable reads. This variant adds talla and color for per-row
                // answers.
                object[,] lnMatriz = {{"dto1"               , "decimal"     , 0                                     , "y" },
                                      {"dto2"               , "decimal"     , 0                                     , "Y" },
                                      {"dto3"               , "decimal"     , 0                                     , "Y" },
                                      {"precio"             , "decimal"     , 0                                     , "Y" },
                                      {"oferta"             , "string"      , 1                                     , "Y" },
                                      {"tipo_precio"        , "int"         , 0                                     , "y" },
                                      {"iva_inc"            , "boolean"     , 0                                     , "Y" },
                                      {"moneda"             , "string"      , 3                                     , "Y" },
                                      {"talla"              , "string"      , ln_AnchuraTalla                       , "Y" },
                                      {"color"              , "string"      , ln_AnchuraColor                       , "Y" },
                                      };
                // Replaces whatever table the caller passed through the ref parameter.
                tdtResposta = DBfunctions._Crear_DtTable(lnMatriz);
                int lnInc = 0;

                // Creates one default row per tdtCurTc row, in the same order. _Rellenar_Respuesta
                // later writes row i from tdtCurTc row i by index, so the two row counts must
                // match.
                for (lnInc = 0; lnInc < tdtCurTc.Rows.Count; lnInc++)
                {
                    dr = tdtResposta.NewRow();
                    dr["dto1"] = 0.0m;
                    dr["dto2"] = 0.0m;
                    dr["dto3"] = 0.0m;
                    dr["precio"] = 0.0m;
                    dr["oferta"] = "N";
                    dr["tipo_precio"] = 0;
                    dr["iva_inc"] = false;
                    dr["moneda"] = lc_monedaempresa;
                    dr["talla"] = "";
                    dr["color"] = "";

                    tdtResposta.Rows.Add(dr);
                }
            }
            else
            {
                // Single-answer schema without talla/color. _Rellenar_Respuesta fills its only
                // row.
                object[,] lnMatriz = {{"dto1"               , "decimal"     , 0                                     , "y" },
                                      {"dto2"               , "decimal"     , 0                                     , "Y" },
                                      {"dto3"               , "decimal"     , 0                                     , "Y" },
                                      {"precio"             , "decimal"     , 0                                     , "Y" },
                                      {"oferta"             , "string"      , 1                                     , "Y" },
                                      {"tipo_precio"        , "int"         , 0                                     , "y" },
                                      {"iva_inc"            , "boolean"     , 0                                     , "Y" },
                                      {"moneda"             , "string"      , 3                                     , "Y" },
                                      };
                tdtResposta = DBfunctions._Crear_DtTable(lnMatriz);
                // Defaults are zero discounts, zero price, no offer, type 0, no VAT included and
                // the company currency. They stay in place only for fields that
                // _Rellenar_Respuesta does not overwrite.
                dr = tdtResposta.NewRow();
                dr["dto1"] = 0.0m;
                dr["dto2"] = 0.0m;
                dr["dto3"] = 0.0m;
                dr["precio"] = 0.0m;
                dr["oferta"] = "N";
                dr["tipo_precio"] = 0;
                dr["iva_inc"] = false;
                dr["moneda"] = lc_monedaempresa;
                tdtResposta.Rows.Add(dr);
            }

            //convertimos los parametros en variable para su procesamiento.
            lc_cod_articulo = toArticulo._Codigo.Trim().PadRight(ln_AnchuraArticulo);    //Codigo del Articulo.
            // Unlike the article code, the customer code is used exactly as the Cliente object
            // holds it, without trimming or padding.
            lc_cod_cliente = toCliente._Codigo;     //Codigo del Cliente

            // The article's own VAT-included flag. It becomes the answer's VAT flag whenever the
            // price comes from an offer, a customer-article record, size/colour prices, or the
            // standard tariff when no tariff code was given.
            llArtIvaIncluido = toArticulo._Iva_incluido;

            lc_cod_familia = toArticulo._Familia;
            lc_cod_subfamilia = toArticulo._Subfamilia;
            // Example: if the global flag is on and the article has sizes but _PreciosDistintos is
            // 1, this ends false after the check below, and pvpcol is never read.
            llArticuloPreuPerTC = (ll_TalCol && toArticulo._Con_TallasyColores);

            //Revisar si el articulo trabaja con precios separados por Talla y color
            if (llArticuloPreuPerTC && toArticulo._PreciosDistintos == 2)
            {
                llArticuloPreuPerTC = true;
            }
            else
            {
                llArticuloPreuPerTC = false;
            }

            //Si hay codigo de agrupación busco precio y descuentos en DtosAgrupacionsERP.
            llDtosAgrupacion = false;
            // A null or whitespace grouping code skips this step. The price and the Pro discounts
            // then stay zero, and llDtosAgrupacion stays false.
            if (!string.IsNullOrWhiteSpace(lc_CodAgrupa))
            {
                // On return, ln_PrecioRespuesta holds the grouping price and the three Pro
                // variables hold its discounts. llDtosAgrupacion receives the VAT-included flag
                // chosen there, not a found flag.
                this._Revisar_Precios_Dtos_Agrupaciones(lc_CodAgrupa, lc_cod_articulo, lcCodigoTarifaVentaAlbaran, ref ln_PrecioRespuesta, ref ln_Descuento1Pro, ref ln_Descuento2Pro, ref ln_Descuento3Pro, ref llDtosAgrupacion);
            }

            // A non-zero grouping price stops every later price step, since each of them tests for
            // a zero price. The VAT flag then comes from the grouping, and the currency is the
            // caller's divisa.
            if (ln_PrecioRespuesta != 0)
            {
                llIvaIncluido = llDtosAgrupacion;
                lc_moneda_Respuesta = tcDivisa;
            }

            // Grouping discounts become the current discounts. They are all zero when no grouping
            // record applied discounts.
            ln_Descuento1 = ln_Descuento1Pro;
            ln_Descuento2 = ln_Descuento2Pro;
            ln_Descuento3 = ln_Descuento3Pro;

            // Any non-zero grouping discount settles the discounts. Example: grouping dto2 = 5
            // with dto1 and dto3 at 0 gives a final 0/5/0, even if the customer or article card
            // has other discounts. The offer discount is not applied in this case either.
            if (ln_Descuento1 != 0 || ln_Descuento2 != 0 || ln_Descuento3 != 0)
            {
                llErrorBusqueda = true;
            }

            //Revisar Articulo en Oferta, ArticulosERP
            llHayDtosYPrecios = this._Articulo_Oferta(toCliente, toArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, "".PadRight(ln_AnchuraTarifas), tlEsCaja,
                                                      "".PadRight(ln_AnchuraTalla), "".PadRight(ln_AnchuraColor), llExistenRegistrosTallaColor ? 12 : 0, 0, null, tdtCurTc);

            //Guardo datos del artículo en oferta.
            if (llHayDtosYPrecios && tdtRegalo.Rows.Count > 0)
            {
                if (ln_PrecioRespuesta == 0)
                {
                    // The offer pvp is used only when the grouping gave no price. A zero offer pvp
                    // leaves the VAT flag and currency unchanged.
                    ln_PrecioRespuesta = Convert.ToDecimal(tdtRegalo.Rows[0]["pvp"]);

                    if (ln_PrecioRespuesta != 0)
                    {
                        llIvaIncluido = llArtIvaIncluido;
                        lc_moneda_Respuesta = tcDivisa;
                    }
                }
                // The offer discount is kept apart. Later steps use it to replace dto1 when it is
                // larger.
                ln_RetornoDtoOferta = Convert.ToDecimal(tdtRegalo.Rows[0]["descuento"]);
            }
            //*****************************************************************************

            //Revisar tabla descuentos, tabla PvpClte
            llHalladoRegistro = false;
            // The ref discounts are overwritten only when a record is found. On a miss they keep
            // the grouping values.
            ln_PrecioRetorno = this._Revisar_Precios_Dtos_Cliente_Articulo(lc_cod_cliente, lc_cod_articulo, tdFecha, tcDivisa, ref ln_Descuento1Pro, ref ln_Descuento2Pro, ref ln_Descuento3Pro, ref llHalladoRegistro);

            if (llHalladoRegistro)
            {
                // The record's pvp is used only if no grouping or offer price exists. A found
                // record with pvp 0 leaves the price to later steps.
                if (ln_PrecioRespuesta == 0.00m && ln_PrecioRetorno != 0.00m)
                {
                    ln_PrecioRespuesta = ln_PrecioRetorno;
                    llIvaIncluido = llArtIvaIncluido;
                    lc_moneda_Respuesta = tcDivisa;
                    ln_TipoPrecio = 1;
                }
                // The customer-article discounts apply only if grouping discounts did not settle
                // them. Example: record dto1 5 and offer discount 8 give a final dto1 of 8. Record
                // dto1 10 and offer discount 8 keep 10.
                if (!llErrorBusqueda)
                {
                    ln_Descuento1 = ln_Descuento1Pro;
                    ln_Descuento2 = ln_Descuento2Pro;
                    ln_Descuento3 = ln_Descuento3Pro;
                    if (llHayDtosYPrecios && ln_RetornoDtoOferta != 0.00m)
                    {
                        if (ln_RetornoDtoOferta > ln_Descuento1)
                            ln_Descuento1 = ln_RetornoDtoOferta;
                    }

                    // The price type is set to 1 whenever a record is found and discounts were not
                    // yet settled, even if the price itself came from the offer.
                    ln_TipoPrecio = 1;
                    llErrorBusqueda = true;
                }
            }
            //*****************************************************************************

            if (!llErrorBusqueda)
            {
                //Revisar Descuentos por cliente, familia y subfamilia
                ln_Descuento1Pro = this._Revisar_DtosClienteFamiSubfami(lc_cod_cliente, lc_cod_familia, lc_cod_subfamilia, tdFecha, tnUnidades);

                // Discount-one cascade: family/subfamily records first, then the customer's
                // discount line, then the article card. Each level is consulted only while the
                // result is still zero, and the offer discount replaces any found value that is
                // smaller.
                if (ln_Descuento1Pro != 0)
                {
                    ln_Descuento1 = ln_Descuento1Pro;

                    if (llHayDtosYPrecios && ln_RetornoDtoOferta != 0)
                    {
                        if (ln_RetornoDtoOferta > ln_Descuento1)
                            ln_Descuento1 = ln_RetornoDtoOferta;
                    }
                }

                // Family/subfamily search gave nothing, so the customer's discount line is
                // searched next.
                if (ln_Descuento1Pro == 0)
                {
                    // The discount-line code comes from the customer record, not from the article.
                    lc_linea_descuento = toCliente._LineaDescuento;

                    //Revisar descuentos por líneas de descuento, líneas de descuento.
                    ln_Descuento1Pro = this._Revisar_LineasDtosClienteFamiArt(lc_linea_descuento, lc_cod_familia, lc_cod_articulo, tdFecha, tnUnidades);

                    // As at each level, a found line discount can still be raised by a larger
                    // offer discount.
                    if (ln_Descuento1Pro != 0)
                    {
                        ln_Descuento1 = ln_Descuento1Pro;

                        if (llHayDtosYPrecios && ln_RetornoDtoOferta != 0)
                        {
                            if (ln_RetornoDtoOferta > ln_Descuento1)
                                ln_Descuento1 = ln_RetornoDtoOferta;
                        }
                    }
                }
                //Si no se ha hallado un descuento, revisar Descuento de la ficha de Articulo
                if (ln_Descuento1 == 0)
                {
                    // Falls back to the article card's dto1, which may itself be zero. The offer
                    // discount still competes with it.
                    ln_Descuento1 = toArticulo._Dto1;

                    if (llHayDtosYPrecios && ln_RetornoDtoOferta != 0)
                    {
                        if (ln_RetornoDtoOferta > ln_Descuento1)
                            ln_Descuento1 = ln_RetornoDtoOferta;
                    }

                }
                // In this branch dto2 and dto3 always come from the article card. The grouping
                // values they replace were all zero to reach here.
                ln_Descuento2 = toArticulo._Dto2;
                ln_Descuento3 = toArticulo._Dto3;
            }
            //******************************************************
            lc_cod_Tarifa = lcCodigoTarifaVentaAlbaran;

            // Loads the caller's tariff record once. Its moneda, iva_inc, coste and orderp columns
            // steer all the tariff-based price steps below, and the record is read even when a
            // price was already found.
            Dictionary<string, object> drDatosTarifa = DB.SQLREGValor("tarifas", "codigo", lc_cod_Tarifa, "gestion");

            // Despite the variable name, this holds the tariff's currency code, which becomes the
            // response currency for tariff prices.
            lc_tiparedondeo = drDatosTarifa["moneda"].ToString();

            llArt_TarifaDistinta = Convert.ToBoolean(drDatosTarifa["iva_inc"]);
            // Coste values 7 and 8 mean the tariff price is combined with the standard-tariff
            // price: as a percentage increase (7) or as an added amount (8).
            lnTipoCoste = Convert.ToInt32(drDatosTarifa["coste"]);
            lnOrdenPrecio = Convert.ToInt32(drDatosTarifa["orderp"]);

            // Revisar tabla PvpCol, Articulo, Talla, Color, Tarifa
            if (ln_PrecioRespuesta == 0.00m)
            {
                // Size/colour prices are looked up when the article is priced per size/colour and
                // either several rows were passed or one explicit size and colour were given.
                if (llArticuloPreuPerTC && (llExistenRegistrosTallaColor || (!llExistenRegistrosTallaColor && !string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))))
                {
                    // pvpcol is keyed by tariff, so no lookup happens without a tariff code.
                    if (!string.IsNullOrWhiteSpace(lc_cod_Tarifa))
                    {
                        if (!llExistenRegistrosTallaColor)
                        {
                            // Single lookup: one exact row in pvpcol for the article, tariff, size
                            // and colour.
                            ln_PrecioRetorno = _Revisar_Precios_Talla_Color(lc_cod_articulo, tcTalla, tcColor, lc_cod_Tarifa, llExistenRegistrosTallaColor);

                            if (ln_PrecioRetorno != 0)
                            {
                                ln_PrecioRespuesta = ln_PrecioRetorno;
                                llIvaIncluido = llArtIvaIncluido;
                                // For tariff-derived prices, the currency is the tariff's moneda,
                                // not the caller's divisa.
                                lc_moneda_Respuesta = lc_tiparedondeo;
                            }
                        }
                        else
                        {
                            //Preparo los datos de la tabla ldtPreciosTColor para recaudar los precios de la tarifa de cada talla y color.
                            ldtPreciosTColor = DBfunctions._Crear_DtTable(new object[,] { { "talla", "string", ln_AnchuraTalla, "y" }, { "color", "string", ln_AnchuraColor, "Y" }, { "precio", "decimal", 0, "Y" } });

                            // The helper table mirrors tdtCurTc row by row with price 0.
                            // _Revisar_Precios_Talla_Color then writes each matching pvp into it,
                            // so its rows stay aligned with the response rows.
                            foreach (DataRow dr2 in tdtCurTc.Rows)
                            {
                                dr = ldtPreciosTColor.NewRow();
                                dr["talla"] = dr2["talla"];
                                dr["color"] = dr2["color"];
                                dr["precio"] = 0.0M;
                                ldtPreciosTColor.Rows.Add(dr);
                            }

                            // Recoger Precios Talla/Color
                            ln_PrecioRespuesta = _Revisar_Precios_Talla_Color(lc_cod_articulo, tcTalla, tcColor, lc_cod_Tarifa, llExistenRegistrosTallaColor, ldtPreciosTColor);
                            // Set even when every row price stayed zero. The representative price
                            // is the last non-zero row price, or 0 when none was found.
                            llIvaIncluido = llArtIvaIncluido;
                            lc_moneda_Respuesta = lc_tiparedondeo;
                        }

                        // Tarifa de coste: multiplicar porcentaje o sumar
                        if (lnTipoCoste == 7 || lnTipoCoste == 8)
                        {
                            // Base price for cost tariffs. _Revisar_TarifaStandar only accepts the
                            // given tariff code if that tariff has orderp 99; otherwise the base
                            // is 0, and both formulas then give 0.
                            decimal ldPreuTarifa = 0.00m;

                            // This variable is reused as the out currency of the standard tariff.
                            // The original tariff code was already copied to lc_cod_Tarifa, so it
                            // can be cleared.
                            lcCodigoTarifaVentaAlbaran = "";
                            lnNumeroDecimales = 2;

                            // Also sets lnNumeroDecimales from the standard tariff's numdec, which
                            // is used for rounding below.
                            ldPreuTarifa = _Revisar_TarifaStandar(lc_cod_articulo, llArtIvaIncluido, ref lcCodigoTarifaVentaAlbaran, ref lnNumeroDecimales, lc_cod_Tarifa);

                            switch (lnTipoCoste)
                            {
                                //Multiplicar porcentaje
                                case 7:
                                    if (!llExistenRegistrosTallaColor)
                                    {
                                        // Percentage mode. Example: base 20.00 and pvpcol value 15
                                        // give 20 + 20*15/100 = 23.00, rounded to the standard
                                        // tariff's decimals.
                                        ln_PrecioRespuesta = FUNCTIONS._Round((ldPreuTarifa + ldPreuTarifa * ln_PrecioRespuesta / 100), lnNumeroDecimales);
                                    }
                                    else
                                    {
                                        foreach (DataRow drPre in ldtPreciosTColor.Rows)
                                        {
                                            // Each row is recomputed in place. A row whose pvp
                                            // stayed 0 gets the base price unchanged, for example
                                            // base 20.00 and 0% give 20.00.
                                            drPre["precio"] = FUNCTIONS._Round(ldPreuTarifa + ldPreuTarifa * Convert.ToDecimal(drPre["precio"]) / 100, lnNumeroDecimales);
                                            if (Convert.ToDecimal(drPre["precio"]) != 0)
                                            {
                                                // After the loop, the representative price is the
                                                // last non-zero row price.
                                                ln_PrecioRespuesta = Convert.ToDecimal(drPre["precio"]);
                                            }
                                        }
                                    }

                                    break;

                                //Sumar
                                case 8:
                                    if (!llExistenRegistrosTallaColor)
                                    {
                                        // Amount mode. Example: base 20.00 and pvpcol value 2.50
                                        // give 22.50.
                                        ln_PrecioRespuesta = FUNCTIONS._Round((ldPreuTarifa + ln_PrecioRespuesta), lnNumeroDecimales);
                                    }
                                    else
                                    {
                                        foreach (DataRow drPre in ldtPreciosTColor.Rows)
                                        {
                                            // Per-row sums. A row with no pvpcol match ends with
                                            // just the base price.
                                            drPre["precio"] = FUNCTIONS._Round(ldPreuTarifa + Convert.ToDecimal(drPre["precio"]), lnNumeroDecimales);
                                            if (Convert.ToDecimal(drPre["precio"]) != 0)
                                            {
                                                ln_PrecioRespuesta = Convert.ToDecimal(drPre["precio"]);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            //*****************************************
            //Revisar tabla Precios por unidades, tabla Pvp, Articulo, Tarifa.

            if (ln_PrecioRespuesta == 0.00m)
            {
                // Quantity-tier prices from the pvp table need a tariff code and only run while no
                // price has been found.
                if (!string.IsNullOrWhiteSpace(lc_cod_Tarifa))
                {
                    ln_PrecioRespuesta = _Revisar_TarifasPvpPorUnidades(lc_cod_articulo, tdFecha, tnUnidades, lc_cod_Tarifa);

                    // The block runs on a found tier price, or on any tariff whose orderp is 0.
                    // For an orderp 0 tariff, the currency is taken from the tariff even when no
                    // price results, and the standard fallback below is skipped.
                    if (ln_PrecioRespuesta != 0 || lnOrdenPrecio == 0)
                    {
                        // Si es Base (1) , Final (2), Iva incluido (3), Compra, Venta mono/Dividisa (99)
                        if (lnOrdenPrecio == 1 || lnOrdenPrecio == 2 || lnOrdenPrecio == 3 || lnOrdenPrecio == 99)
                        {
                            llIvaIncluido = llArt_TarifaDistinta;
                        }
                        else
                        {
                            llIvaIncluido = llArtIvaIncluido;
                        }

                        // Same cost-tariff combination as in the size/colour branch, but for a
                        // single price.
                        if (lnTipoCoste == 7 || lnTipoCoste == 8)
                        {
                            decimal ldPreuTarifa = 0.00m;

                            lcCodigoTarifaVentaAlbaran = "";
                            lnNumeroDecimales = 2;

                            ldPreuTarifa = _Revisar_TarifaStandar(lc_cod_articulo, llArtIvaIncluido, ref lcCodigoTarifaVentaAlbaran, ref lnNumeroDecimales, lc_cod_Tarifa);

                            switch (lnTipoCoste)
                            {
                                //Multiplicar porcentaje
                                case 7:
                                    // Example: base 10.00 and tier value 50 give 10 + 5 = 15.00.
                                    ln_PrecioRespuesta = FUNCTIONS._Round((ldPreuTarifa + ldPreuTarifa * ln_PrecioRespuesta / 100), lnNumeroDecimales);
                                    break;

                                //Sumar
                                case 8:
                                    // Example: base 10.00 and tier value 1.25 give 11.25.
                                    ln_PrecioRespuesta = FUNCTIONS._Round((ldPreuTarifa + ln_PrecioRespuesta), lnNumeroDecimales);
                                    break;
                            }
                        }

                        lc_moneda_Respuesta = lc_tiparedondeo;
                    }

                    if (ln_PrecioRespuesta == 0)
                    {
                        //Si tarifa es: Base(1), Final(2), Iva Inc(3), busqueda en tabla PVP.tarifa y arti de IVA inc y tarifa IVA inc.
                        if (lnOrdenPrecio == 1 || lnOrdenPrecio == 2 || lnOrdenPrecio == 3)
                        {
                            bool llIvaIncluidoBusquedaTarifas123 = false;

                            ln_PrecioRespuesta = _Revisar_Tarifas123(lc_cod_articulo, lc_cod_Tarifa, ref llIvaIncluidoBusquedaTarifas123);

                            if (ln_PrecioRespuesta != 0)
                            {
                                // The VAT flag comes from the joined tariff row only when a price
                                // was found.
                                llIvaIncluido = llIvaIncluidoBusquedaTarifas123;
                                lc_moneda_Respuesta = lc_tiparedondeo;
                            }
                        }
                    }
                }
            }
            //****************************************

            //Precio Standard.
            if (ln_PrecioRespuesta == 0.00m)
            {
                // The standard-tariff fallback runs when no tariff code was given or when the
                // tariff's orderp is non-zero.
                if (string.IsNullOrWhiteSpace(lc_cod_Tarifa) || lnOrdenPrecio != 0)
                {
                    // Reset before the call so that a miss, which leaves the ref arguments
                    // untouched, leaves an empty currency for the fallback below.
                    lcCodigoTarifaVentaAlbaran = "";
                    lnNumeroDecimales = 2;

                    // With no tariff code, _Revisar_TarifaStandar picks the orderp 99 tariff whose
                    // iva_inc matches the article. With a code, it uses that tariff only if its
                    // orderp is 99.
                    ln_PrecioRespuesta = _Revisar_TarifaStandar(lc_cod_articulo, llArtIvaIncluido, ref lcCodigoTarifaVentaAlbaran, ref lnNumeroDecimales, lc_cod_Tarifa);

                    if (ln_PrecioRespuesta != 0)
                    {
                        // No tariff code means the article's VAT flag applies. Otherwise the
                        // caller's tariff iva_inc applies.
                        if (string.IsNullOrWhiteSpace(lc_cod_Tarifa))
                            llIvaIncluido = llArtIvaIncluido;
                        else
                            llIvaIncluido = llArt_TarifaDistinta;

                        // The currency comes from the standard tariff's moneda, read through the
                        // ref argument.
                        lc_moneda_Respuesta = lcCodigoTarifaVentaAlbaran;
                    }
                }
            }

            // Any path that left the currency blank falls back to the company currency. The
            // results are then copied into the response rows, and the method returns 2 on every
            // path; the actual answer is in tdtResposta.
            if (string.IsNullOrWhiteSpace(lc_moneda_Respuesta))
            {
                lc_moneda_Respuesta = lc_monedaempresa;
            }

            //Rellenar respuesta
            this._Rellenar_Respuesta(llExistenRegistrosTallaColor, ln_PrecioRespuesta, llHayDtosYPrecios == false ? "N" : "S", ln_TipoPrecio,
                                     llIvaIncluido, lc_moneda_Respuesta, tdtResposta, tdtCurTc, ln_Descuento1, ln_Descuento2, ln_Descuento3, ldtPreciosTColor);

            //Terminado el programa
            return 2;

        }

        /// <summary>
        /// Buscar ofertas o regalos que pueda tener el articulo.
        /// </summary>
        /// <param name="tcCliente">Codigo del cliente</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tcDivisa">Divisa objetivo</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        /// <param name="tdtRegalo">Tabla de regalo</param>
        /// <param name="tcTarifa">Opcional</param>
        /// <param name="tlEsCaja">Opcional</param>
        /// <param name="tcTalla">Opcional: Codigo de la talla</param>
        /// <param name="tcColor">Opcional: Codigo del color</param>
        /// <param name="tnMultiTC">Opcional: 0-NO(Solo guarda la talla y el color)/1-SI(Rellena la datatable de acuerdo con la datatable de multitc)</param>
        /// <param name="tnCajasReales">Opcional</param>
        /// <param name="tdtCurGrup">Opcional</param>
        /// <param name="tdtCurTc">Opcional</param>
        /// <returns>Si esta en oferta o no</returns>
        public bool _Articulo_Oferta(string tcCliente, string tcArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo,
                                    string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0,
                                    DataTable tdtCurGrup = null, DataTable tdtCurTc = null)
        {
            Cliente loCliente = null;
            Articulo loArticulo = null;

            // A blank customer or article code returns false before any query runs, and tdtRegalo
            // stays as passed.
            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                loCliente = new Cliente(tcCliente);
            }
            else
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                loArticulo = new Articulo(tcArticulo);
            }
            else
            {
                return false;
            }

            // Passes every argument unchanged to the object overload.
            return _Articulo_Oferta(loCliente, loArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo, tcTarifa, tlEsCaja, tcTalla, tcColor, tnMultiTC, tnCajasReales, tdtCurGrup, tdtCurTc);
        }

        /// <summary>
        /// Buscar ofertas o regalos que pueda tener el articulo.
        /// </summary>
        /// <param name="toCliente">Codigo del cliente</param>
        /// <param name="toArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tcDivisa">Divisa objetivo</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        /// <param name="tdtRegalo">Tabla de regalo</param>
        /// <param name="tcTarifa">Opcional</param>
        /// <param name="tlEsCaja">Opcional</param>
        /// <param name="tcTalla">Opcional: Codigo de la talla</param>
        /// <param name="tcColor">Opcional: Codigo del color</param>
        /// <param name="tnMultiTC">Opcional: 0-NO(Solo guarda la talla y el color)/1-SI(Rellena la datatable de acuerdo con la datatable de multitc)</param>
        /// <param name="tnCajasReales">Opcional</param>
        /// <param name="tdtCurGrup">Opcional</param>
        /// <param name="tdtCurTc">Opcional</param>
        /// <returns>Si esta en oferta o no</returns>
        public bool _Articulo_Oferta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo,
                                    string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "", int tnMultiTC = 0, decimal tnCajasReales = 0,
                                    DataTable tdtCurGrup = null, DataTable tdtCurTc = null)
        {
            string lc_PreuFecha = "";
            string lc_Articulo = "";
            // Receives the offer rows. Only its first row is ever read.
            DataTable dtt_curPRE = new DataTable();
            bool llOferta = false;
            bool llExistenRegistrosTallaColor = false;
            DataRow dr;
            Articulo loArticulo;
            int lnCantidadDeFilasTallaColor = 0;
            int numInc = 0;
            string lc_cod_articulo = "";
            string lc_cod_cliente = "";
            bool llRegalosActivo = false;

            // A non-zero Regalos setting enables the desde/hasta quantity bands. With it off, only
            // offers without a starting quantity are eligible.
            if (Convert.ToInt32(EW_GLOBAL._GetConfigERP("Regalos")) != 0)
            {
                llRegalosActivo = true;
            }

            // Per-row gift output needs the global size/colour switch, a non-zero tnMultiTC and a
            // non-empty tdtCurTc.
            llExistenRegistrosTallaColor = ll_TalCol && tnMultiTC != 0 && tdtCurTc != null && tdtCurTc.Columns.Count > 0 && tdtCurTc.Rows.Count > 0;

            // Padded the same way as in _PrecioVenta, so offers are matched on the padded article
            // code.
            lc_cod_articulo = toArticulo._Codigo.Trim().PadRight(ln_AnchuraArticulo);    //Codigo del Articulo.
            lc_cod_cliente = toCliente._Codigo;     //Codigo del Cliente

            // Matches offers for the article whose fecha_in..fecha_fin window contains the date
            // and whose moneda equals the divisa or is blank.
            lc_PreuFecha = "select * from " + DB.SQLDatabase("gestion", "ofertas") +
                            " where articulo=" + DB.SQLString(lc_cod_articulo) + " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) +
                            " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='') ";

            if (!llRegalosActivo)
            {
                // Gifts disabled: only offers with desde 0 match.
                lc_PreuFecha += " and desde=0 ";
            }
            else
            {
                // Quantity bands. With only desde set, units must be at least desde; with only
                // hasta set, at most hasta; with both set, within the range; with both zero, the
                // offer always matches. Example: desde 10 and hasta 0 match 12 units but not 5.
                // Units are not made positive here.
                lc_PreuFecha += " and " + DB.SQLIif("desde!=0 and hasta=0", DB.SQLIif("desde<=" + DB.SQLString(tnUnidades), DB.SQLTrue(), DB.SQLFalse()),
                            DB.SQLIif("desde=0 and hasta!=0", DB.SQLIif("hasta>=" + DB.SQLString(tnUnidades), DB.SQLTrue(), DB.SQLFalse()),
                                DB.SQLIif("(desde<=" + DB.SQLString(tnUnidades) + " and hasta>=" + DB.SQLString(tnUnidades) + " ) or (desde=0 and hasta=0)", DB.SQLTrue(), DB.SQLFalse()))) + " = " + DB.SQLTrue();
            }

            dtt_curPRE.Reset();

            // The return value is not checked. Success is judged only by the row count below.
            DB.SQLExec(lc_PreuFecha, ref dtt_curPRE);

            // With no matching offer, tdtRegalo is not rebuilt and false is returned.
            if (dtt_curPRE.Rows.Count > 0)
            {
                llOferta = true;

                if (llExistenRegistrosTallaColor)
                {
                    // The per-row variant adds talla and color to identify which size/colour row
                    // each gift row belongs to.
                    object[,] lnMatriz = {{"descuento"    , "decimal"     , 0                     , "y" },
                                          {"pvp"          , "decimal"     , 0                     , "Y" },
                                          {"desde"        , "int"         , 0                     , "Y" },
                                          {"hasta"        , "int"         , 0                     , "Y" },
                                          {"articulore"   , "string"      , ln_AnchuraArticulo    , "Y" },
                                          {"regalo"       , "int"         , 0                     , "Y" },
                                          {"nombre"       , "string"      , ln_AnchuraNombre      , "Y" },
                                          {"tipo_iva"     , "string"      , 2                     , "Y" },
                                          {"aviso"        , "boolean"     , 0                     , "y" },
                                          {"cost_ult1"    , "decimal"     , 0                     , "y" },
                                          {"cajas"        , "boolean"     , 0                     , "y" },
                                          {"tipo"         , "int"         , 0                     , "y" },
                                          {"tallare"      , "string"      , ln_AnchuraTalla       , "y" },
                                          {"colore"       , "string"      , ln_AnchuraColor       , "y" },
                                          {"talla"        , "string"      , ln_AnchuraTalla       , "y" },
                                          {"color"        , "string"      , ln_AnchuraColor       , "y" },
                                          };
                    tdtRegalo = DBfunctions._Crear_DtTable(lnMatriz);
                }
                else
                {
                    object[,] lnMatriz = {{"descuento"    , "decimal"     , 0                     , "y" },
                                          {"pvp"          , "decimal"     , 0                     , "Y" },
                                          {"desde"        , "int"         , 0                     , "Y" },
                                          {"hasta"        , "int"         , 0                     , "Y" },
                                          {"articulore"   , "string"      , ln_AnchuraArticulo    , "Y" },
                                          {"regalo"       , "int"         , 0                     , "Y" },
                                          {"nombre"       , "string"      , ln_AnchuraNombre      , "Y" },
                                          {"tipo_iva"     , "string"      , 2                     , "Y" },
                                          {"aviso"        , "boolean"     , 0                     , "y" },
                                          {"cost_ult1"    , "decimal"     , 0                     , "y" },
                                          {"cajas"        , "boolean"     , 0                     , "y" },
                                          {"tipo"         , "int"         , 0                     , "y" },
                                          {"tallare"      , "string"      , ln_AnchuraTalla       , "y" },
                                          {"colore"       , "string"      , ln_AnchuraColor       , "y" },
                                          };
                    tdtRegalo = DBfunctions._Crear_DtTable(lnMatriz);
                }

                // Builds one gift row per size/colour row, or a single row.
                lnCantidadDeFilasTallaColor = llExistenRegistrosTallaColor ? tdtCurTc.Rows.Count : 1;

                // Every gift row copies the first offer row. The query has no ORDER BY, so when
                // several offers match, the database's row order decides which one is used.
                for (numInc = 0; numInc < lnCantidadDeFilasTallaColor; numInc++)
                {
                    dr = tdtRegalo.NewRow();

                    dr["descuento"] = Convert.ToDecimal(dtt_curPRE.Rows[0]["descuento"]);
                    dr["pvp"] = Convert.ToDecimal(dtt_curPRE.Rows[0]["pvp"]);
                    dr["desde"] = Convert.ToDecimal(dtt_curPRE.Rows[0]["desde"]);
                    dr["hasta"] = Convert.ToDecimal(dtt_curPRE.Rows[0]["hasta"]);
                    dr["articulore"] = dtt_curPRE.Rows[0]["articulore"].ToString();
                    dr["regalo"] = Convert.ToInt32(dtt_curPRE.Rows[0]["regalo"]);
                    dr["cajas"] = 0;

                    // articulore names the gift article. When it is present, that article's name,
                    // aviso, cost_ult1 and VAT code are loaded for the gift row.
                    lc_Articulo = dtt_curPRE.Rows[0]["articulore"].ToString();

                    if (!string.IsNullOrWhiteSpace(lc_Articulo))
                    {
                        loArticulo = new Articulo(lc_Articulo);
                        dr["nombre"] = Convert.ToString(loArticulo._Nombre);
                        // The VAT code is resolved for this customer, so it can differ between
                        // customers for the same gift article.
                        dr["tipo_iva"] = loArticulo._Codigo_Iva(lc_cod_cliente);
                        dr["aviso"] = loArticulo._Aviso;
                        dr["cost_ult1"] = Convert.ToDecimal(loArticulo._Campo("cost_ult1"));
                    }
                    else
                    {
                        // Without a gift article, the gift descriptive fields get blank or zero
                        // defaults.
                        dr["nombre"] = "";
                        dr["tipo_iva"] = "";
                        dr["aviso"] = false;
                        dr["cost_ult1"] = 0.0M;
                    }

                    // tallare and colore are always blank padded values here. Only talla and color
                    // differ between rows.
                    dr["tipo"] = 1;
                    dr["tallare"] = "".PadRight(ln_AnchuraTalla);
                    dr["colore"] = "".PadRight(ln_AnchuraColor);

                    if (llExistenRegistrosTallaColor)
                    {
                        // Row numInc takes the size and colour of tdtCurTc row numInc, keeping
                        // gift rows aligned with the response rows.
                        dr["talla"] = tdtCurTc.Rows[numInc]["talla"];
                        dr["color"] = tdtCurTc.Rows[numInc]["color"];
                    }

                    tdtRegalo.Rows.Add(dr);
                }
            }

            // True exactly when the offer query returned at least one row.
            return llOferta;
        }

        /// <summary>
        /// Actualizar descuentos
        /// </summary>
        public void _Actualizar_Descuentos(Cliente toCliente, Articulo toArticulo, string tcDivisa, decimal tnPrecio, decimal tnPrecioDiv, decimal tnDto1, decimal tnDto2, ref int tnTipoDesc, string tcCaption = "",
                                        int tnActualizar = 0, DateTime? tdFecha = null, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0)
        {
        }

        /// <summary>
        /// Calcula el descuento lineal.
        /// </summary>
        /// <param name="tnImporte">Importe bruto</param>
        /// <param name="tnDto1">Descuento</param>
        /// <param name="tnDto2">Descuento</param>
        /// <param name="tnDto3_Imp">Descuento por importe</param>
        /// <param name="tnDto4">Descuento</param>
        /// <param name="tnDto5">Descuento</param>
        /// <param name="tnDto6">Descuento</param>
        /// <param name="tnDto7">Descuento</param>
        /// <param name="toDivisa">Objeto divisa</param>
        /// <returns>Retorna el total con los descuentos aplicados</returns>
        public decimal _Descuento_Lineal(decimal tnImporte, decimal tnDto1 = 0.0m, decimal tnDto2 = 0.0m, decimal tnDto3_Imp = 0.0m, decimal tnDto4 = 0.0m, decimal tnDto5 = 0.0m,
                                        decimal tnDto6 = 0.0m, decimal tnDto7 = 0.0m, Divisa toDivisa = null)
        {
            decimal lnRetorno = 0.00m;
            decimal lnImporteDto = 0.00m;

            // The amount is first rounded by the currency mask. Each discount amount is also
            // rounded before it is subtracted, so the result matches line-by-line rounding.
            lnRetorno = toDivisa._MascaraImporte.Redondeo(tnImporte);

            //Si todos los descuentos del 4 al 7 son 0.00m han importado los descuentos primero y segundo.
            if (tnDto4 == 0.00m && tnDto5 == 0.00m && tnDto6 == 0.00m && tnDto7 == 0.00m)
            {
                // With discounts 4 to 7 all zero, only dto1 and dto2 apply, chained one after the
                // other.
                if (tnDto1 == 0.00m)
                {
                    // Only dto2 is set: one percentage is taken off the rounded amount.
                    lnImporteDto = tnDto2 == 0.00m ? 0.00m : (lnRetorno * tnDto2) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }
                else
                {
                    if (tnDto2 == 0.00m)
                    {
                        lnImporteDto = (lnRetorno * tnDto1) / 100;
                        lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                    }
                    else
                    {
                        // Chained, not added. Example: 100.00 with 10% then 5% gives 90.00 and
                        // then 90.00 - 4.50 = 85.50, which is 14.5% in total.
                        lnImporteDto = (lnRetorno * tnDto1) / 100;
                        lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                        lnImporteDto = (lnRetorno * tnDto2) / 100;
                        lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                    }
                }
            }
            else
            {
                // Here every non-zero percentage among dto1, dto2 and dto4 to dto7 is applied in
                // that order, each on the previous result. The third discount is never treated as
                // a percentage.
                if (tnDto1 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto1) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }

                if (tnDto2 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto2) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }

                if (tnDto4 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto4) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }

                if (tnDto5 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto5) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }

                if (tnDto6 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto6) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }

                if (tnDto7 != 0.00m)
                {
                    lnImporteDto = (lnRetorno * tnDto7) / 100;
                    lnRetorno = lnRetorno - toDivisa._MascaraImporte.Redondeo(lnImporteDto);
                }
            }
            //El descuento por importe se aplica siempre.
            lnRetorno -= tnDto3_Imp;

            // The amount discount was taken off last and without further rounding. Example: 85.50
            // minus 5.00 gives 80.50. An amount discount larger than the total gives a negative
            // result.
            return lnRetorno;
        }

        /// <summary>
        /// Busqueda Precios de Compra
        /// </summary>
        /// <param name="tcProveedor">Codigo del proveedor</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tcMoneda">Moneda a aplicar</param>
        /// <param name="ldtRetorna">Tabla de repuesta a la función</param>
        /// <param name="tcTalla">Opcional: codigo de la talla</param>
        /// <param name="tcColor">Opcional: codigo del color</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        /// <returns>Codigo de Error</returns>
        public int _PrecioCompra(string tcProveedor, string tcArticulo, DateTime tdFecha, string tcMoneda, ref DataTable ldtRetorna, string tcTalla = "", string tcColor = "",
                                 decimal tnUnidades = 0)
        {
            Proveedor loProveedor = null;
            Articulo loArticulo = null;

            // Builds the supplier and article objects from their codes and delegates to the object
            // overload.
            loProveedor = new Proveedor(tcProveedor);
            loArticulo = new Articulo(tcArticulo);

            return _PrecioCompra(loProveedor, loArticulo, tdFecha, tcMoneda, ref ldtRetorna, tcTalla, tcColor, tnUnidades);
        }

        /// <summary>
        /// Busqueda Precios de Compra
        /// </summary>
        /// <param name="toProveedor">Proveedor</param>
        /// <param name="toArticulo">Articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tcMoneda">Moneda a aplicar</param>
        /// <param name="ldtRetorna">Tabla de repuesta a la función</param>
        /// <param name="tcTalla">Opcional: codigo de la talla</param>
        /// <param name="tcColor">Opcional: codigo del color</param>
        /// <param name="tnUnidades">Opcional: Unidades del articulo</param>
        public int _PrecioCompra(Proveedor toProveedor, Articulo toArticulo, DateTime tdFecha, string tcMoneda, ref DataTable ldtRetorna, string tcTalla = "", string tcColor = "",
                                 decimal tnUnidades = 0)
        {
            return 2;
        }

        //=======================FUNCIONES PRIVADAS DE AJUSTES GENERALES=============================

        #region Consultas con la base de datos

        /// <summary>
        /// Revisar Precios Dtos Clientes Articulos
        /// </summary>
        /// <param name="tcCliente">Codigo del cliente</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tcDivisa">Divisa</param>
        /// <param name="tn_Descu1">Descuento 1</param>
        /// <param name="tn_Descu2">Descuento 2</param>
        /// <param name="tn_Descu3">Descuento 3</param>
        /// <param name="tlHalladoRegistro"></param>
        /// <returns>Precio de Venta</returns>
        private decimal _Revisar_Precios_Dtos_Cliente_Articulo(string tcCliente, string tcArticulo, DateTime tdFecha, string tcDivisa, ref decimal tn_Descu1, ref decimal tn_Descu2, ref decimal tn_Descu3, ref bool tlHalladoRegistro)
        {
            decimal lnPrecio = 0.00m;
            DataTable ldtDatos = new DataTable();

            // Cleared first. The caller uses this flag, not the price, to know whether a record
            // existed, since a record can carry a zero pvp.
            tlHalladoRegistro = false;

            // Only article-level records match: talla and color must equal blank padded values.
            // The date must fall within fecha_in..fecha_fin and moneda must equal the divisa or be
            // blank. The first row wins.
            ldtDatos.Reset();
            //Buscar en descuentos, decuen.fecha_in<hoy<=decuem.fecha_fin
            if (DB.SQLExec("SELECT pvp, dto1, dto2, dto3 from " + DB.SQLDatabase("gestion", "descuen") + " where cliente=" + DB.SQLString(tcCliente) + " and articulo=" + DB.SQLString(tcArticulo) +
                    " and talla=" + DB.SQLString("".PadRight(ln_AnchuraTalla)) + " and color=" + DB.SQLString("".PadRight(ln_AnchuraColor)) + " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) +
                    " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldtDatos) && ldtDatos.Rows.Count > 0)
            {
                tlHalladoRegistro = true;
                // The ref discounts are written only on a hit. On a miss, the caller's values
                // survive unchanged.
                lnPrecio = Convert.ToDecimal(ldtDatos.Rows[0]["pvp"]);
                tn_Descu1 = Convert.ToDecimal(ldtDatos.Rows[0]["dto1"]);
                tn_Descu2 = Convert.ToDecimal(ldtDatos.Rows[0]["dto2"]);
                tn_Descu3 = Convert.ToDecimal(ldtDatos.Rows[0]["dto3"]);
            }

            return lnPrecio;
        }

        /// <summary>
        /// Revisar Precios Talla Color
        /// </summary>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tcTalla">Codigo de la talla</param>
        /// <param name="tcColor">Codigo del color</param>
        /// <param name="tcTarifa">Codigo de la tarifa</param>
        /// <param name="tl_MultiTc">Verdadero-SI/Falso-NO</param>
        /// <param name="tdtCurPreuTc">Opcional: Datatable de la talla color del articulo</param>
        /// <returns>Precio PvpCol</returns>
        private decimal _Revisar_Precios_Talla_Color(string tcArticulo, string tcTalla, string tcColor, string tcTarifa, bool tl_MultiTc, DataTable tdtCurPreuTc = null)
        {
            decimal lnPrecio = 0.00m;
            DataTable tdtConsultaPorTallaColor = new DataTable();

            // Single mode reads one pvp for an exact size and colour. Multi mode fills the
            // caller's table row by row.
            if (!tl_MultiTc)
            {
                lnPrecio = Convert.ToDecimal(DB.SQLValor("pvpcol", new String[] { "articulo", "tarifa", "talla", "color" }, new Object[] { tcArticulo, tcTarifa, tcTalla, tcColor }, "pvp", "gestion"));
            }
            else
            {
                // Loads every pvpcol row for the article and tariff at once. Each size/colour row
                // is then matched in memory instead of with one query per row.
                DB.SQLExec("select talla, color, pvp from " + DB.SQLDatabase("gestion", "pvpcol") + " where articulo=" + DB.SQLString(tcArticulo) + " and tarifa=" + DB.SQLString(tcTarifa) + "  order by talla, color ",
                            ref tdtConsultaPorTallaColor);
                // In multi mode tdtCurPreuTc must not be null. _PrecioVenta always passes the
                // helper table it built.
                foreach (DataRow dr in tdtCurPreuTc.Rows)
                {
                    // Matches on both talla and color in the loaded rows. Only the first match is
                    // used.
                    DataRow[] drRows = tdtConsultaPorTallaColor.Select("talla=" + DB.SQLString(dr["talla"]) + " and color=" + DB.SQLString(dr["color"]));
                    if (drRows.Length > 0)
                    {
                        // Writes the price into the caller's table in place. This is how per-row
                        // prices reach _PrecioVenta and _Rellenar_Respuesta.
                        dr["precio"] = drRows[0]["pvp"];
                        if (Convert.ToDecimal(dr["precio"]) != 0)
                        {
                            // The return value is the last non-zero row price in row order, or 0
                            // when no row had a price.
                            lnPrecio = Convert.ToDecimal(dr["precio"]);
                        }
                    }
                }
            }

            return lnPrecio;
        }

        /// <summary>
        /// Revisar Tarifas PvpPorUnidades
        /// </summary>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha del sistema</param>
        /// <param name="tnUnidades">Unidades a obtener</param>
        /// <param name="tcTarifa">Codigo de la tarifa</param>
        /// <returns>Precio para un numero determinado de articulos.</returns>
        private decimal _Revisar_TarifasPvpPorUnidades(string tcArticulo, DateTime tdFecha, decimal tnUnidades, string tcTarifa)
        {
            decimal lnPrecio = 0.00m;
            // Lower bound used in the tier test. It stays -1 until the loop breaks, so the
            // "greater than" part of the test always holds for non-negative units.
            decimal ln_unidmax = -1.0m;

            decimal ln_Prec = 0.00m;

            DataTable dtt_PvpT;
            string lc_unidmax;
            string lc_prec;

            // Returns and positive quantities use the same tier. Example: -5 units is priced as 5.
            tnUnidades = Math.Abs(tnUnidades);

            dtt_PvpT = new DataTable();

            dtt_PvpT.Reset();

            // Only the first pvp row whose fechaini..fechafin window contains the date is used.
            // Each row holds ten unidmaxN/precioN tier pairs.
            if (DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "pvp") + " where articulo=" + DB.SQLString(tcArticulo) + " and tarifa=" + DB.SQLString(tcTarifa) +
                                     "  and fechaini<=" + DB.SQLString(tdFecha) + " and fechafin>=" + DB.SQLString(tdFecha), ref dtt_PvpT) && dtt_PvpT.Rows.Count > 0)
            {
                // llLast stays true only when all ten unidmax limits are non-zero.
                bool llLast = true;

                for (int i = 1; i <= 10; i++)
                {
                    lc_unidmax = "unidmax" + i.ToString().Trim();

                    ln_Prec = Convert.ToDecimal(dtt_PvpT.Rows[0][lc_unidmax]);

                    if (ln_Prec == 0)
                    {
                        llLast = false;
                        break;
                    }
                }

                if (llLast)
                {
                    // When all ten tiers are filled, the last limit is raised in the local table,
                    // so any quantity beyond unidmax9 takes precio10.
                    dtt_PvpT.Rows[0]["unidmax10"] = 999999999999L;
                }

                // Picks the first tier whose non-zero limit is at least the quantity. Example:
                // unidmax1 10 with precio1 5.00 and unidmax2 50 with precio2 4.50 give 4.50 for 20
                // units. With unidmax3 0, 60 units find no tier and return 0.
                for (int i = 1; i <= 10; i++)
                {
                    lc_unidmax = "unidmax" + i.ToString().Trim();
                    lc_prec = "precio" + i.ToString().Trim();

                    ln_Prec = Convert.ToDecimal(dtt_PvpT.Rows[0][lc_unidmax]);

                    decimal ln_PrecioCampo = Convert.ToDecimal(dtt_PvpT.Rows[0][lc_prec]);

                    // Zero limits are skipped, not treated as the end, so a later non-zero tier
                    // can still match.
                    if (ln_Prec != 0 && tnUnidades <= ln_Prec && tnUnidades > ln_unidmax)
                    {
                        ln_unidmax = ln_Prec;
                        lnPrecio = ln_PrecioCampo;
                        break;
                    }
                }
            }

            return lnPrecio;
        }

        /// <summary>
        /// Revisar Tarifas 123
        /// </summary>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tcTarifa">Codigo de la tarifa</param>
        /// <param name="tlIva_inc">Iva Incluido true-si false-no</param>
        /// <returns>Precio</returns>
        private decimal _Revisar_Tarifas123(string tcArticulo, string tcTarifa, ref bool tlIva_inc)
        {
            DataTable ldtDatos = new DataTable();

            decimal lnPrecio = 0.00m;

            // pvp is joined to tarifas to read the price and the tariff's iva_inc in one query.
            // There is no date filter, and the first row is used.
            ldtDatos.Reset();

            //Revisión de las tarifas Base, Final o Iva incluido
            DB.SQLExec("select p.pvp, t.iva_inc from " + DB.SQLDatabase("gestion", "pvp") + " p inner join  " + DB.SQLDatabase("gestion", "tarifas") +
                        " t on p.tarifa=t.codigo where articulo=" + DB.SQLString(tcArticulo) + " and tarifa = " + DB.SQLString(tcTarifa), ref ldtDatos);

            if (ldtDatos.Rows.Count > 0)
            {
                lnPrecio = Convert.ToDecimal(ldtDatos.Rows[0]["pvp"]);
                // The ref VAT flag is written only when a row is found. _PrecioVenta passes false
                // and uses the flag only on a non-zero price.
                tlIva_inc = Convert.ToBoolean(ldtDatos.Rows[0]["iva_Inc"]);
            }

            return lnPrecio;
        }

        /// <summary>
        /// Busqueda de tarifa Standard
        /// </summary>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tlArt_IvaIncluido">Articulo en vebnta con IVA Incluido true-si false-no</param>
        /// <param name="tcMonedaTarifa">Moneda de la tarifa</param>
        /// <param name="tnDecimalesTarifa">Decimales de la tarifa</param>
        /// <param name="tcTarifa">Codigo de la tarifa</param>
        /// <returns>Precio Standard.</returns>
        private decimal _Revisar_TarifaStandar(string tcArticulo, bool tlArt_IvaIncluido, ref string tcMonedaTarifa, ref int tnDecimalesTarifa, string tcTarifa)
        {
            decimal lnRetorno = 0;

            string lcCodTarifa = "";

            //En caso de la tarifa standar de compra(99) tarifas.ivainc == true o false
            //En caso de venta busco la tarifa con orden 99.
            if (string.IsNullOrWhiteSpace(tcTarifa))
            {
                // With no tariff code, the standard tariff is the one with orderp 99 whose iva_inc
                // matches the article's VAT flag.
                lcCodTarifa = Convert.ToString(DB.SQLValor("tarifas", new string[] { "orderp", "iva_inc" }, new Object[] { "99", DB.SQLString(tlArt_IvaIncluido) }, "codigo", "gestion"));
            }
            else
            {
                // With a tariff code, that tariff counts only if its own orderp is 99. Otherwise
                // no code is found and 0 is returned.
                lcCodTarifa = Convert.ToString(DB.SQLValor("tarifas", new string[] { "orderp", "codigo" }, new Object[] { "99", tcTarifa }, "codigo", "gestion"));
            }

            // On a miss, the ref currency and decimals are left untouched, which is why callers
            // reset them before calling.
            if (!string.IsNullOrWhiteSpace(lcCodTarifa))
            {
                System.Collections.Generic.Dictionary<String, Object> recTarifas = DB.SQLREGValor("tarifas", "codigo", lcCodTarifa, "gestion");
                tcMonedaTarifa = recTarifas["moneda"].ToString();
                tnDecimalesTarifa = Convert.ToInt32(recTarifas["numdec"]);

                // The standard price is the pvp row for the article and tariff, with no date
                // filter.
                lnRetorno = Convert.ToDecimal(DB.SQLValor("pvp", new string[] { "articulo", "tarifa" }, new Object[] { tcArticulo, lcCodTarifa }, "pvp", "gestion"));
            }

            return lnRetorno;
        }

        /// <summary>
        /// Revisar Precios Dtos Agrupaciones
        /// </summary>
        /// <param name="tcCodAgrupa">Codigo de la agrupacion</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tcTarifaVenta">Codigo de la tarifa de venta</param>
        /// <param name="tnPrecio">Precio</param>
        /// <param name="tnDto1">Descuento 1</param>
        /// <param name="tnDto2">Descuento 2</param>
        /// <param name="tnDto3">Descuento 3</param>
        /// <param name="tlIvaIncuido">Iva incluido true-si false-no</param>
        private void _Revisar_Precios_Dtos_Agrupaciones(string tcCodAgrupa, string tcArticulo, string tcTarifaVenta, ref decimal tnPrecio, ref decimal tnDto1, ref decimal tnDto2, ref decimal tnDto3, ref bool tlIvaIncuido)
        {
            string lcEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            DataTable ldtDtosAgrupacionsERP = new DataTable();
            DataTable ldtPvpagrup = new DataTable();

            bool llTarifaIVA_INC = false;
            bool llArticuloIVA_INC = false;

            // The outputs are zeroed first, so a missing grouping record gives zeros. The ref VAT
            // flag is not reset and keeps the caller's value.
            tnPrecio = 0.00m;
            tnDto1 = 0.00m;
            tnDto2 = 0.00m;
            tnDto3 = 0.00m;
            llTarifaIVA_INC = false;

            //Si viene vacia es porque estamos en compras y llevan iva incluido.
            if (!string.IsNullOrWhiteSpace(tcTarifaVenta))
            {
                llTarifaIVA_INC = Convert.ToInt32(DB.SQLValor("tarifas", "codigo", tcTarifaVenta, "orderp", "GESTION")) == 99;

                // Reads orderp and iva_inc of the sale tariff in one lookup.
                System.Collections.Generic.Dictionary<String, Object> drT = DB.SQLValor("tarifas", new String[] { "codigo" }, new Object[] { tcTarifaVenta }, new String[] { "orderp", "iva_inc" }, "GESTION");

                // Despite the name, this flag means "the tariff is the orderp 99 standard tariff",
                // and it decides which grouping price is used.
                llTarifaIVA_INC = Convert.ToInt32(drT["orderp"]) == 99;
                llArticuloIVA_INC = Convert.ToBoolean(drT["iva_inc"]);
            }
            else
            {
                // No sale tariff is handled like the orderp 99 case, so the grouping's own pvp is
                // used.
                llTarifaIVA_INC = true;
            }

            // The grouping record is read from the tpv database and filtered by the current
            // company, the grouping code and the padded article code.
            DB.SQLExec("select codigo, articulo, nombre, unidades, ean, pvp, dto1, dto2, dto3, aplicapvp, aplicadto from " + DB.SQLDatabase("tpv", "agruperp") + " where empresa=" + DB.SQLString(lcEmpresaActual) +
                        " and codigo=" + DB.SQLString(tcCodAgrupa) + " and articulo=" + DB.SQLString(tcArticulo), ref ldtDtosAgrupacionsERP);

            if (ldtDtosAgrupacionsERP.Rows.Count > 0)
            {
                // For a non-99 tariff with aplicapvp set, the price comes from pvpagrup for that
                // tariff, and the VAT flag from the tariff's iva_inc. If no pvpagrup row exists,
                // the price stays 0 and later steps in _PrecioVenta decide it.
                if (!llTarifaIVA_INC && Convert.ToBoolean(ldtDtosAgrupacionsERP.Rows[0]["aplicapvp"]))
                {
                    DB.SQLExec("select pvp from " + DB.SQLDatabase("tpv", "pvpagrup") + " where empresa=" + DB.SQLString(lcEmpresaActual) + " and codigo=" + DB.SQLString(tcCodAgrupa) + " and articulo=" +
                                 DB.SQLString(tcArticulo) + " and tarifa=" + DB.SQLString(tcTarifaVenta), ref ldtPvpagrup);

                    if (ldtPvpagrup.Rows.Count > 0)
                    {
                        tnPrecio = Convert.ToDecimal(ldtPvpagrup.Rows[0]["pvp"]);
                        tlIvaIncuido = llArticuloIVA_INC;
                    }
                }
                else
                {
                    // Otherwise the grouping's own pvp is used and reported as not VAT-inclusive.
                    tnPrecio = Convert.ToDecimal(ldtDtosAgrupacionsERP.Rows[0]["pvp"]);
                    tlIvaIncuido = false;
                }

                // Grouping discounts are returned only when aplicadto is set. Otherwise they stay
                // zero.
                if (Convert.ToBoolean(ldtDtosAgrupacionsERP.Rows[0]["aplicadto"]))
                {
                    tnDto1 = Convert.ToDecimal(ldtDtosAgrupacionsERP.Rows[0]["dto1"]);
                    tnDto2 = Convert.ToDecimal(ldtDtosAgrupacionsERP.Rows[0]["dto2"]);
                    tnDto3 = Convert.ToDecimal(ldtDtosAgrupacionsERP.Rows[0]["dto3"]);
                }
            }
        }

        #endregion

        #region Operaciones con datatables

        /// <summary>
        /// Rellenar la datatable respuesta con las variables de cada función.
        /// </summary>
        /// <param name="tl_MultiTc">Verdadero si las tallas y colores estan activados</param>
        /// <param name="tnPrecioRespuesta">Precio</param>
        /// <param name="tcOfertaSN">En oferta S</param>
        /// <param name="tnTipoPrecio">Tipo precio</param>
        /// <param name="tl_ArtIvaIncluido">Articulo en venta en IVA incuido</param>
        /// <param name="tcDivisa">Divisa actual</param>
        /// <param name="tdtResposta">Tabla de repuesta</param>
        /// <param name="tdtCurTc">Tabla de tallas y colores</param>
        /// <param name="tnDescuento1">Descuento uno</param>
        /// <param name="tnDescuento2">Descuento dos</param>
        /// <param name="tnDescuento3">Descuento tres</param>
        /// <param name="tdtPreTalCol">Precios de tallas y colores</param>
        private void _Rellenar_Respuesta(bool tl_MultiTc = false, decimal tnPrecioRespuesta = 0.00m, string tcOfertaSN = "", int tnTipoPrecio = 0, bool tl_ArtIvaIncluido = false,
                                    string tcDivisa = "", DataTable tdtResposta = null, DataTable tdtCurTc = null, decimal tnDescuento1 = 0.00m, decimal tnDescuento2 = 0.00m,
                                    decimal tnDescuento3 = 0.00m, DataTable tdtPreTalCol = null)
        {

            bool llHayPreciosOperando = false;

            int lnRecorridor = 0;
            int lnCantidadFilas = 0;

            // In multi mode, the row count comes from tdtCurTc. It must match the placeholder rows
            // created in _PrecioVenta, because rows are addressed by index.
            lnCantidadFilas = tl_MultiTc ? tdtCurTc.Rows.Count : 1;

            // Per-row prices are used only when the size/colour helper table was built and has
            // rows.
            if (tl_MultiTc && tdtPreTalCol != null && tdtPreTalCol.Rows.Count > 0 && tdtPreTalCol.Columns.Count > 0)
            {
                llHayPreciosOperando = true;
            }

            for (lnRecorridor = 0; lnRecorridor < lnCantidadFilas; lnRecorridor++)
            {
                // Discounts, offer flag, price type, VAT flag and currency are the same on every
                // row. Only the price, size and colour can differ.
                tdtResposta.Rows[lnRecorridor]["dto1"] = tnDescuento1;
                tdtResposta.Rows[lnRecorridor]["dto2"] = tnDescuento2;
                tdtResposta.Rows[lnRecorridor]["dto3"] = tnDescuento3;

                // Example: with helper prices 12.00 and 13.50, row 0 gets 12.00 and row 1 gets
                // 13.50. Without the helper table, every row gets the single answer price.
                tdtResposta.Rows[lnRecorridor]["precio"] = llHayPreciosOperando == false ? tnPrecioRespuesta : tdtPreTalCol.Rows[lnRecorridor]["precio"];

                tdtResposta.Rows[lnRecorridor]["oferta"] = tcOfertaSN;
                tdtResposta.Rows[lnRecorridor]["tipo_precio"] = tnTipoPrecio;
                tdtResposta.Rows[lnRecorridor]["iva_inc"] = tl_ArtIvaIncluido;
                tdtResposta.Rows[lnRecorridor]["moneda"] = tcDivisa;

                if (tl_MultiTc)
                {
                    // Size and colour are copied by index from the caller's rows, completing the
                    // blank placeholders.
                    tdtResposta.Rows[lnRecorridor]["talla"] = tdtCurTc.Rows[lnRecorridor]["talla"];
                    tdtResposta.Rows[lnRecorridor]["color"] = tdtCurTc.Rows[lnRecorridor]["color"];
                }
            }
        }

        #endregion
        //=============================================================================

        //=======================FUNCIONES PRIVADAS DE AJUSTES PERSONALIZADOS===========

        #region Descuentos

        /// <summary>
        /// Revisar Dtos Cliente Familia y Subfamilia
        /// </summary>
        /// <param name="tcCliente">Codigo del cliente</param>
        /// <param name="tcFamilia">Codigo de la familia</param>
        /// <param name="tcSubFamilia">Codigo de la sub familia</param>
        /// <param name="tdFecha">Fecha sistema</param>
        /// <param name="tnUnidades">Unidades del articulo</param>
        /// <returns>Descuento 1</returns>
        private decimal _Revisar_DtosClienteFamiSubfami(string tcCliente, string tcFamilia, string tcSubFamilia, DateTime tdFecha, decimal tnUnidades)
        {
            DataTable ldtDatos;

            bool llError = false;

            int lnCont = 0;

            decimal lnDescuento = 0.00m;

            string lc_Familia = "";
            string lc_SubFamilia = "";

            // Returns use the same unit range as positive quantities.
            tnUnidades = Math.Abs(tnUnidades);

            lc_Familia = tcFamilia;
            lc_SubFamilia = tcSubFamilia;

            ldtDatos = new DataTable();

            // Tries three keys in order: family and subfamily, then a single space for family with
            // the subfamily, then the family with a single space for subfamily. It stops at the
            // first non-zero dto1 or when a query fails.
            do
            {
                ldtDatos.Reset();

                if (DB.SQLExec("select dto1 from " + DB.SQLDatabase("gestion", "descuen") + " where cliente=" + DB.SQLString(tcCliente) + " and familia=" + DB.SQLString(lc_Familia) +
                                " and subfamilia=" + DB.SQLString(lc_SubFamilia) + " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) +
                                " and uni_min<=" + DB.SQLString(tnUnidades) + " and uni_max>=" + DB.SQLString(tnUnidades) + " ", ref ldtDatos))
                {
                    // A matching row with dto1 zero does not stop the search; the next key is
                    // tried.
                    if (ldtDatos.Rows.Count > 0)
                    {
                        lnDescuento = Convert.ToDecimal(ldtDatos.Rows[0]["dto1"]);
                        if (lnDescuento != 0)
                        {
                            llError = true;
                        }
                    }
                }
                else
                {
                    // A failed query ends the search and returns the current value, which is 0 at
                    // that point.
                    llError = true;
                }

                if (!llError)
                {
                    lnCont++;

                    switch (lnCont)
                    {
                        case 1:
                            // Example: family A and subfamily B are tried as A/B, then " "/B, then
                            // A/" ".
                            lc_Familia = " ";
                            lc_SubFamilia = tcSubFamilia;
                            break;

                        case 2:
                            lc_Familia = tcFamilia;
                            lc_SubFamilia = " ";
                            break;

                        case 3:
                            // After the third key, the search ends. The result is 0, because any
                            // non-zero value would have stopped it earlier.
                            llError = true;
                            break;
                    }
                }
            }
            while (!llError);

            return lnDescuento;
        }

        /// <summary>
        /// Revisar DtosCliente Familia Articulo
        /// </summary>
        /// <param name="tcLinDesc">Codigo de la linea de descuento</param>
        /// <param name="tcFamilia">Codigo de la familia</param>
        /// <param name="tcArticulo">Codigo del articulo</param>
        /// <param name="tdFecha">Fecha sistema</param>
        /// <param name="tnUnidades">Unidades del articulo</param>
        /// <returns>Descuento 1</returns>
        private decimal _Revisar_LineasDtosClienteFamiArt(string tcLinDesc, string tcFamilia, string tcArticulo, DateTime tdFecha, decimal tnUnidades)
        {
            DataTable ldtDatos;

            bool llError = false;

            int lnCont = 0;

            string lc_Articulo = "";
            string lc_Familia = "";

            decimal lnDescuento = 0.00m;

            // Returns use the same uni_ini..uni_fin range as positive quantities.
            tnUnidades = Math.Abs(tnUnidades);

            lc_Articulo = tcArticulo;
            lc_Familia = tcFamilia;

            ldtDatos = new DataTable();

            // For the customer's discount line, tries article with family, then article with a
            // single space for family, then a single space for article with the family. It stops
            // at the first non-zero dto1 or on a failed query.
            do
            {
                ldtDatos.Reset();

                if (DB.SQLExec("select dto1 from " + DB.SQLDatabase("gestion", "lin_desc") + " where codigo=" + DB.SQLString(tcLinDesc) + " and articulo=" + DB.SQLString(lc_Articulo) + " and familia=" + DB.SQLString(lc_Familia) +
                                " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and uni_ini<=" + DB.SQLString(tnUnidades) + " and uni_fin>=" + DB.SQLString(tnUnidades) + " ", ref ldtDatos))
                {
                    if (ldtDatos.Rows.Count > 0)
                    {
                        lnDescuento = Convert.ToDecimal(ldtDatos.Rows[0]["dto1"]);
                        if (lnDescuento != 0)
                        {
                            llError = true;
                        }
                    }
                }
                else
                {
                    llError = true;
                }

                if (!llError)
                {
                    lnCont++;

                    switch (lnCont)
                    {
                        case 1:
                            // The second key keeps the article and blanks the family to a single
                            // space.
                            lc_Articulo = tcArticulo;
                            lc_Familia = " ";
                            break;

                        case 2:
                            // The third key matches family-wide line entries stored with a single
                            // space as the article.
                            lc_Articulo = " ";
                            lc_Familia = tcFamilia;
                            break;

                        case 3:
                            // All three keys are exhausted with no non-zero discount, so 0 is
                            // returned.
                            llError = true;
                            break;
                    }
                }
            }
            while (!llError);

            return lnDescuento;
        }

        #endregion

        //=============================================================================

    }
}
