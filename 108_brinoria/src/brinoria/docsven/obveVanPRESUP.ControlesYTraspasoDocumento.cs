/*
 * Adds the sales-quote behaviour to the generic sales document: changing a prospective customer
 * into a real one, record locking, checks before saving, deleting and transferring, and building
 * transfer settings for orders, delivery notes and tickets. A quote can become an invoice in two
 * steps: it is first transferred to a delivery note, and that note is then invoiced. The invoice
 * options come from a dialog and are held in instance fields. The dialog (_Show_Traspaso_Factura)
 * must run before _Facturar reads those fields. Many rules depend on global switches read through
 * EW_GLOBAL._GetVariable, so identical quotes can behave differently under different company
 * settings.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven.Forms;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using static brinoria.docsven.Docsven;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;

namespace brinoria.docsven
{
    public partial class obveVanPRESUP : obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        #region METODOS
        //Proceso al cambio de cliente del presupuesto potencial
        protected internal Boolean _Proceso_Cambio_Cliente_Potencial_A_Cliente(Cliente toClienteNuevo)
        {
            // lbValido is never changed below, so the method reports success whenever it returns
            // normally.
            Boolean lbValido = true;
            // lbIvaIncluido is filled by reference first from the old prospective tariff and then
            // from the new customer's tariff; only the second value is stored in the header.
            Boolean lbIvaIncluido = false;
            Boolean lbAplicarCondiciones = true;
            string lcAntTarifa = string.Empty;
            string lcAntPais = "";

            // The using block disposes the customer passed in when the method ends, so the caller
            // must not use that object afterwards.
            using (toClienteNuevo)
            {
                // The prospective customer is loaded from the header field's previous value, not
                // its current one, because that previous value is what the old tariff and country
                // are derived from.
                using (FuturoCliente toFuturoClienteAnt = new FuturoCliente(_Cabecera._ewCampoFuturoCliente._OldVal.ToString()))
                {
                    // With no previous prospective code, the old tariff becomes a run of
                    // _nLongTarifa spaces so that it can still be compared with the fixed-width
                    // header tariff; for example, a length of 2 gives two spaces.
                    if (string.IsNullOrWhiteSpace(toFuturoClienteAnt._Codigo))
                    {
                        lcAntTarifa = new String(' ', this._nLongTarifa);
                    }
                    else
                    {
                        // The IVA flag returned here is overwritten when the new customer's tariff
                        // is read, so it only matters inside this lookup.
                        lcAntTarifa = this.Tarifa_Cliente_Potencial(toFuturoClienteAnt, ref lbIvaIncluido);
                    }

                    //Aqui ponemos el pais anterior del cliente potencial
                    lcAntPais = toFuturoClienteAnt._Pais;

                }


                // Obra is cleared before the tariff lookup because _Tarifa_Cliente receives the
                // header's obra; a leftover site would otherwise affect which tariff is chosen.
                _oCabecera._Obra = "";
                _oCabecera._Env_cli = 0;

                //Moviendo aquí los datos del cliente al nuevo
                this._Cabecera._cTarifa = toClienteNuevo._Tarifa_Cliente(ref lbIvaIncluido, this._oCabecera._Obra, null);
                _oCabecera._IvaInc = lbIvaIncluido;
                // Clearing the prospective code and flag turns the quote into a normal customer
                // quote, so later calls to _Procesos_Cambio_Cliente take the base path.
                this._Cabecera._Futuro_Cliente = "";
                this._Cabecera._Futuro = false;
                // The document currency is taken from the new customer before any price
                // recalculation, so recalculated prices use that currency.
                this._ActualizarDivisaDocumento(toClienteNuevo);
                //FASE 2 Se mueve el codigo de la aplicacion de condiciones de venta del cliente aquí
                if (_lAplicarCondicionesCliente == null && !string.IsNullOrWhiteSpace(_Cabecera._ewCampoFuturoCliente._OldVal.ToString()))
                    lbAplicarCondiciones = _MessageBox("¿Desea cambiar las características del " + this._Nombre_Documento(true) + "?",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                               MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes;
                else if (_lAplicarCondicionesCliente != null)
                    lbAplicarCondiciones = Convert.ToBoolean(_lAplicarCondicionesCliente);

                // Applying conditions clears the payment method, copies the customer's route and
                // reassigns the salesperson through the escalation rules.
                if (lbAplicarCondiciones)
                {
                    this._Cabecera._cFormaPago = "";
                    this._Cabecera._Ruta = Convert.ToString(toClienteNuevo._Ruta);
                    //20170919 Para que el vendedor asignado vuelva a asignarse dependiendo del escalado
                    _Escalado_Vendedor_Defecto();
                }

                //Si hay líneas, preguntar primero si se cree que debe recalcular precios para posteriormente recalcular el precio verde
                if (_Lineas.Count > 0)
                {
                    string lcMensajeCambioTarifa = "";

                    // The tariff-change notice is only a prefix for the question that follows; the
                    // user decides either way.
                    if (_Cabecera._Tarifa != lcAntTarifa)
                    {
                        lcMensajeCambioTarifa = "Se ha cambiado la tarifa de venta.\n\n";
                    }

                    bool lbRecalculoPrecios = false;
                    Boolean lbRecalcularPVerde = false;

                    if (_MessageBox(lcMensajeCambioTarifa + "¿Desea actualizar los precios?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                    {
                        // _Recalcular_Precios receives the new customer so that line prices come
                        // from its tariff and conditions.
                        this._Recalcular_Precios(toClienteNuevo);
                        lbRecalculoPrecios = true;
                    }

                    // Price-verde amounts are only considered when one of the two price-verde
                    // switches is on.
                    if (_llPVerde || _llPVerdeInf)
                    {
                        string lcEmp_Pais = (Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais")));
                        string lcCli_Pais = toClienteNuevo._Pais;

                        //El codigo de pais por defecto (por si no tiene cliente o su pais no aplica) debe ser el configurado en la empresa
                        lcAntPais = string.IsNullOrWhiteSpace(lcAntPais) ? lcEmp_Pais : lcAntPais;
                        lcCli_Pais = string.IsNullOrWhiteSpace(lcCli_Pais) ? lcEmp_Pais : lcCli_Pais;

                        // Recalculation happens in three cases: the effective country changed; the
                        // new customer's own country equals the company's and the customer is not
                        // exempt from article taxes; or prices were just recalculated. The middle
                        // test uses the raw customer country, so a blank country does not match
                        // the company here.
                        if ((lcAntPais != lcCli_Pais
                            || ((toClienteNuevo._Pais == lcEmp_Pais && !toClienteNuevo._NoApli_Impuesto_Artic))) //Articulos sin impuesto que los lleva de venta el cliente del mismo pais de la empresa
                            || lbRecalculoPrecios)
                        {
                            lbRecalcularPVerde = true;
                            _RecalcularImportePVerdeLineal();
                        }
                    }

                    // The form is refreshed only when some amount may have changed, avoiding a
                    // redraw after two refusals.
                    if (lbRecalculoPrecios || lbRecalcularPVerde)
                    {
                        _Refrescar_Form();
                    }
                }
            }
            // The completion event is raised after the customer object has been disposed, with no
            // argument, on every normal exit from this path.
            _Dispara_Event_Metode(MetodoFinalizado._Procesos_Cambio_cliente, null);
            return lbValido;
        }
        // Metodo de control para ver si el documento ha sido modificado
        protected internal bool _Es_Modificado()
        {
            // Returns the raw modified flag kept by the base document; nothing is recomputed here.
            return _lModificado;
        }

        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcLetra = "  ")
        {
            // Builds the same lock key format as _Bloquear_Documento: the trimmed year prefix, the
            // company, the number right-aligned to 10 and the letter right-aligned to 2. For
            // example, number "45" and the default letter "  " become eight spaces plus "45", then
            // two spaces. This keeps copy keys and lock keys comparable.
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcLetra.Trim().PadLeft(2);
            _loEnUso._Tipo = EnUso.TiposEnUso.PRESUVEN.ToString();
        }

        /// <summary>
        /// Locking applies only when a form is attached and the document has a company and number;
        /// documents without a form never create or release lock records.
        /// </summary>
        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            if (_LinkForm && !string.IsNullOrEmpty(this._Empresa) && !string.IsNullOrEmpty(this._Numero))
            {
                //Bloquear
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10) + _Letra.Trim().PadLeft(2);
                _loEnUso._Tipo = EnUso.TiposEnUso.PRESUVEN.ToString();
                // The key prepared by _Comprovar_KeyCopy is passed along so that the lock call can
                // relate this record to the copy key.
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }
        /// <summary>
        /// The table names, number field, report settings and document type are set before calling
        /// the base initializer, because the base reads them. Quotes never update stock.
        /// </summary>
        protected override void Inicializar_Constructor_obveVan()
        {
            _cTablaCab = "C_PRESUV";
            _cTablaDatos = "D_PRESUV";
            _cCampoNumero = "PRESUP";
            _lActualizaStock = false;
            _cReportBase = "PRESUVEN";
            _cFormImp = "IMP_PRSV";
            _nTipoDoc = 3;
            _cReportTitlePreview = "Presupuesto de venta";
            base.Inicializar_Constructor_obveVan();
        }
        /// <summary>
        /// Returns true only when the customer is over risk and _Bloq_Credito says quotes must be
        /// blocked.
        /// </summary>
        protected override Boolean _Riesgo_Cliente_Bloquear(Cliente toCliente)
        {
            decimal lnTotalRiesgo;
            lnTotalRiesgo = default;

            bool lbRiesgoCli = false;
            // Without the global total-risk switch (wl_riscli3), the customer's own risk check
            // runs with a zero extra amount. With the switch, only a negative total risk counts.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_riscli3")))//Si no se ha activado expresamente el control total en riesgos 
            {
                lbRiesgoCli = toCliente._Riesgo_Cliente(decimal.Zero, ref lnTotalRiesgo, _LinkForm);
            }
            else
            {
                lbRiesgoCli = toCliente._Total_Riesgo() < 0;
            }

            if (lbRiesgoCli)
            {
                // The "PRESUP" code makes the credit block check apply to quotes specifically; the
                // form flag is passed so that the check knows whether a form is attached.
                bool lbBloquearPresup = toCliente._Bloq_Credito("Ventas bloqueadas", "PRESUP", _LinkForm);

                if (lbBloquearPresup)
                {
                    //Retornar el mensaje de error de las condiciones
                    _Mensaje_Error = toCliente._Error_Message;
                    return true;
                }

                // The customer's message is copied even when the quote is not blocked, so a risk
                // warning is still available through _Mensaje_Error.
                _Mensaje_Error = toCliente._Error_Message;
            }
            return false;
        }

        /// <summary>
        /// Información del cliente del documento; vacía si es un cliente potencial
        /// </summary>
        protected override Dictionary<string, object> _InformacionCliente()
        {
            // A quote for a prospective customer has no real customer record, so an empty
            // dictionary is returned instead of the base customer data.
            if (_Cabecera._Futuro)
                return new Dictionary<string, object>();

            return base._InformacionCliente();
        }


        // Búsqueda por referencia
        public override List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia)
        {
            // The search starts with an empty list, and the extension method fills and returns it.
            List<string> lstResultados = new List<string>();

            return _Buscar_Por_Referencia_Extension(tcLetraReferencia, tcNumeroReferencia, lstResultados);
        }

        /// <summary>
        /// Realiza comprobaciones iniciales antes de hacer un posible traspaso a un documento destino del documento origen.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas(Boolean tbAceptado, Boolean tbCancelado)
        {
            // This overload replaces the starting dictionary with the result of the parameterless
            // overload below, so that overload's traspasado, cancelled and read-only checks run
            // first.
            Dictionary<string, object> loRespuesta = new Dictionary<string, object>();
            loRespuesta.Add("ok", true);
            loRespuesta.Add("mensajeerror", "");
            loRespuesta = base._Traspaso_DocDestino_Validaciones_Previas();
            if (Convert.ToBoolean(loRespuesta["ok"]))
            {
                if (_Cabecera._Traspasado)
                {
                    loRespuesta["ok"] = false;
                    loRespuesta["mensajeerror"] = "El presupuesto de venta está marcado como traspasado.";
                    return loRespuesta;
                }

                // The cancelled message is produced here only when both flags passed in are true.
                if (tbCancelado && tbAceptado)
                {
                    loRespuesta["ok"] = false;
                    loRespuesta["mensajeerror"] = "El presupuesto de venta está marcado como cancelado.";
                    return loRespuesta;
                }
            }
            return loRespuesta;
        }

        /// <summary>
        /// Realiza comprobaciones iniciales antes de hacer un posible traspaso a un documento destino del documento origen.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> loRespuesta = new Dictionary<string, object>();
            loRespuesta.Add("ok", true);
            loRespuesta.Add("mensajeerror", "");
            // The base result replaces the dictionary built above, so the returned dictionary
            // always comes from the base and still carries the "ok" and "mensajeerror" keys.
            loRespuesta = base._Traspaso_DocDestino_Validaciones_Previas();
            if (!Convert.ToBoolean(loRespuesta["ok"])) return loRespuesta;

            // The checks run in order (base, traspasado, cancelled, read-only), and the first
            // failure returns with its own message.
            if (_Cabecera._Traspasado)
            {
                loRespuesta["ok"] = false;
                loRespuesta["mensajeerror"] = "El presupuesto de venta está marcado como traspasado.";
                return loRespuesta;
            }

            if (_Cabecera._Cancelado)
            {
                loRespuesta["ok"] = false;
                loRespuesta["mensajeerror"] = "El presupuesto de venta está marcado como cancelado.";
                return loRespuesta;
            }

            if (_Solo_Lectura)
            {
                loRespuesta["ok"] = false;
                loRespuesta["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return loRespuesta;
            }
            return loRespuesta;
        }
        /// <summary>
        /// Procesos a realizar cuando cambia el cliente del documento
        /// </summary>
        /// <param name="toClienteAnterior">Cliente anterior del documento</param>
        /// <param name="toClienteNuevo">Cliente nuevo que se va a poner en el documento</param>
        /// <param name="tlRiesgo">Si ha de realizarse el control del riesgo a la hora de cambiar el cliente</param>
        /// <param name="tnRecalcularPrecios">0: No recalcular, 1: Recalcular líneas modificadas 2: Recalcular todas las líneas</param>
        /// <returns>Indica si ha ido bien la operación</returns>
        public override Boolean _Procesos_Cambio_Cliente(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            bool lbValido = false;
            // For a prospective customer the quote uses the conversion path. In that path,
            // tlRiesgo, tnRecalcularPrecios and the previous customer are not used, and price
            // decisions are asked interactively.
            if (_Cabecera._Futuro)
            {
                lbValido = _Proceso_Cambio_Cliente_Potencial_A_Cliente(toClienteNuevo);
            }
            else
            {
                lbValido = base._Procesos_Cambio_Cliente(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios);
            }

            return lbValido;
        }

        /// <summary>
        /// Devuelve el mapping de las asistentes de documentos en los distintos destinos de traspaso.
        /// </summary>
        /// <param name="teDestinoTraspaso"></param>
        /// <returns></returns>
        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            //Variables globales
            bool llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            // All switches are read once at the start; the branches below only combine these local
            // copies.
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool llTraspaVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_traspven"));
            bool llControlStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            bool llPedidoPendiente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_estadoped"));
            bool llModuloLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            bool llTraspPortes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));

            ConfiguradorTraspasoAlbaran loConfig = new ConfiguradorTraspasoAlbaran();

            #region General
            // General settings apply to every destination; the destination branches below
            // overwrite some of them, such as the all-units and all-comments controls.
            loConfig._Control_Vendedor = true;

            loConfig._Control_FormaPago = true;

            loConfig._Control_TraspasarTodasUnidades = true;
            loConfig._Valor_Control_TraspasarTodasUnidades = llTraspaVentas;

            loConfig._Control_TraspasarTodosComentarios = true;
            loConfig._Valor_Control_TraspasarTodosComentarios = llTraspaVentas;

            loConfig._Control_Aplicar_Caja_Activa = true;

            loConfig._Control_Letra_Documento_Origen = true;

            loConfig._Control_TraspSoloUnidStock = false;
            loConfig._Valor_Control_TraspSoloUnidStock = false;

            loConfig._Control_InsertarReferencia = false;
            loConfig._Texto_InsertarReferencia = "Insertar referencia del cliente del presupuesto como línea del albarán";

            // Orders and delivery notes are always offered as destinations; tickets are added
            // below when a TPV cash register is configured.
            loConfig._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso>()
                {
                    ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido,
                    ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran
                };
            //Desde memo 98601 se habilita opción de traspaso a Ticket para presupuestos
            bool _llTPV;
            // Under the wl_sage50 switch, tickets also need the TPV module to be active. In both
            // cases a non-blank wc_cajatpv is required.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                _llTPV = EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
            else
                _llTPV = !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
            if (_llTPV) loConfig._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);

            loConfig._NombreCuenta = "Cliente";
            loConfig._NombreDocOrigen = "Presupuesto";

            // Freight can be transferred to delivery notes and orders but not to tickets.
            loConfig._Control_Traspaso_Portes = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran
                || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido;

            //Comprobamos habilitar el check auto de traspasar Portes
            loConfig._Control_Traspaso_Portes_Auto = llTraspPortes && Convert.ToDecimal(_Cabecera._oCliente._Campo("portcomp")) != 0
                                                     && Convert.ToDecimal(_Cabecera._oCliente._Campo("valportes")) != 0;

            // The origin carries freight only when a freight object exists and its amount is above
            // zero; a zero amount counts as no freight.
            loConfig._Control_Portes_Documento_Origen = this._Pie._Portes != null && this._Pie._Portes._Importe > decimal.Zero;
            #endregion General

            #region Albaran            
            // Tickets share the delivery-note configuration, with two differences: obra control is
            // always off for tickets, and the same mandatory fields apply (warehouse, salesperson
            // and payment method).
            if (teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran
                || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket)
            {
                //Control de albarán
                loConfig._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>()
                {
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen,
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor,
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago
                };
                if (llOperario) loConfig._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);

                // Ticket destinations never show the obra control; delivery notes follow the
                // wl_obra switch.
                loConfig._Control_Obra = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket ? false : llObra;
                loConfig._Control_Almacen = true;
                loConfig._Control_Operario = llOperario;

                loConfig._Control_TraspasarTodasUnidades = true;
                loConfig._Valor_Control_TraspasarTodasUnidades = llTraspaVentas;

                // The all-units control is hidden whenever stock control is on; with wl_traspven
                // it is also hidden when the lot module is active. For example: traspven on, stock
                // off and lots on gives control off and value off; traspven on, stock off and lots
                // off keeps the control with value on.
                if (llTraspaVentas)
                {
                    if (llControlStock)
                    {
                        loConfig._Control_TraspasarTodasUnidades = false;
                        loConfig._Valor_Control_TraspasarTodasUnidades = false;
                    }
                    else if (llModuloLotes)
                    {
                        loConfig._Control_TraspasarTodasUnidades = false;
                        loConfig._Valor_Control_TraspasarTodasUnidades = false;
                    }
                }
                else
                {
                    if (llControlStock)
                    {
                        loConfig._Control_TraspasarTodasUnidades = false;
                        loConfig._Valor_Control_TraspasarTodasUnidades = false;
                    }
                }

                loConfig._Control_TraspasarTodosComentarios = true;
                loConfig._Valor_Control_TraspasarTodosComentarios = llTraspaVentas;

                // The stock-only control is hidden only when lots are active and pending-order
                // tracking is off. Its preset value is on only when the control is shown and stock
                // control is on. For example, lots off and stock on gives control on and value on.
                loConfig._Control_TraspSoloUnidStock = llModuloLotes && !llPedidoPendiente ? false : true;
                loConfig._Valor_Control_TraspSoloUnidStock = (loConfig._Control_TraspSoloUnidStock && llControlStock) ? true : false;

                if (loConfig._Valor_Control_TraspSoloUnidStock && loConfig._Control_TraspasarTodasUnidades)
                    loConfig._Valor_Control_TraspasarTodasUnidades = false;

                // Only delivery notes and tickets offer inserting the quote comment as a line and
                // updating cost.
                loConfig._Control_InsertarComentarioDocumento = true;
                loConfig._Texto_InsertarComentarioDocumento = "Insertar comentario del presupuesto como línea del albarán";

                loConfig._Control_ActCoste = true;
            }
            #endregion Albaran            

            #region Pedidovenas
            else if (teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido)
            {
                // Orders require only a salesperson (plus an operator when wl_operari is on) and
                // never ask for a warehouse, since orders do not move stock.
                loConfig._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>()
                {
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor
                };
                if (llOperario) loConfig._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);

                loConfig._Control_Obra = llObra;
                loConfig._Control_Almacen = false;
                loConfig._Control_Operario = llOperario;

                loConfig._Control_InsertarComentarioDocumento = false;
                loConfig._Texto_InsertarComentarioDocumento = "Insertar comentario del presupuesto como línea del albarán";

                //Traspasar todas las unidades
                loConfig._Control_TraspasarTodasUnidades = true;
                loConfig._Valor_Control_TraspasarTodasUnidades = llTraspaVentas;

                //Activar sólo unidades en stock
                loConfig._Control_TraspSoloUnidStock = false;
                loConfig._Valor_Control_TraspSoloUnidStock = false;

                loConfig._Control_ActCoste = false;
            }
            #endregion Pedidovenas
            return loConfig;
        }

        public override bool _ActualizarClienteEntregas(string tcClienteAnterior, string tcClienteNuevo)
        {
            DataTable loEntregasCuentas = new DataTable();

            // Reads the accounting entry numbers of this quote's deliveries by company, number and
            // letter; if the query fails, no entries are updated and false is returned.
            bool lbResult = DB.SQLExec("SELECT asi FROM " + DB.SQLDatabase("gestion", "entre_pr") + " WHERE " +
                                       "empresa=" + DB.SQLString(this._Empresa) + " AND numero =" + DB.SQLString(this._Numero)
                                       + " AND letra=" + DB.SQLString(this._Letra), ref loEntregasCuentas);
            if (lbResult)
                lbResult = _ActualizarAsientosEntregas(loEntregasCuentas, tcClienteAnterior, tcClienteNuevo);
            return lbResult;
        }

        /// <summary>
        /// Muestra y configura el botón imprimir del documento
        /// </summary>
        /// <param name="tnAbrirEn">0 = Vista previa (default); 1 = Impresora; 2 = Excel (RTF)</param>
        /// <returns>Devuelve la validacion de si se ha impreso o no</returns>
        public override Boolean _Show_Print(int tnAbrirEn = 1)
        {
            // A document without a number has never been saved or loaded, so nothing is printed
            // and no message is shown.
            if (string.IsNullOrWhiteSpace(_Numero)) return false;

            if (_Documento_Vacio())
            {
                FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            
            // The document is saved before printing, so the printed output follows the stored
            // data.
            this._Save();

            bool lbImpreso = this._DocPrint._Show_Print(tnAbrirEn);

            if (lbImpreso)
            {
                // The key is copied before _Printed and _DescargarDatos run, so the same quote can
                // be loaded again afterwards, because the instance fields may no longer hold these
                // values after unloading.
                string lcEmpresa = _Empresa;
                string lcNumero = _Numero;
                string lcLetra = _Letra;

                //Marca el documento como impreso/enviado
                this._Printed();

                //Recargar el documento.
                //Necesario cuando el documento ha cambiado o se ha traspasado a otro doc
                this._DescargarDatos();
                this._Load(lcEmpresa, lcNumero, lcLetra);
            }

            return lbImpreso;
        }

        /// <summary>
        /// Comprueba si el documento es válido para el uso
        /// </summary>
        /// <param name="tlAbandonaDocumento"></param>
        /// <returns></returns>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            // The base check always runs with false, whatever is passed in; the salesperson and
            // operator checks are added only for editable documents.
            bool lbValido = base._Es_Valido(false);
            if (lbValido && !_Solo_Lectura)
            {
                if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
                {
                    _MessageBox("No se ha entrado el vendedor.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                // The operator is required only when the operator switch is on (_llOperario).
                if (lbValido && _llOperario && string.IsNullOrWhiteSpace(this._Cabecera._Operario))
                {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            return lbValido;
        }

        /// <summary>
        /// Borra la cabecera del documento
        /// </summary>
        /// <returns></returns>
        public override bool _Borrar_Capsalera()
        {
            // The record lock is released only after the header is deleted successfully; if
            // deletion fails, the lock stays.
            bool result = base._Borrar_Capsalera();
            if (result)
            {
                //Desbloquear registro de entrada
                this._Bloquear_Documento(false);
            }
            return result;
        }

        /// <summary>
        /// Realiza comprobaciones de seguridad al borrar el documento
        /// </summary>
        /// <param name="tlPreguntaBorrar"></param>
        /// <returns></returns>
        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            Boolean lbExistentes = true;

            // Deletion is refused in three cases: the year-transfer check fails, the quote is
            // marked as transferred, or any line was used by another document.
            if (this._Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
            {
                lbExistentes = false;
            }
            else if (this._Cabecera._Traspasado)
            {
                this._MessageBox("El documento está traspasado. " + Environment.NewLine +
                               "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                lbExistentes = false;
            }
            else
            {
                // comprovem algun document que en pugui haver fet servir una part
                Int32 lnlinea = 1;
                foreach (obveVanLinPRESUP loLinea in _Lineas)
                {
                    if (loLinea._Buscar_Documento_Linea(loLinea._Linea, lnlinea))
                    {
                        lbExistentes = false;
                        break;
                    }
                    ++lnlinea;
                }
            }

            // The transferred-lines check runs even when deletion has already been refused,
            // because it also decides whether read-only is lifted below.
            Boolean lbLineasTraspasadas = _ExistenLineasTraspasadas();

            //si no, estaba traspasado Parcialmente o cancelado parcialmente, ha de quedar solo lectura y ahora
            if (!lbLineasTraspasadas || _Cabecera._Cancelado)
            {
                _Solo_Lectura_disabled = true;
            }

            // Short-circuiting means the base checks, including any delete confirmation, run only
            // when the checks above passed.
            var result = lbExistentes && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);

            //si no, estaba traspasado o cancelado retornamos valores
            if (!lbLineasTraspasadas || _Cabecera._Cancelado)
            {
                // The same condition as above restores read-only, so the flag returns to false in
                // every case where it was set.
                _Solo_Lectura_disabled = false;
            }

            return result;
        }

        /// <summary>
        /// Marca el documento de presupuesto de ventas como traspasado
        /// </summary>
        /// <param name="tlPregunta"></param>
        protected internal void _Marca_Documento_Traspasado(Boolean tlPregunta = true)
        {
            // Nothing happens if the quote is already marked or if some line is still not fully
            // transferred.
            if (!_Cabecera._Traspasado)
            {
                if (_Documento_Traspasado_Totalmente())
                {
                    DialogResult btnYesNo = DialogResult.Yes;
                    if (tlPregunta)
                        btnYesNo = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + 
                        "¿Desea marcar el documento como traspasado?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                    // Without a question, btnYesNo stays Yes, so a silent call always marks the
                    // quote.
                    if (btnYesNo == DialogResult.No) return;

                    // Read-only is lifted around the save because a fully transferred quote may be
                    // read-only, and the traspasado flag must still be written.
                    this._Solo_Lectura_disabled = true;

                    this._Cabecera._Traspasado = true;
                    this._Save();

                    this._Solo_Lectura_disabled = false;

                    // The form is refreshed after the save so that it shows the new state.
                    this._Refrescar_Form();
                }
            }
        }

        /// <summary>
        /// Traspasa el documento destino a un documento del tipo pedido venta.
        /// </summary>
        /// <param name="toParam">Parámetros pasados para la creación del documento destino</param>
        /// <returns>El número del documento destino creado</returns>
        public string _To_Pedido(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            obveVanPED _DocumentoDestino = null;//In-Out --> Puede pasarse un documento destino ya creado o improptar uno pasado.

            //Parametros fijos
            string lcCliente = "";
            string lcVendedor = "";
            string lcOperario = "";
            string lcObra = "";
            string lcFormaPago = "";

            //Parámetros que pueden variar según el documento destino
            string lcNumero = "";
            string lcLetra = "";

            // ConfiguracionTraspasoVenta extracts the typed values from the parameter dictionary;
            // the casts below expect the destination document in it to be an order or null.
            Docsven.ConfiguracionTraspasoVenta loConfTraspasoVenta = new Docsven.ConfiguracionTraspasoVenta(toParam);
            //ParametrosFijos
            ldFecha = loConfTraspasoVenta._Fecha;
            lcCliente = loConfTraspasoVenta._Cliente;
            lcVendedor = loConfTraspasoVenta._Vendedor;
            lcOperario = loConfTraspasoVenta._Operario;
            //ParametrosVariables
            _DocumentoDestino = (obveVanPED)loConfTraspasoVenta._DocumentoDestino;
            lcObra = loConfTraspasoVenta._Obra;
            lcFormaPago = loConfTraspasoVenta._FormaPago;
            lcNumero = loConfTraspasoVenta._Numero;
            lcLetra = loConfTraspasoVenta._Letra;

            //Control de traspaso
            bool llEsNuevoTraspaso = false;
            bool lbValido = true;

            // With no destination passed in, a new order is created with the given letter and
            // number. With a destination passed in, that order is only checked for being writable.
            if (_DocumentoDestino == null)//Crear un nuevo documento destino si no se ha pasado uno por parámetros
            {
                _DocumentoDestino = new obveVanPED();
                lbValido = _DocumentoDestino._New(_Empresa, lcLetra, lcNumero);//En caso de existir, coge el número de documento pasado por parámetros
                llEsNuevoTraspaso = true;
            }
            else
            {
                lbValido = !_DocumentoDestino._Solo_Lectura;
            }


            // Both a failed _New and a read-only destination produce the same read-only message
            // and an empty number.
            if (!lbValido)
            {
                _MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." +
                            Environment.NewLine + "No se permite crear/modificar pedidos de venta.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return "";
            }

            // The warehouse for orders comes from the global default (wc_almacen), not from the
            // transfer parameters.
            string lcAlmacen = EW_GLOBAL._GetVariable("wc_almacen").ToString();

            // To_Documento performs the actual line copy; llEsNuevoTraspaso tells it whether the
            // destination was created here.
            return To_Documento(0, ldFecha, 1, _DocumentoDestino, llEsNuevoTraspaso, lcCliente, lcVendedor, lcOperario,
                lcObra, false, lcAlmacen, lcFormaPago, false, loConfTraspasoVenta._ActualizarCambio, loConfTraspasoVenta._Divisa,
                loConfTraspasoVenta._Cambio, loConfTraspasoVenta._TraspasoPortes, loConfTraspasoVenta._Portes);

        }

        /// <summary>
        /// Traspasa el documento destino a un documento del tipo albarán venta.           
        /// </summary>
        /// <param name="toParam">Parámetros pasados para la creación del documento destino</param>
        /// <returns>El número del documento destino creado, vacío si ya partía desde albarán</returns>
        public string _To_Albaran(Dictionary<string, object> toParam)
        {
            //Configurador del documento destino

            //Por parámetros, fijos, variables
            //Parametros fijos
            int tnTipoDoc;
            DateTime ldFecha;
            string lcAlmacen = "";
            string lcCliente = "";
            string lcVendedor = "";
            string lcOperario = "";
            obveVanTPV _DocumentoDestino = null;//In-Out --> Puede pasarse un documento destino ya creado o improptar uno pasado.
            string lcObra = "";
            bool llActualizarcoste = false;
            string lcFormaPago = "";
            bool llInsertarComentario = false;
            bool llFacturarPresupuesto = false;
            //Parámetros que pueden variar según el documento destino
            string lcNumero = "";
            string lcLetra = "";

            #region Cogemos los parámetros pasados
            // Fixed and destination-dependent values come from the parameter wrapper; the
            // invoice-from-quote flag is read straight from the dictionary below.
            Docsven.ConfiguracionTraspasoVenta loConfTraspasoVenta = new Docsven.ConfiguracionTraspasoVenta(toParam);
            //Parametros fijos
            tnTipoDoc = loConfTraspasoVenta._TipoDoc;
            ldFecha = loConfTraspasoVenta._Fecha;
            lcAlmacen = loConfTraspasoVenta._Almacen;
            lcCliente = loConfTraspasoVenta._Cliente;
            lcVendedor = loConfTraspasoVenta._Vendedor;
            lcOperario = loConfTraspasoVenta._Operario;
            //Parámetros que pueden variar según el documento destino
            _DocumentoDestino = (obveVanTPV)loConfTraspasoVenta._DocumentoDestino;
            lcObra = loConfTraspasoVenta._Obra;
            llActualizarcoste = loConfTraspasoVenta._ActualizarCoste;
            lcFormaPago = loConfTraspasoVenta._FormaPago;
            llInsertarComentario = loConfTraspasoVenta._InsertarComentario;

            object loParam;
            // A missing "facturarpresupuesto" key leaves the flag false; a value present but not
            // boolean makes the cast throw.
            toParam.TryGetValue("facturarpresupuesto", out loParam);
            if (loParam != null)
                llFacturarPresupuesto = (Boolean)loParam;
            #endregion Cogemos los parámetros pasados


            //Parámetros que pueden variar según el documento destino
            lcNumero = loConfTraspasoVenta._Numero;
            lcLetra = loConfTraspasoVenta._Letra;


            //Control de traspaso
            bool llEsNuevoTraspaso = false;
            bool lbValido = true;

            if (_DocumentoDestino == null)//Crear un nuevo documento destino si no se ha pasado uno por parámetros
            {
                _DocumentoDestino = new obveVanTPV();
                // The destination header's document type is set to 1 before _New when tnTipoDoc is
                // 1, so numbering follows that type.
                if (tnTipoDoc == 1)
                {
                    _DocumentoDestino._Cabecera._Tipo_Doc = 1;
                }

                //Hay que utilizar el número de documento si existe, sino no

                if (!string.IsNullOrWhiteSpace(lcNumero))
                {
                    lbValido = _DocumentoDestino._New(_Empresa, lcLetra, lcNumero);//En caso de existir, coge el número de documento pasado por parámetros
                }
                else
                {
                    lbValido = _DocumentoDestino._New(_Empresa, lcLetra);//En caso de no existir, coge el número automáticamente
                }

                llEsNuevoTraspaso = true;
            }
            else
            {
                lbValido = !_DocumentoDestino._Solo_Lectura;
            }


            if (!lbValido)
            {
                string lcMensaje = "El usuario activo tiene acceso a esta pantalla de solo lectura." +
                                    Environment.NewLine + "No se permite crear/modificar albaranes de venta.";
                // An error reported by the destination replaces the generic read-only text, so
                // failures from _New show their real cause.
                if (!string.IsNullOrWhiteSpace(_DocumentoDestino._Mensaje_Error))
                {
                    lcMensaje = _DocumentoDestino._Mensaje_Error;
                }

                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return "";
            }

            // Unlike orders, this call passes the warehouse, cost update, comment insertion and
            // invoice-from-quote choices from the parameters.
            return To_Documento(tnTipoDoc, ldFecha, 2, _DocumentoDestino, llEsNuevoTraspaso, lcCliente, lcVendedor, lcOperario,
                lcObra, llActualizarcoste, lcAlmacen, lcFormaPago, llInsertarComentario, loConfTraspasoVenta._ActualizarCambio,
                loConfTraspasoVenta._Divisa, loConfTraspasoVenta._Cambio, loConfTraspasoVenta._TraspasoPortes, loConfTraspasoVenta._Portes, llFacturarPresupuesto);
        }

        /// <summary>
        /// Muestra la pantalla para rellenar los campos necesarios para traspasar el presupuesto a factura
        /// </summary>
        /// <returns></returns>
        public Boolean _Show_Traspaso_Factura()
        {
            bool lbValido = true;
            // Defaults are reset first: invoice date today, no warehouse and no preview. Without a
            // form, these defaults are used and the method returns true. The other invoice fields
            // keep whatever values they held before.
            this._dFechaFactura = DateTime.Today;
            this._cAlmacenFactura = "";
            this._lVisualizarFactura = false;

            if (_LinkForm)
            {
                brinoria.docsven.Forms.frmTraspasoFactura toDialogFrm = new brinoria.docsven.Forms.frmTraspasoFactura();
                toDialogFrm._Documento = this;
                toDialogFrm._ShowDialog();

                // The dialog values are copied only on OK; cancelling returns false, and _Facturar
                // then stops before any transfer happens.
                if (toDialogFrm.DialogResult == DialogResult.OK)
                {
                    this._dFechaFactura = toDialogFrm._FechaFactura;
                    this._dFechaOperacion = toDialogFrm._FechaOperacion;
                    this._lVencimFechaOperacion = toDialogFrm._VencimFechaOperacion;
                    this._cAlmacenFactura = toDialogFrm._AlmacenFactura;
                    this._lVisualizarFactura = toDialogFrm._VisualizarFactura;
                    this._nCambioFactura = toDialogFrm._CambioFactura;
                    this._ContabilizarFactura = toDialogFrm._ContabilizarFactura;
                    // The Sage Network send choice is forced to No when Sage Network is not
                    // enabled, so the send step in _Facturar is skipped.
                    this._EnviarFacturaSageNetwork = _lSageNetwork ? toDialogFrm._EnviarFacturaSageNetwork : (int)eEnviarSage.No;
                    this._oDatosFraElectronicaDocFacturacion = toDialogFrm._DatosFraElectronicaDoc;
                }
                else
                {
                    lbValido = false;
                }
            }
            return lbValido;
        }

        /// <summary>
        /// Facturar el presupuesto como factura de ventas
        /// </summary>
        /// <param name="tdFechaFactura">Fecha de la factura</param>
        /// <param name="tlFechaOperacion">Fecha de operación de la factura. Default False</param>
        /// <param name="tlPresentarPrevisiones">Si desea presentar previsiones predefinidas</param>
        /// <param name="tlFacturaRectificativa"></param>
        /// <param name="tlContabilizarCobro">Indica si ha de contabilizarse la previsión del cobro al vuelo</param>
        /// <param name="tnCambio">Cambio definitivo utilizar en la factura</param>
        /// <returns></returns>
        public override string _Facturar(DateTime? tdFechaFactura = null, Boolean tlFechaOperacion = false,
                                                                                           Boolean tlPresentarPrevisiones = false,
                                                                                           Boolean tlFacturaRectificativa = false,
                                                                                           Boolean tlContabilizarCobro = false,
                                                                                           decimal? tnCambio = null)
        {
            // The dialog runs only after the facturation checks pass; both must succeed before the
            // quote is transferred.
            if (Validacion_Facturacion() && _Show_Traspaso_Factura())
            {
                String lcFactura = "";
                // The quote is first transferred to a delivery note using the dialog values; an
                // empty result stops facturation with an empty return.
                String lcAlbaran = Facturacion_Traspasar_Albaran(_dFechaOperacion, _dFechaFactura, _cAlmacenFactura, _nCambioFactura);
                // The cambio passed in is replaced by the one chosen in the dialog.
                tnCambio = _nCambioFactura;
                if (!string.IsNullOrWhiteSpace(lcAlbaran))
                {
                    using (brinoria.docventatpv.obveVanTPV _oAlbaran = new brinoria.docventatpv.obveVanTPV())
                    {
                        // The returned reference must be at least 13 characters long: the letter
                        // comes from the first two characters and the number from the 10
                        // characters starting at index 3. Otherwise Substring throws.
                        _oAlbaran._Load(this._Empresa, lcAlbaran.Substring(3, 10), lcAlbaran.Substring(0, 2), "GESTION");  //Carga del documento
                        _oAlbaran._ContabilizarFactura = this._ContabilizarFactura;
                        
                        // The delivery note is invoiced with the dialog date and due-date option
                        // and the dialog cambio; the three flags in between are passed as false.
                        lcFactura = _oAlbaran._Facturar(_dFechaFactura, _lVencimFechaOperacion, false, false, false, tnCambio);

                        if (!string.IsNullOrWhiteSpace(lcFactura))
                        {
                            // The invoice is loaded again only if there is electronic invoice data
                            // to attach or Sage Network is enabled.
                            if (_oDatosFraElectronicaDocFacturacion != null || _lSageNetwork)
                            {
                                using (obveVanFRA loFRA = new obveVanFRA())
                                {
                                    if (loFRA._Load(_Empresa, lcFactura))
                                    {
                                        if (_oDatosFraElectronicaDocFacturacion != null)
                                            ((DocPrintVentaFRA)loFRA._DocPrint)._EFactura(_oDatosFraElectronicaDocFacturacion);

                                        // The invoice is sent only when the chosen send option is
                                        // below No and the company is connected and synchronised
                                        // with Sage Network.
                                        if (_lSageNetwork && _EnviarFacturaSageNetwork < (int)eEnviarSage.No
                                            && loFRA.empresaConectadaSincronizadaSageNetwork())
                                        {
                                            string lcTipoReport = string.Empty;
                                            string lcReport = string.Empty;
                                            // The report template is chosen first because the
                                            // attachments are generated from it.
                                            loFRA._ObtenerTemplateGeneracionPdfSageNetwork(out lcTipoReport, out lcReport);
                                            List<SageNetworkFicheroAdjuntar> loFicherosAdjuntosSN = loFRA._PrepararFicherosAdjuntosEnvioSageNetwork(lcTipoReport, lcReport);

                                            loFRA._EnviarSageNetwork(_EnviarFacturaSageNetwork, loFicherosAdjuntosSN);
                                        }
                                    }
                                }
                            }

                            // The preview opens the new invoice through a PrevisionCobro object
                            // that is given the company and the invoice number.
                            if (_lVisualizarFactura)
                            {
                                using (PrevisionCobro _TFAC = new PrevisionCobro())
                                {
                                    _TFAC._Empresa = _Empresa;
                                    _TFAC._Factura = lcFactura;
                                    _TFAC._Show_Factura();
                                }
                            }
                        }
                        else
                        {
                            // When invoicing fails with a message, the message is shown and the
                            // delivery note created for this attempt is deleted. The message is
                            // cleared before deleting so that it is not shown again. A failure
                            // with no message leaves the delivery note in place.
                            if (!string.IsNullOrWhiteSpace(_oAlbaran._Mensaje_Error))
                            {
                                _MessageBox(_oAlbaran._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                _oAlbaran._Mensaje_Error = "";
                                _oAlbaran._Delete();
                            }
                        }
                    }

                    // The electronic invoice data is cleared after each attempt, so a later
                    // invoice cannot pick up stale data.
                    _oDatosFraElectronicaDocFacturacion = null;

                    return lcFactura;
                }
            }
            return string.Empty;
        }

        protected override BindingList<IEntregasDoc> _GetEntregas(List<Tuple<string, string>> toNumeroLetras)
        {
            DataTable loDatosEntregas = new DataTable();
            BindingList<IEntregasDoc> loEntregas = new BindingList<IEntregasDoc>();
            // A quote without a number returns an empty list without querying.
            if (!string.IsNullOrWhiteSpace(_cNumero))
            {
                string loDBPrincipal = "GESTION";
                // A quote from a previous year reads its deliveries from that year's database
                // instead of the current one.
                if (_EsEjercicioAnterior)
                    loDBPrincipal = _EjercicioDB;

                // Each delivery is joined to its account for the name. Ejercicio and arqueo are
                // fixed at 0, and sel starts as false so that the loaded selection column is
                // correct.
                if (DB.SQLExec("Select e.*, c.nombre, 0 AS ejercicio, 0 AS arqueo, " + DB.SQLFalse() +
                            " AS sel " +  //Informar campo sel. En la carga sale erróneo.
                            " From " + DB.SQLDatabase(loDBPrincipal, "ENTRE_PR") + " e " +
                            "LEFT JOIN " + DB.SQLDatabase(loDBPrincipal, "CUENTAS") + " c ON e.cuenta = c.codigo " +
                            "Where e.empresa = " + DB.SQLString(_cEmpresa) + " " +
                            "And e.numero = " + DB.SQLString(_cNumero) + " " +
                            "And e.letra = " + DB.SQLString(_cLetra) + " "
                            , ref loDatosEntregas))
                {
                    loDatosEntregas.AsEnumerable().ToList().ForEach(f =>
                    {
                        // Each row becomes an EntregaPresupuesto with a reference back to this
                        // quote, so the delivery can reach its document.
                        loEntregas.Add(new EntregaPresupuesto(f) { _Documento = this });


                    });
                }
            }
            // The DataTable is released on every path, including when the query failed or there
            // was no number.
            FUNCTIONS._DisposeDatatable(ref loDatosEntregas);
            return loEntregas;
        }
        #endregion METODOS


    }
}
