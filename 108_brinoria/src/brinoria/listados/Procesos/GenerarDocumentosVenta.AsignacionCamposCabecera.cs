/*
 * Fills in and checks data for sales documents generated from client templates.
 * obtenerArticulosPlantilla reads a template's article lines, applying any per-client quantity
 * overrides, and loads the components of breakdown articles through articuloDesgloseEscandallo.
 * The three plantilla checks test whether another article in the template already carries a
 * related escandallo code. obtenerPrecio picks the line price by tariff, currency and VAT
 * inclusion. The *Asignar helpers work out what each header field should hold.
 * controlErrorCamposCabecera calls those same helpers to check a built header and records any
 * mismatch in the plan's _Incidencias.
 */
using Microsoft.Practices.ObjectBuilder2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
using CallaBex.SII.Interfaces;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        #region Métodos

        /// <summary>
        /// Returns true when no other article in the template has this escandallo code with the
        /// "LIN" suffix. The dictionary argument is not read. Lines whose _Articulo equals
        /// tcArticulo are skipped, so the article's own lines never count as a match.
        /// </summary>
        private Boolean ningunComponentenEscandalloEnPlantilla(String tcArticulo, String tcEscandal, Dictionary<String, Decimal> toDicEscandalloFicha, List<PltLineasDocGenerar> tlstArticulosPlantilla)
        {
            Boolean llTodoOk = false;

            // A blank escandallo code has nothing to clash with, so it passes the check.
            if (String.IsNullOrWhiteSpace(tcEscandal)) { return true; }

            // Codes starting with "AMP" have that prefix removed before the suffix is added.
            // Codes shorter than three characters are used as they are.
            tcEscandal = tcEscandal.StartsWith("AMP", StringComparison.Ordinal) ? tcEscandal.Substring(3).Trim() : tcEscandal.Trim();
            // For example, "AMPK1" becomes "K1LIN" and "K1" becomes "K1LIN".
            tcEscandal = tcEscandal + "LIN";

            // The Where expression calls _Escandal.Trim() on every template line, so each line's
            // _Escandal must be non-null when this runs.
            if (tlstArticulosPlantilla.Where(x => x._Articulo != tcArticulo && x._Escandal.Trim() == tcEscandal.Trim()).ToList().Count == 0)
            {
                llTodoOk = true;
            }

            return llTodoOk;
        }

        /// <summary>
        /// Same check as ningunComponentenEscandalloEnPlantilla, but with the "AMP" suffix. Returns
        /// true when no other article in the template has the code built below.
        /// </summary>
        private Boolean noAmplidefArtPrinEnPlantilla(String tcArticulo, String tcEscandal, List<PltLineasDocGenerar> tlstArticulosPlantilla)
        {
            Boolean llTodoOk = false;

            if (String.IsNullOrWhiteSpace(tcEscandal)) { return true; }

            // A leading "AMP" becomes a trailing one: "AMPK1" and "K1" both become "K1AMP".
            if (tcEscandal.StartsWith("AMP", StringComparison.Ordinal))
            {
                tcEscandal = tcEscandal.Substring(3).Trim() + "AMP";
            }
            else
            {
                tcEscandal = tcEscandal.Trim() + "AMP";
            }

            // True only when the filtered list is empty, which means no other article uses the
            // suffixed code.
            if (tlstArticulosPlantilla.Where(x => x._Articulo != tcArticulo && x._Escandal.Trim() == tcEscandal.Trim()).ToList().Count == 0)
            {
                llTodoOk = true;
            }

            return llTodoOk;
        }

        /// <summary>
        /// Third form of the check, with the combined "LINAMP" suffix. Returns true when no other
        /// article in the template has that code.
        /// </summary>
        private Boolean noAmplidefComponentesEnPlantilla(String tcArticulo, String tcEscandal, List<PltLineasDocGenerar> tlstArticulosPlantilla)
        {
            Boolean llTodoOk = false;

            if (String.IsNullOrWhiteSpace(tcEscandal)) { return true; }

            if (tcEscandal.StartsWith("AMP", StringComparison.Ordinal))
            {
                tcEscandal = tcEscandal.Substring(3).Trim();
            }
            // For example, "AMPK1" and "K1" both become "K1LINAMP".
            tcEscandal = tcEscandal.Trim() + "LINAMP";

            if (tlstArticulosPlantilla.Where(x => x._Articulo != tcArticulo && x._Escandal.Trim() == tcEscandal.Trim()).ToList().Count == 0)
            {
                llTodoOk = true;
            }

            return llTodoOk;
        }

        /// <summary>
        /// Picks the unit price for a template line. Plans without their own tariff start from the
        /// base price and add VAT only if the document tariff includes it. Plans with a tariff use
        /// whichever of the four stored prices matches the currency and the plan's VAT flag.
        /// </summary>
        private Decimal obtenerPrecio(PltPlanifCliGenerar toPltPlanifCliGenerar, PltLineasDocGenerar toLineaArtGenerar, String tcTarifaDocumento, String tcTipoIva)
        {
            Boolean llIVAIncluido = false;
            Int32 lnDecimales = 0;

            Decimal lnPrecio = new Decimal();

            // Without a plan tariff, the price comes from the line's plain price, chosen by
            // currency, and is then adjusted to the document tariff's VAT setting.
            if (String.IsNullOrWhiteSpace(toPltPlanifCliGenerar._Tarifa))
            {
                if (String.IsNullOrWhiteSpace(toPltPlanifCliGenerar._Divisa) || toPltPlanifCliGenerar._Divisa == _cMonedaEmpresa)
                {
                    lnPrecio = toLineaArtGenerar._Precio;
                }
                else
                {
                    lnPrecio = toLineaArtGenerar._PrecioDivisa;
                }

                Dictionary<String, Object> ldicDatosTarifa = new Dictionary<String, Object>();
                // Reads iva_inc and numdec from the tariff record for tcTarifaDocumento. Both keys
                // must be in the returned dictionary, or the lookups below fail.
                ldicDatosTarifa = DB.SQLREGValor("tarifas", new[] { "codigo" }, new[] { tcTarifaDocumento }, "GESTION");
                llIVAIncluido = Convert.ToBoolean(ldicDatosTarifa["iva_inc"]);
                lnDecimales = Convert.ToInt32(ldicDatosTarifa["numdec"]);

                if (llIVAIncluido)
                {
                    Decimal lnIVA = Convert.ToDecimal(DB.SQLValor("tipo_iva", "codigo", tcTipoIva, "IVA", "GESTION"));
                    // VAT is added and then rounded to the tariff's decimals. For example, a price
                    // of 10 with a 21% VAT rate and 2 decimals gives 10 + 10 * 21 / 100 = 12.10.
                    lnPrecio = FUNCTIONS._Round(lnPrecio + lnPrecio * lnIVA / 100, lnDecimales);
                }
            }
            else
            {
                // With a plan tariff, the price is taken as stored and no VAT is worked out.
                // Company currency, or a blank currency, uses the local prices. Any other currency
                // uses the currency prices.
                if (String.IsNullOrWhiteSpace(toPltPlanifCliGenerar._Divisa) || toPltPlanifCliGenerar._Divisa == _cMonedaEmpresa)
                {
                    if (toPltPlanifCliGenerar._Iva_inc)
                    {
                        lnPrecio = toLineaArtGenerar._PrecioIva;
                    }
                    else
                    {
                        lnPrecio = toLineaArtGenerar._Precio;
                    }

                }
                else
                {
                    if (toPltPlanifCliGenerar._Iva_inc)
                    {
                        lnPrecio = toLineaArtGenerar._PrecioDivisaIva;
                    }
                    else
                    {
                        lnPrecio = toLineaArtGenerar._PrecioDivisa;
                    }

                }
            }

            return lnPrecio;
        }

        /// <summary>
        /// Sets the forced-lots flag on a line by casting it to the concrete line class for the
        /// current document type. The line must be of that class, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void forzarUsaLotes(brinoria.docsven.Docsven.IDocVentaLin toLinea, Boolean tlForzar)
        {
            // Only deposit, delivery-note and invoice lines are handled. For any other document
            // type, such as a quote, the line is left as it is.
            switch (_TipoDocumento)
            {
                case eTipoDocumento.DepositoVenta:
                    ((obveVanLinDEPOSITO)toLinea)._ForzarUsaLotes = tlForzar;
                    break;
                case eTipoDocumento.AlbaranVenta:
                    ((obveVanLinTPV)toLinea)._ForzarUsaLotes = tlForzar;
                    break;
                case eTipoDocumento.FacturaVenta:
                    ((obveVanLinFRA)toLinea)._ForzarUsaLotes = tlForzar;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the value each header field should have, using the same *Asignar helpers, and
        /// compares it with the value the header actually holds. Each mismatch is stored as a field
        /// label and the expected value. Returns true when at least one field did not match, and in
        /// that case the plan's _Incidencias also gets a message.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Boolean controlErrorCamposCabecera(brinoria.docsven.Docsven.IDocVentaCab toCabecera, PltPlanifCliGenerar toPltPlanifCli)
        {
            String lcCampo = String.Empty;
            String lcValor = String.Empty;

            String lcTipoDoc = tipoDocumento();
            // This text goes into the incidence message. A plan without a planning date is
            // described as "sin planificación".
            String lcPlanifPara = toPltPlanifCli._FechaPlanif == null ? "sin planificación" : "planificacion de fecha " + Convert.ToDateTime(toPltPlanifCli._FechaPlanif).Date.ToShortDateString();
            Dictionary<String, String> ldicDatosCampoError = new Dictionary<String, String>();

            // Non-invoice documents compare _Fecha with the creation date. Invoices compare the
            // separate invoice date _FechaFac instead, and a null _FechaFac counts as a mismatch.
            if (_TipoDocumento != eTipoDocumento.FacturaVenta)
            {
                if (toCabecera._Fecha != Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento))
                {
                    lcCampo = "fecha documento";
                    lcValor = Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento).ToShortTimeString();
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }
            }
            else
            {
                // The header is cast to the invoice header class here, because only that class has
                // _FechaFac.
                var tmpFechaFac = ((obveVanCabFRA)toCabecera)._FechaFac;

                if (tmpFechaFac == null ||
                    (tmpFechaFac != null && Convert.ToDateTime(tmpFechaFac) != Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento)))
                {
                    lcValor = Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento).ToShortTimeString();
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }
            }

            // The operation-date check applies only to invoices, and only when
            // _UtilizarFechaOperacion is set.
            if (_TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                if (_UtilizarFechaOperacion && toCabecera._Fecha != Convert.ToDateTime(toPltPlanifCli._FechaOperacionDocumento))
                {
                    lcCampo = "fecha operación";
                    lcValor = Convert.ToDateTime(toPltPlanifCli._FechaOperacionDocumento).ToShortTimeString();
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }

            }

            // A blank client on the plan is not checked.
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Cliente) && toCabecera._Cliente != toPltPlanifCli._Cliente)
            {
                lcCampo = "cliente";
                lcValor = toPltPlanifCli._Cliente;
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            // divisaAsignar never returns blank when _cMonedaEmpresa is set, so in that case the
            // currency is always compared.
            String lcDivisa = divisaAsignar(toPltPlanifCli);
            if (!String.IsNullOrWhiteSpace(lcDivisa) && toCabecera._Divisa != lcDivisa)
            {
                lcCampo = "divisa";
                lcValor = lcDivisa;
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            // The exchange rate is always compared. In company currency the expected value is 1.
            Decimal lnCambio = cambioAsignar(toPltPlanifCli);
            if (toCabecera._Cambio != lnCambio)
            {
                lcCampo = "cambio divisa";
                lcValor = lnCambio.ToString();
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            // The shipping address is always compared, and 0 is expected when neither the plan nor
            // the client provides one.
            Int32 lnEnvCli = envCliAsignar(toPltPlanifCli);
            if (toCabecera._Env_cli != lnEnvCli)
            {
                lcCampo = "dirección envío cliente";
                lcValor = toPltPlanifCli._Env_Cli.ToString();
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            // The warehouse is checked only for documents other than quotes, and only when
            // EsAsesorContable is false.
            if (_TipoDocumento != eTipoDocumento.PresupuestoVenta && !EsAsesorContable)
            {
                String lcAlmacen = almacenAsignar(toPltPlanifCli);
                if (!String.IsNullOrWhiteSpace(lcAlmacen) && toCabecera._Almacen != lcAlmacen)
                {
                    lcCampo = "almacén";
                    lcValor = lcAlmacen;
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }
            }

            String lcFpago = formaPagoAsignar(toPltPlanifCli);
            if (!String.IsNullOrWhiteSpace(lcFpago) && toCabecera._FormaPago != lcFpago)
            {
                lcCampo = "forma de pago";
                lcValor = lcFpago;
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            // Seller, operator, work and tariff are not checked at all when EsAsesorContable is
            // true. Operator and work are each checked only when their own feature flag is on.
            if (!EsAsesorContable)
            {
                String lcVendedor = vendedorAsignar(toPltPlanifCli);
                if (!String.IsNullOrWhiteSpace(lcVendedor) && toCabecera._Vendedor != lcVendedor)
                {
                    lcCampo = "vendedor";
                    lcValor = lcVendedor;
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }

                if (TrabajaConOperariosVentas)
                {
                    String lcOperario = operarioAsignar(toPltPlanifCli);
                    if (!String.IsNullOrWhiteSpace(lcOperario) && toCabecera._Operario != lcOperario)
                    {
                        lcCampo = "operario";
                        lcValor = lcOperario;
                        ldicDatosCampoError.Add(lcCampo, lcValor);
                    }
                }
                if (TrabajaConObras)
                {
                    if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Obra) && toCabecera._Obra != toPltPlanifCli._Obra)
                    {
                        lcCampo = "obra";
                        lcValor = toPltPlanifCli._Obra;
                        ldicDatosCampoError.Add(lcCampo, lcValor);
                    }
                }

                String lcTarifa = tarifaAsignar(toPltPlanifCli);
                if (!String.IsNullOrWhiteSpace(lcTarifa) && toCabecera._Tarifa != lcTarifa)
                {
                    lcCampo = "tarifa";
                    lcValor = lcTarifa;
                    ldicDatosCampoError.Add(lcCampo, lcValor);
                }
            }

            // Observations are compared only when the plan has some.
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Observacio) && toCabecera._Observacio != toPltPlanifCli._Observacio)
            {
                lcCampo = "observaciones";
                lcValor = toPltPlanifCli._Observacio;
                ldicDatosCampoError.Add(lcCampo, lcValor);
            }

            if (ldicDatosCampoError.Count > 0)
            {
                String lcCamposValores = String.Empty;

                // ForEach here is the extension method imported at the top of the file. It builds
                // entries such as "'Cliente' (C1)," with the label passed through
                // FUNCTIONS._Proper.
                ldicDatosCampoError.ForEach(campoError =>
                {
                    lcCamposValores = lcCamposValores + "'" + FUNCTIONS._Proper(campoError.Key) + "' (" + campoError.Value + "),";
                });

                // Removes the trailing comma. With two mismatches the result reads "'Cliente'
                // (C1),'Divisa' (USD)".
                if (!String.IsNullOrWhiteSpace(lcCamposValores)) { lcCamposValores = lcCamposValores.Substring(0, lcCamposValores.Length - 1); }

                // "Factura" is feminine in Spanish, so the adjective in the message agrees with
                // it.
                String lcNuevoDoc = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";

                // Se modifica la plantilla almacenando los posibles errores ocurridos
                toPltPlanifCli._Incidencias += (!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No se ha podido crear " + lcNuevoDoc + " " + lcTipoDoc + " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lcPlanifPara + ", y cliente '" + toPltPlanifCli._Cliente + "'. Hubo un problema al rellenar alguno de los campos de la cabecera del documento. Campos y valores que no se han podido actualizar: " + lcCamposValores;
            }

            // The plan object passed in has already been changed when this returns true.
            return (ldicDatosCampoError.Count > 0);
        }

        /// <summary>
        /// Uses the plan's currency if it has one, otherwise the company currency.
        /// </summary>
        private String divisaAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Divisa)) { return toPltPlanifCli._Divisa; }

            return _cMonedaEmpresa;
        }

        /// <summary>
        /// Any currency other than the company's uses the agreed rate for this client, currency and
        /// document creation date.
        /// </summary>
        private Decimal cambioAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            String lcDivisa = divisaAsignar(toPltPlanifCli);

            // This comparison is exact. A plan currency that differs from _cMonedaEmpresa only in
            // spacing or case takes the agreed-rate path.
            if (lcDivisa == _cMonedaEmpresa) { return Decimal.One; }

            return brinoria.cliente.Cliente._CambioPactado(toPltPlanifCli._Cliente, lcDivisa, Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento));
        }

        /// <summary>
        /// Order of preference: the plan's non-zero address, then the loaded client's default, then
        /// 0.
        /// </summary>
        private Int32 envCliAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (toPltPlanifCli._Env_Cli != 0) { return toPltPlanifCli._Env_Cli; }
            if (toPltPlanifCli._oCliente != null) { return toPltPlanifCli._oCliente._Env_cli; }

            return 0;
        }

        /// <summary>
        /// Falls back to the global variable wc_almacen, which may also be empty.
        /// </summary>
        private String almacenAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Almacen)) { return toPltPlanifCli._Almacen; }

            return Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
        }

        /// <summary>
        /// Falls back to the client's payment form. This reads _oCliente directly, so a client
        /// object must be loaded.
        /// </summary>
        private String formaPagoAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Fpago)) { return toPltPlanifCli._Fpago; }

            return toPltPlanifCli._oCliente._FormaPago;
        }

        /// <summary>
        /// Order of preference: the plan's seller, then the client's seller, then the global
        /// default seller.
        /// </summary>
        private String vendedorAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Vendedor)) { return toPltPlanifCli._Vendedor; }
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._oCliente._Vendedor)) { return toPltPlanifCli._oCliente._Vendedor; }

            return Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedor"));
        }

        /// <summary>
        /// Falls back to the global variable wc_OperarioTPV.
        /// </summary>
        private String operarioAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Operario)) { return toPltPlanifCli._Operario; }

            return Convert.ToString(EW_GLOBAL._GetVariable("wc_OperarioTPV"));
        }

        /// <summary>
        /// Order of preference: the plan's tariff, then the tariff of the plan's work if one is
        /// set, then the client's sales tariff, then the TPV cash register's tariff, then the
        /// global default tariff.
        /// </summary>
        private String tarifaAsignar(PltPlanifCliGenerar toPltPlanifCli)
        {
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Tarifa)) { return toPltPlanifCli._Tarifa; }
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Obra) && !String.IsNullOrWhiteSpace(toPltPlanifCli._oObra._Tarifa)) { return toPltPlanifCli._oObra._Tarifa; }
            if (!String.IsNullOrWhiteSpace(toPltPlanifCli._oCliente._TarifaVenta)) { return toPltPlanifCli._oCliente._TarifaVenta; }

            String lcTarifa = string.Empty;
            // The cash register tariff is looked up only when the TPV add-on is in use and a cash
            // register code is set.
            if (TrabajaAddonTpv)
            {
                String lcCodCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                if (!String.IsNullOrWhiteSpace(lcCodCajaTPV)) { lcTarifa = Convert.ToString(DB.SQLValor("cajas", "codigo", lcCodCajaTPV, "TARIFA", "TPV")); }
            }
            if (!String.IsNullOrWhiteSpace(lcTarifa)) { return lcTarifa; }

            return Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
        }

        /// <summary>
        /// Loads a template's lines in line order, for the given client. Each row becomes a
        /// PltLineasDocGenerar, and breakdown articles also get their component dictionary.
        /// </summary>
        private List<PltLineasDocGenerar> obtenerArticulosPlantilla(String tcPlantilla, String tcCliente)
        {
            List<PltLineasDocGenerar> ltoLineasArtGenerar = new List<PltLineasDocGenerar>();

            DataTable ldtbArticulosPlantilla = new DataTable();

            // The left join to PLANCLIART matches on template, client, article, size and colour.
            // COALESCE lets a client-specific row override boxes, units and weight. Prices,
            // discounts and everything else always come from the template line. Missing article
            // data defaults to desglose 0 and amplidef ' '.
            DB.SQLExec("select d.linea, d.articulo, d.definicion, d.talla, d.color, " +
                       "COALESCE(o.cajas, d.cajas) as cajas, " +
                       "COALESCE(o.unidades, d.unidades) as unidades, " +
                       "COALESCE(o.peso, d.peso) as peso, " +
                       "d.precio, d.preciodiv, d.precioiva, d.prediviva, d.dto1, " +
                       "d.dto2, d.tipo_iva, d.coste, d.escandal, d.cuenta, d.calcular, d.calculard, " +
                       DB.SQLNvl("a.desglose", "0") + " as desglose, " + DB.SQLNvl("a.nombre2", "' '") + " as amplidef " +
                       "from " + DB.SQLDatabase("gestion", "d_plantlin") + " d " +
                       "left join " + DB.SQLDatabase("gestion", "articulo") + " a " +
                       "on a.codigo = d.articulo " +
                       "LEFT JOIN " + DB.SQLDatabase("GESTION", "PLANCLIART") + " o ON d.plantilla = o.plantilla " +
                       "AND o.cliente = " + DB.SQLString(tcCliente) + " " +
                       "AND d.articulo = o.articulo " +
                       "AND d.talla = o.talla " +
                       "AND d.color = o.color " +
                       "where d.plantilla=" + DB.SQLString(tcPlantilla) + " order by d.linea", ref ldtbArticulosPlantilla);

            // Convert.ToDecimal and Convert.ToBoolean throw on DBNull, so the numeric and flag
            // columns are expected to be non-null.
            foreach (DataRow ldrLinea in ldtbArticulosPlantilla.Rows)
            {
                PltLineasDocGenerar ltoLineaArtGenerar = new PltLineasDocGenerar();
                ltoLineaArtGenerar._Articulo = Convert.ToString(ldrLinea["articulo"]);
                ltoLineaArtGenerar._Definicion = Convert.ToString(ldrLinea["definicion"]);
                ltoLineaArtGenerar._Talla = Convert.ToString(ldrLinea["talla"]);
                ltoLineaArtGenerar._Color = Convert.ToString(ldrLinea["color"]);
                ltoLineaArtGenerar._Cuenta = Convert.ToString(ldrLinea["cuenta"]);
                ltoLineaArtGenerar._Escandal = Convert.ToString(ldrLinea["escandal"]);
                ltoLineaArtGenerar._TipoIva = Convert.ToString(ldrLinea["tipo_iva"]);
                ltoLineaArtGenerar._Cajas = Convert.ToDecimal(ldrLinea["cajas"]);
                ltoLineaArtGenerar._Unidades = Convert.ToDecimal(ldrLinea["unidades"]);
                ltoLineaArtGenerar._Peso = Convert.ToDecimal(ldrLinea["peso"]);
                ltoLineaArtGenerar._Precio = Convert.ToDecimal(ldrLinea["precio"]);
                ltoLineaArtGenerar._PrecioDivisa = Convert.ToDecimal(ldrLinea["preciodiv"]);
                ltoLineaArtGenerar._PrecioIva = Convert.ToDecimal(ldrLinea["precioiva"]);
                ltoLineaArtGenerar._PrecioDivisaIva = Convert.ToDecimal(ldrLinea["prediviva"]);
                ltoLineaArtGenerar._Dto1 = Convert.ToDecimal(ldrLinea["dto1"]);
                ltoLineaArtGenerar._Dto2 = Convert.ToDecimal(ldrLinea["dto2"]);
                ltoLineaArtGenerar._Coste = Convert.ToDecimal(ldrLinea["coste"]);
                ltoLineaArtGenerar._CalcularPrecio = Convert.ToBoolean(ldrLinea["calcular"]);
                ltoLineaArtGenerar._CalcularDescuentos = Convert.ToBoolean(ldrLinea["calculard"]);
                // Only desglose values 1 to 4 mark a breakdown article. 0, which is also what a
                // missing article gives, and any other value do not.
                ltoLineaArtGenerar._Desglose = (Convert.ToInt32(ldrLinea["desglose"]) >= 1 && Convert.ToInt32(ldrLinea["desglose"]) <= 4);
                ltoLineaArtGenerar._Amplidef = Convert.ToString(ldrLinea["amplidef"]);
                // For breakdown articles, _EscandalloFicha stays null when the article has no
                // component rows.
                if (ltoLineaArtGenerar._Desglose)
                {
                    ltoLineaArtGenerar._EscandalloFicha = articuloDesgloseEscandallo(ltoLineaArtGenerar._Articulo);
                }

                ltoLineasArtGenerar.Add(ltoLineaArtGenerar);
            }

            // The table is released here, after every row has been copied into the list.
            FUNCTIONS._DisposeDatatable(ldtbArticulosPlantilla);

            return ltoLineasArtGenerar;
        }

        /// <summary>
        /// Obtención de escandallos de ficha de artículo desglosable
        /// </summary>
        /// <param name="tcArticulo">Artículo</param>
        /// <returns>Diccionario de escandallos de ficha de artículo desglosable</returns>
        private Dictionary<String, Decimal> articuloDesgloseEscandallo(String tcArticulo)
        {
            DataTable tdtEscandalloFicha = new DataTable();

            // Components come from the escandal table for this article, in their stored order.
            DB.SQLExec(@"select e.componente, e.unidades from " + DB.SQLDatabase("gestion", "articulo") + " a " +
                        "inner join " + DB.SQLDatabase("gestion", "escandal") + " e " +
                        "on e.articulo = a.codigo where a.codigo=" + DB.SQLString(tcArticulo) + " order by e.linia", ref tdtEscandalloFicha);

            // Returns null rather than an empty dictionary when the article has no components, so
            // callers must check for null.
            if (tdtEscandalloFicha.Rows.Count == 0) { return null; }

            // Keys are component codes, so each component must appear only once. A repeated
            // component makes ToDictionary throw ArgumentException.
            Dictionary<String, Decimal> ldicEscandalloFicha = tdtEscandalloFicha.AsEnumerable().ToDictionary(row => row.Field<String>("componente"), row => row.Field<Decimal>("unidades"));

            FUNCTIONS._DisposeDatatable(tdtEscandalloFicha);

            return ldicEscandalloFicha;
        }

        #endregion Métodos
    }
}
