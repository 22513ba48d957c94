/*
 * Completes the conversion of purchase delivery notes into a purchase invoice and provides the
 * helpers that step relies on. The final-stage methods work through `_oGeneradorFactura`: payment
 * forecasts and the update of the `_Recc` VAT-register data, then the intra-community print, the
 * add-on hooks, and finally the release of the generator. All generator-dependent steps must
 * therefore run before `FacturarAlbaranes_Final`. The other helpers query delivery notes in
 * `c_albcom`, copy invoice header and footer values onto linked delivery notes, and number invoice
 * lines after their source delivery note. They also unlink a delivery note, find an unused
 * delivery note number and read retention data, sharing `_dicAlbaranes`, `_ListaAlbaranesCompra`,
 * `dicCamposCab` and `_RepefacCondiRetencion`. `ObtenerValoresModificar` must fill `dicCamposCab`
 * before `ActualizaCamposCabecera` reads it.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.enumerations;

namespace brinoria.docscompra
{
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>,
        interficies.IDocumentoMarcas, interficies.IGridPlanesAnaliticos
    {
        /// <summary>
        /// <para><strong>code:</strong> wl_noutilizarcontadorborrador</para>
        /// Retrocede en una unidad el contador de la autofactura indicada.
        /// </summary>
        /// <param name="tcNumeroAutoFactura"></param>
        protected void retrocesoContadorAutoFactura(string tcNumeroAutoFactura)
        {
            // A blank number returns before the global flag or the counter is touched.
            if (string.IsNullOrWhiteSpace(tcNumeroAutoFactura)) return;
            // The global flag is switched on only for the duration of the decrement and switched
            // off right after it, so later numbering runs with the flag off again.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_noutilizarcontadorborrador", true);
            // The self-invoice counter is decremented through the sales-invoice routine, for the
            // company held in `EW_GLOBAL` rather than this document's `_Empresa`.
            CONTABILIDAD._Resta_Numero_Factura_Venta(EW_GLOBAL._Empresa._Codigo, tcNumeroAutoFactura);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_noutilizarcontadorborrador", false);
        }
        /// <summary>
        /// Creates the payment forecasts of the invoice being generated. Returns true when nothing
        /// had to be generated or when the generator succeeded.
        /// </summary>
        protected bool FacturarAlbaranes_GenerarPrevisiones()
        {
            // The instalment percentages come from the first delivery note in the list, so the
            // list must hold at least one delivery note at this point.
            List<LineaGiro> lstLineaGiro = _ListaAlbaranesCompra[0]._GirosPrc.ToList();
            bool bGen = true;

            bool bGeneraSoloSiHayTotalFactura = true;
            decimal? dEntregasPdtes = null;

            // A zero accounting total means there is nothing to spread over due dates, so no
            // forecast is created.
            bGeneraSoloSiHayTotalFactura = _oGeneradorFactura._TotalFacturaAsiento != 0;
            // When advances were already settled, only the remainder is forecast. For example, a
            // total of 1000 with 300 settled passes 700, while 1000 with 1000 settled leaves 0 and
            // skips generation. Without settled advances `dEntregasPdtes` stays null when passed
            // on.
            if (bGeneraSoloSiHayTotalFactura && _llEntFac && _oGeneradorFactura._EntregasCliProLiquidadas != 0)
            {
                dEntregasPdtes = _oGeneradorFactura._TotalFacturaAsiento - _oGeneradorFactura._EntregasCliProLiquidadas;
                bGeneraSoloSiHayTotalFactura = (dEntregasPdtes != 0);
            }

            if (bGeneraSoloSiHayTotalFactura)
            {
                bGen = _oGeneradorFactura._GenerarPrevisiones(_oGeneradorFactura._Recc, lstLineaGiro, _oGeneradorFactura._Divisa, _oGeneradorFactura._Cambio, dEntregasPdtes, _oGeneradorFactura._Fecha_Operacion);
                // The due dates are shown whenever the generator asks for it, whatever `bGen`
                // returned.
                if (_oGeneradorFactura._PresentarVencimientos)
                    _oGeneradorFactura._AsientoGenerado._MostrarPrevisiones();
            }
            return bGen;
        }

        /// <summary>
        /// Returns true without doing anything unless the generator is flagged `_Recc`; otherwise
        /// it returns the result of updating the `_Recc` data of the VAT register.
        /// </summary>
        protected bool FacturarAlbaranes_Recc()
        {
            bool bGen = true;
            if (_oGeneradorFactura._Recc)
            {
                //Info de Recc                           
                bGen = _oGeneradorFactura._Actualizar_InfoRecc_RegIva();
            }
            return bGen;
        }
        protected void FacturarAlbaranes_Salida_Normal()
        {
            // Generator error handling is detached before the reference is dropped. Any
            // generator-dependent method called after this point would meet a null
            // `_oGeneradorFactura`.
            FacturarAlbaranes_Quitar_GestionErroresGenerador();
            _oGeneradorFactura = null;

        }
        /// <summary>
        /// Last step of invoicing: the optional intra-community document, then the end-of-invoice
        /// add-on hooks, then the release of the generator. It always returns true.
        /// </summary>
        protected bool FacturarAlbaranes_Final()
        {
            //Creación del documento CEE
            if (_llImprimirFraCee && _oGeneradorFactura._Generar_Intracomunitario)
                _oGeneradorFactura._Imprimir_FraCee();

            _Addons_Acciones_FinalFactura();

            FacturarAlbaranes_Salida_Normal();
            return true;
        }

        /// <summary>
        /// Lets each document add-on of the invoice-extension kind act before or after posting or
        /// unposting, as chosen by `toAccion`. The first add-on returning false stops the loop and
        /// makes the method return false. An exception is only reported by message box and the loop
        /// goes on. With no document number or no add-ons, it returns true at once.
        /// </summary>
        protected internal bool _AddonsContabilizarDescontabilizar(TipoExecute teBeforeAfter, AccionesContabilizacionAddons toAccion)
        {
            ewbase._ExtensionDocCompraDocumentoFactura oExtDocCom = null;
            if (!string.IsNullOrWhiteSpace(_Numero) && _Addons.Count > 0)
            {
                foreach (var oAddon in _Addons)
                {
                    try
                    {
                        // Add-ons of other types are skipped silently.
                        if (oAddon.Value is ewbase._ExtensionDocCompraDocumentoFactura)
                        {
                            oExtDocCom = (ewbase._ExtensionDocCompraDocumentoFactura)oAddon.Value;
                            oExtDocCom._eBeforeAfter = teBeforeAfter;
                            if (toAccion == AccionesContabilizacionAddons.Contabilizar)
                            {
                                if (!oExtDocCom._Contabilizar())
                                    return false;
                            }
                            else
                            {
                                if (!oExtDocCom._Descontabilizar())
                                    return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(oAddon.Key, "_AddonsContabilizarDescontabilizar", ex.Message);
                    }
                }
            }
            return true;
        }

        protected void _Addons_Acciones_InicioFactura()
        {
            // Every generator add-on is cast to the purchase-invoice entry extension. One of
            // another type raises an `InvalidCastException`, which is caught and reported like any
            // other add-on failure.
            if (_oGeneradorFactura._Addons.Count > 0)
            {
                foreach (var oAddon in _oGeneradorFactura._Addons)
                {
                    try
                    {
                        _ExtensionAsientosFacturasCompra oExtAsiFra = (_ExtensionAsientosFacturasCompra)oAddon.Value;
                        // The phase is set to `Before` for the start hook.
                        oExtAsiFra._eBeforeAfter = TipoExecute.Before;
                        oExtAsiFra._Inicio_Factura();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(oAddon.Key, "Acciones_InicioFactura", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the end-of-invoice hook of every generator add-on, with the same cast, and with
        /// each failure reported by message box without stopping the others.
        /// </summary>
        protected void _Addons_Acciones_FinalFactura()
        {
            if (_oGeneradorFactura._Addons.Count > 0)
            {
                foreach (var oAddon in _oGeneradorFactura._Addons)
                {
                    try
                    {
                        _ExtensionAsientosFacturasCompra oExtAsiFra = (_ExtensionAsientosFacturasCompra)oAddon.Value;
                        // The end hook also marks the add-on with `TipoExecute.Before`.
                        oExtAsiFra._eBeforeAfter = TipoExecute.Before;
                        oExtAsiFra._Final_Factura();
                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(oAddon.Key, "AccionesFinalFactura", ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Asks each document add-on of the invoice-extension kind to create the self-invoice. A
        /// false result stops the loop. After an exception, `bCorrecto` keeps its previous value
        /// and the loop continues. The result is that of the last add-on that answered, or true
        /// when none did.
        /// </summary>
        private bool _Addons_CrearAutofactura()
        {
            bool bCorrecto = true;
            if (_Addons.Count > 0)
            {
                foreach (var oAddon in _Addons)
                {
                    try
                    {
                        if (oAddon.Value is _ExtensionDocCompraDocumentoFactura)
                        {
                            var oExtDocCom = (_ExtensionDocCompraDocumentoFactura)oAddon.Value;
                            oExtDocCom._eBeforeAfter = TipoExecute.Before;
                            bCorrecto = oExtDocCom._CrearAutoFactura();
                        }

                    }
                    catch (Exception ex)
                    {
                        _Addons_Messagebox(oAddon.Key, "Crear_Autofactura", ex.Message);
                    }
                    if (!bCorrecto)
                        break;
                }
            }
            return bCorrecto;

        }

        protected override bool _Resta_Numero()
        {
            // When the global `wl_factucom` setting converts to false, no counter is decremented
            // and the step counts as done.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
                return true;
            return CONTABILIDAD._Resta_Numero_Factura_Compra(_Empresa, _Numero);
        }
        /// <summary>
        /// Miraremos si un albarán está asociado a una factura de compras 
        /// </summary>    
        protected internal bool _ExisteAlbaranFacturado(string tcFactura, string tcProveedor, ref DataTable tdtAlbaranes)
        {
            // The invoice number is trimmed and left-padded with spaces to `_LongFactCompra`, for
            // example "123" with a length of 10 becomes seven spaces followed by "123". It must
            // match the padded form stored in the factura column.
            string cFra = tcFactura.Trim().PadLeft(_LongFactCompra);
            string sql = string.Concat("select empresa,proveedor,numero,factura from ", DB.SQLDatabase("gestion", "c_albcom"), " where empresa = ", DB.SQLString(_Empresa),
                                                                      " and proveedor = ", DB.SQLString(tcProveedor),
                                                                      " and factura = ", DB.SQLString(cFra), " ");
            // True only when the query ran and found at least one delivery note. The matching rows
            // stay in `tdtAlbaranes` for the caller.
            return DB.SQLExec(sql, ref tdtAlbaranes) && tdtAlbaranes.Rows.Count > 0;
        }

        /// <summary>
        /// Tells whether the delivery note has a line whose VAT type carries a non-zero surcharge
        /// while the supplier record has its surcharge flag set.
        /// </summary>
        protected internal bool _AlbaranConRecEquiv(string tcNumeroAlb, string tcProveedor)
        {
            bool lbExiste = false;
            DataTable dt = new DataTable();
            // Delivery note numbers are padded to a fixed 10 characters here, independent of
            // `_LongFactCompra`.
            tcNumeroAlb = tcNumeroAlb.Trim().PadLeft(10);
            string sql = string.Concat("select c.empresa, c.proveedor, c.numero, p.recargo ",
                                   " from ", DB.SQLDatabase("gestion", "c_albcom"), " c inner join ", DB.SQLDatabase("gestion", "d_albcom"), " d ",
                                   "on c.empresa=d.empresa and c.proveedor=d.proveedor and c.numero=d.numero ",
                                   " inner join ", DB.SQLDatabase("gestion", "proveed"), " p on d.proveedor=p.codigo ",
                                   " inner join ", DB.SQLDatabase("gestion", "tipo_iva"), " t on d.tipo_iva = t.codigo ",
                                   " where c.empresa = ", DB.SQLString(_Empresa),
                                   " and c.proveedor = ", DB.SQLString(tcProveedor),
                                   " and c.numero = ", DB.SQLString(tcNumeroAlb),
                                   " and p.recargo = ", DB.SQLTrue(), " and t.recarg != 0");
            // The return value of `SQLExec` is not checked, so the answer rests only on the row
            // count of `dt`.
            DB.SQLExec(sql, ref dt);
            lbExiste = dt.Rows.Count > 0;
            return lbExiste;
        }

        protected internal int _Numero_Lineas_Con_Articulo()
        {
            // An empty line list returns 0 without filtering.
            int lnItems = this._Lineas.Count;

            if (lnItems != 0)
            {
                // Only lines with both a VAT type and an article code are counted; text-only lines
                // are left out.
                lnItems = this._Lineas.ToList().Where(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && !string.IsNullOrWhiteSpace(lin._Articulo)).Count();
            }

            return lnItems;
        }

        /// <summary>
        /// Checks the entry's counterpart accounts. When none is a purchase account but at least
        /// one is a sales account, the user is asked whether to go on, with No as the default
        /// button. Returns true to continue posting.
        /// </summary>
        private bool _Warnings_Factura()
        {
            int ln_contrapartidas_compra = _oGeneradorFactura._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && CONTABILIDAD._EsCompra(x._Cuenta)).Count();
            int ln_contrapartidas_ventas = _oGeneradorFactura._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && CONTABILIDAD._EsVenta(x._Cuenta)).Count();

            if (ln_contrapartidas_compra == 0 && ln_contrapartidas_ventas > 0)
            {
                // The group shown is the first character of the configured account setting, so
                // both `wc_compra` and `wc_venta` must be non-empty for `Substring` not to throw.
                string lcGrupoCompras = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
                string lcGrupoVentas = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);

                return functions.FUNCTIONS._MessageBox(string.Concat("No se ha detectado en las contrapartidas del asiento de la factura de compra que se va a generar ninguna cuenta de compras (grupo " + lcGrupoCompras + ").",
                                                    Environment.NewLine,
                                                    Environment.NewLine,
                                                    "Sin embargo, se han detectado " + ln_contrapartidas_ventas.ToString() + " cuenta/s de ventas (grupo " + lcGrupoVentas + ") lo cual no encaja con la estructura tradicional de un asiento de factura de compras.",
                                                   Environment.NewLine, Environment.NewLine, "¿Está seguro de continuar con la contabilización de la factura de compra?"), "Factura de compras", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// Fills `_RepefacCondiRetencion` with the retention conditions already stored for this
        /// invoice, supplier and company. Both branches add the same seven keys, so readers can
        /// rely on each key being present.
        /// </summary>
        private void Obtener_Datos_Retencion_FraExist()
        {
            bool lE = false;
            DataTable dt = new DataTable();
            string cTipoIvaProv = "";
            string numfra = _Numero;
            string cCuenta = _Cabecera._Proveedor;

            // Clearing is needed because `Add` throws on a key that already exists from an earlier
            // call.
            _RepefacCondiRetencion.Clear();

            string sql = "SELECT a.*, b.cta_re_rep FROM " + DB.SQLDatabase("GESTION", "RETREPER");

            sql += " a INNER JOIN " + DB.SQLDatabase("GESTION", "TIPO_RET") + " b ON a.CODIGO_RET=b.CODIGO";
            sql += $" WHERE a.empresa = " + DB.SQLString(_cEmpresa);
            sql += $" and a.cuenta = " + DB.SQLString(cCuenta);
            sql += $" and a.numfra = " + DB.SQLString(numfra);
            DB.SQLExec(sql, ref dt);

            if (dt.Rows.Count > 0)
            {
                Dictionary<string, object> lodtTipoIvaProv = new Dictionary<string, object>();
                // The VAT type and surcharge come from the received-VAT record of the same
                // invoice. When it is not found, `tipo_iva` stays empty and `recargo` false.
                lodtTipoIvaProv = DB.SQLValor("IVASOPOR", new string[] { "empresa", "numfra", "cuenta" }, new object[] { _cEmpresa, numfra, cCuenta }, new string[] { "tipo_iva", "recargo" });
                if (lodtTipoIvaProv.Count > 0)
                {
                    cTipoIvaProv = Convert.ToString(lodtTipoIvaProv["tipo_iva"]);
                    lE = Convert.ToDecimal(lodtTipoIvaProv["recargo"]) != 0.0M;
                }

                _RepefacCondiRetencion.Add("hayretencion", true);
                // Only the first retention row is used, even if the join returns several.
                _RepefacCondiRetencion.Add("codigo_ret", Convert.ToString(dt.Rows[0]["codigo_ret"]));
                _RepefacCondiRetencion.Add("retencion", Convert.ToDecimal(dt.Rows[0]["tipo_ret"]));
                // `modo_ret` is true only when the stored mode equals 1; any other value gives
                // false.
                _RepefacCondiRetencion.Add("modo_ret", Convert.ToDecimal(dt.Rows[0]["modo_ret"]) == 1 ? true : false);
                _RepefacCondiRetencion.Add("cta_re_rep", Convert.ToString(dt.Rows[0]["cta_re_rep"]));
                _RepefacCondiRetencion.Add("tipo_iva", cTipoIvaProv);
                _RepefacCondiRetencion.Add("recargo", lE);
            }
            else
            {
                _RepefacCondiRetencion.Add("hayretencion", false);
                _RepefacCondiRetencion.Add("codigo_ret", "");
                _RepefacCondiRetencion.Add("retencion", 0.0M);
                _RepefacCondiRetencion.Add("modo_ret", false);
                _RepefacCondiRetencion.Add("cta_re_rep", "");
                _RepefacCondiRetencion.Add("tipo_iva", "");
                _RepefacCondiRetencion.Add("recargo", false);
            }
            functions.FUNCTIONS._DisposeDatatable(ref dt);
        }
        /// <summary>
        /// Takes the delivery note number from the first line when the document has lines and that
        /// line carries one. Otherwise it uses the first delivery note in `_dicAlbaranes` as the
        /// dictionary enumerates it. With neither, `cNumeroAlb` keeps its previous value.
        /// </summary>
        private void AsignarNumero()
        {
            if (!this._Documento_Vacio() && !string.IsNullOrWhiteSpace(_Lineas[0]._Numero))
            {
                cNumeroAlb = _Lineas[0]._Numero;
            }
            else
            {
                if (_dicAlbaranes.Count > 0)
                {
                    cNumeroAlb = _dicAlbaranes[_dicAlbaranes.Keys.First()]._Numero;
                }
            }
        }

        /// <summary>
        /// Copies the invoice's header values onto a linked delivery note so both documents agree.
        /// Both the old and the new value of each field wrapper receive the invoice value. Almacen,
        /// cambio, operario, obra and encargado are copied only when `dicCamposCab` marks them as
        /// editable; a missing key counts as not editable.
        /// </summary>
        private void ActualizaCamposCabecera(ewDocCompraALBARAN toDocumento)
        {
            if (toDocumento != null)
            {
                if (toDocumento._Cabecera != null)
                {
                    if (toDocumento._Cabecera._Factura != _Cabecera._Factura)
                    {
                        toDocumento._Cabecera._Factura = _Cabecera._Factura;
                    }
                    if (toDocumento._Cabecera._Proveedor != _Cabecera._Proveedor)
                    {
                        toDocumento._Cabecera._ewCampoProveedor._OldVal = toDocumento._Cabecera._ewCampoProveedor._NewVal = _Cabecera._Proveedor;
                        if (_Cabecera._oProveedor != null)
                        {
                            toDocumento._Cabecera._oProv = _Cabecera._oProv._Clonar();
                        }
                    }
                    bool lbExisteCampo = dicCamposCab.ContainsKey("almacen") ? dicCamposCab["almacen"] : false;
                    if (toDocumento._Cabecera._Almacen != _Cabecera._Almacen && lbExisteCampo)
                    {
                        toDocumento._Cabecera._ewCampoAlmacen._OldVal = toDocumento._Cabecera._ewCampoAlmacen._NewVal = _Cabecera._Almacen;
                    }
                    if (toDocumento._Cabecera._Divisa != _Cabecera._Divisa)
                    {
                        toDocumento._Cabecera._ewCampoDivisa._OldVal = toDocumento._Cabecera._ewCampoDivisa._NewVal = _Cabecera._Divisa;
                        if (_Cabecera._loDivisa != null)
                        {
                            toDocumento._Cabecera._loDivisa = _Cabecera._loDivisa._Clonar();
                        }
                    }
                    if (toDocumento._Cabecera._FormaPago != _Cabecera._FormaPago)
                    {
                        toDocumento._Cabecera._ewCampoFormaPago._OldVal = toDocumento._Cabecera._ewCampoFormaPago._NewVal = _Cabecera._FormaPago;
                    }
                    if (toDocumento._Cabecera._Recc != _Cabecera._Recc)
                    {
                        toDocumento._Cabecera._lRecc = _Cabecera._Recc;
                    }

                    lbExisteCampo = dicCamposCab.ContainsKey("cambio") ? dicCamposCab["cambio"] : false;
                    if (toDocumento._Cabecera._Cambio != _Cabecera._Cambio && lbExisteCampo)
                    {
                        toDocumento._Cabecera._ewCampoCambio._OldVal = toDocumento._Cabecera._ewCampoCambio._NewVal = _Cabecera._Cambio;
                    }
                    lbExisteCampo = dicCamposCab.ContainsKey("operario") ? dicCamposCab["operario"] : false;
                    if (toDocumento._Cabecera._Operario != _Cabecera._Operario && lbExisteCampo)
                    {
                        toDocumento._Cabecera._ewCampoOperario._OldVal = toDocumento._Cabecera._ewCampoOperario._NewVal = _Cabecera._Operario;
                        if (_Cabecera._oOper != null)
                        {
                            toDocumento._Cabecera._oOper = _Cabecera._oOper._Clonar();
                        }
                    }
                    lbExisteCampo = dicCamposCab.ContainsKey("obra") ? dicCamposCab["obra"] : false;
                    if (toDocumento._Cabecera._Obra != _Cabecera._Obra && lbExisteCampo)
                    {
                        toDocumento._Cabecera._cObra = _Cabecera._Obra;
                    }
                    lbExisteCampo = dicCamposCab.ContainsKey("encargado") ? dicCamposCab["encargado"] : false;
                    if (toDocumento._Cabecera._Encargado != _Cabecera._Encargado && lbExisteCampo)
                    {
                        toDocumento._Cabecera._cEncargado = _Cabecera._Encargado;
                    }
                    // Instalment lists are replaced when their counts differ, or when the counts
                    // are equal and non-zero but fewer items are shared. For example, [A,B]
                    // against [A,C] intersect in 1, which is not 2, so the invoice list is copied.
                    if (toDocumento._Cabecera._blGiros.Count() != _Cabecera._blGiros.Count() ||
                       (toDocumento._Cabecera._blGiros.Count() > 0  && toDocumento._Cabecera._blGiros.Count() == _Cabecera._blGiros.Count() &&
                        toDocumento._Cabecera._blGiros.Intersect(_Cabecera._blGiros).Count() != toDocumento._Cabecera._blGiros.Count()))
                    {
                        toDocumento._Cabecera._blGiros = _Cabecera._blGiros;
                    }
                    if (toDocumento._Cabecera._blGirosPrc.Count() != _Cabecera._blGirosPrc.Count() ||
                       (toDocumento._Cabecera._blGirosPrc.Count() > 0 && toDocumento._Cabecera._blGirosPrc.Count() == _Cabecera._blGirosPrc.Count() &&
                        toDocumento._Cabecera._blGirosPrc.Intersect(_Cabecera._blGirosPrc).Count() != toDocumento._Cabecera._blGirosPrc.Count()))
                    {
                        toDocumento._Cabecera._blGirosPrc = _Cabecera._blGirosPrc;
                    }
                }

                // The entry reference is copied unconditionally, outside the null check on the
                // header.
                toDocumento._cAsi = _Asi;
                if (toDocumento._Pie != null)
                {
                    // The footer's early-payment discount and retention percentage and mode follow
                    // the invoice, only when the delivery note has a footer.
                    if (toDocumento._Pie._DtoPP != _Pie._DtoPP)
                    {
                        toDocumento._Pie._nDtoPP._OldVal = toDocumento._Pie._nDtoPP._NewVal = _Pie._DtoPP;
                    }

                    if (toDocumento._Pie._RetencionPorcen != _Pie._RetencionPorcen)
                    {
                        toDocumento._Pie._nRetencionPorcen = _Pie._RetencionPorcen;
                    }
                    if (toDocumento._Pie._RetencionModo != _Pie._RetencionModo)
                    {
                        toDocumento._Pie._nRetencionModo = _Pie._RetencionModo;
                    }
                }

            }
        }

        /// <summary>
        /// Sets the delivery note number and position data of an invoice line. By default the line
        /// takes `_NumeroAlb`; in an invoice that is not direct, it inherits the number of the
        /// previous line when that line has one.
        /// </summary>
        private void AsignarNumeroAlbaran(ewDocCompraLinFACTURA toLin, bool tlInsertar = false)
        {
            if (toLin != null)
            {
                toLin._Numero = _NumeroAlb;
                int lnIndiceLinea;

                if (!_Cabecera._FacturaDirecta)
                {
                    lnIndiceLinea = _Lineas.IndexOf(toLin);
                    if (lnIndiceLinea > 0 && !string.IsNullOrWhiteSpace(_Lineas[lnIndiceLinea - 1]._Numero))
                    {
                        toLin._Numero = _Lineas[lnIndiceLinea - 1]._Numero;
                    }
                }
                // An appended line is type 1 without a real reference and gets the next line
                // number, for example 8 when the highest is 7.
                if (!tlInsertar)
                {
                    toLin._nTipoLinea = 1;
                    toLin._cNumeroReal = string.Empty;
                    toLin._nLineaReal = 0;
                    toLin._Linea = _Maximo_Numero_Linea(true) + 1;
                }
                else
                {
                    // An inserted line followed by a non-virtual line becomes type 2 and borrows
                    // that line's real document number and line. At the end of the list, or when
                    // the line is not found and `IndexOf` gives -1, it stays type 1.
                    lnIndiceLinea = _Lineas.IndexOf(toLin);
                    if (lnIndiceLinea != -1 && _Lineas.Count() > lnIndiceLinea + 1 && !_Lineas[lnIndiceLinea + 1]._LineaVirtual)
                    {
                        toLin._nTipoLinea = 2;
                        toLin._cNumeroReal = _Lineas[lnIndiceLinea + 1]._cNumeroReal;
                        toLin._nLineaReal = _Lineas[lnIndiceLinea + 1]._nLineaReal;

                    }
                    else
                    {
                        toLin._nTipoLinea = 1;
                        toLin._cNumeroReal = string.Empty;
                        toLin._nLineaReal = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Detaches a delivery note from the invoice. Its invoice link is cleared, it is
        /// re-totalled and saved, and only after a successful save is it dropped from
        /// `_dicAlbaranes` and `lstAlbaranesActualiza`. Its lines are then removed from the invoice
        /// whether or not the save succeeded. Returns true at once when no delivery note is loaded.
        /// Otherwise it returns the save result, which is false when no match exists.
        /// </summary>
        private bool BorrarLineasAlbaran(string tcNumero)
        {
            bool llOK = false;
            if (_ListaAlbaranesCompra.Count == 0)
            {
                return true;
            }
            List<ewDocCompraALBARAN> lodocTemp = _ListaAlbaranesCompra.Where(x => x._Numero == tcNumero).ToList();
            if (lodocTemp != null && lodocTemp.Count > 0) // solo lo habremos añadido una vez
            {
                ewDocCompraALBARAN docTemp = lodocTemp.FirstOrDefault();
                docTemp._Bloquear_Documento(false);
                // `_dicAlbaranes` is keyed by the trimmed number, while the list above is matched
                // on the untrimmed one.
                string numAlbaran = docTemp._Numero.Trim();
                if (_dicAlbaranes.ContainsKey(numAlbaran))
                {
                    _dicAlbaranes[numAlbaran]._Cabecera._Factura = "";
                    _dicAlbaranes[numAlbaran]._Totalizar();
                    _dicAlbaranes[numAlbaran]._Solo_Lectura_disabled = true;
                    llOK = _dicAlbaranes[numAlbaran]._Save();
                    if (llOK)
                    {
                        _dicAlbaranes.Remove(numAlbaran);
                        lstAlbaranesActualiza.Remove(numAlbaran);
                    }
                }
            }
            // borraremos las lineas asociadas al albaran
            List<ewDocCompraLinALBARAN> lolineal = new List<ewDocCompraLinALBARAN>();
            // `ToList` makes a copy, so removing from `_Lineas` inside the loop does not disturb
            // the enumeration.
            lolineal = this._Lineas.Where(lineasBorrar => lineasBorrar._Numero == tcNumero).ToList<ewDocCompraLinALBARAN>();
            if (lolineal != null && lolineal.Count > 0)
            {
                foreach (ewDocCompraLinFACTURA lM in lolineal)
                {
                    this._Lineas.Remove(lM);
                }
            }
            return llOK;
        }
        /// <summary>
        /// Builds a delivery note number that is not yet used for this supplier, or an empty string
        /// when none is found.
        /// </summary>
        private string NumeroAlbaran(string tcNumero, string tcProveedor)
        {
            if (string.IsNullOrWhiteSpace(tcNumero))
                return string.Empty;

            // The number is padded to `_LongFactCompra`. A raw number longer than 10 characters is
            // instead cut to its last 10, untrimmed, for example "ABCDEFGHIJKL" gives
            // "CDEFGHIJKL".
            string cNuevoNum = tcNumero.Trim().PadLeft(_LongFactCompra);
            if (tcNumero.Length > 10)
            {
                cNuevoNum = tcNumero.Substring(tcNumero.Length - 10, 10);
            }
            string Num = cNuevoNum;
            bool lE = false;
            int lnContador = 0;
            ewDocCompraALBARAN loDoc = new ewDocCompraALBARAN();
            // On a collision with counter n, the first 1 plus the digit count of n characters are
            // cut from the base number and "/n" is appended, keeping the length. For example,
            // "0000000123" becomes "00000123/1", and later "0000123/12". Each attempt starts from
            // the base, not from the previous try.
            do
            {
                lE = loDoc._Comprovar_Existeix_Numero(_Empresa, Num, tcProveedor, "GESTION");
                lnContador++;
                if (lE)
                {
                    string cContador = lnContador.ToString().Trim();
                    int lnPosicionComienzoCortar = 1 + cContador.Length;
                    Num = cNuevoNum.Length > lnPosicionComienzoCortar ? cNuevoNum.Substring(lnPosicionComienzoCortar, cNuevoNum.Length - lnPosicionComienzoCortar) : cNuevoNum;
                    Num = Num + "/" + cContador;
                }
            } while (lE && lnContador < 1000);
            loDoc = null;
            // After 1000 taken numbers the search gives up and returns an empty string.
            if (lE && lnContador == 1000)
            {
                cNuevoNum = string.Empty;
            }
            else
            {
                cNuevoNum = Num;
            }
            return cNuevoNum;
        }
        /// <summary>
        /// Records which header fields the user may change so `ActualizaCamposCabecera` copies only
        /// those. It must run before that method.
        /// </summary>
        private void ObtenerValoresModificar()
        {
            // Clearing the existing dictionary prevents `Add` from throwing on keys left by an
            // earlier call.
            if (dicCamposCab !=null)
            {
                dicCamposCab.Clear();
            }
            else
            {
                dicCamposCab = new Dictionary<string, bool>();
            }
            dicCamposCab.Add("almacen", _Cabecera._PuedoModificarValor(CampsDocCompraCab.Almacen, false));
            dicCamposCab.Add("cambio", _Cabecera._PuedoModificarValor(CampsDocCompraCab.Cambio, false));
            dicCamposCab.Add("operario", _Cabecera._PuedoModificarValor(CampsDocCompraCab.Operario, false));
            dicCamposCab.Add("obra", _Cabecera._PuedoModificarValor(CampsDocCompraCab.Obra, false));
            dicCamposCab.Add("encargado", _Cabecera._PuedoModificarValor(CampsDocCompraCab.Encargado, false));
        }

    }
}
