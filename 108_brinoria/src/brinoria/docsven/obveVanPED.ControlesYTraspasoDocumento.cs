/*
 * Implements the sales-order side of the sales-document base class: saving order lines to
 * D_PEDIVE, locking the document, checking customer credit risk, and handling delete and save
 * validation. It also covers transferring an order to a delivery note, till ticket or deposit, and
 * invoicing it. Invoicing first calls _Show_Traspaso_Factura, which fills shared fields such as
 * _dFechaFactura, _cAlmacenFactura and _nCambioFactura. _Facturar then reads those fields to
 * create a delivery note and invoice that note. _Obtener_Config_Traspaso_DocDestino turns global
 * _GetVariable flags into the options shown for each destination. _To_Deposito runs the add-on
 * hooks before and after the shared To_Documento transfer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class obveVanPED : Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>,
        brinoria.interficies.IDocumentoImprimible,
        brinoria.interficies.ISageReportsFilterProvider,
        brinoria.interficies.ISageReportsDataProvider,
        brinoria.interficies.IDocumentoImprimibleVFP,
        brinoria.interficies.IDocumentoMarcas
    {

        #region version vfp

        #region Module Ventas

        /// <summary>
        /// Writes the transfer and serving state of one order line straight to D_PEDIVE. The row is
        /// matched on this document's empresa, numero and letra plus the line's linia. The entrega
        /// value comes from the header, not the line, so every saved line gets the header's
        /// delivery value. Returns whatever DB.SQLExec reports.
        /// </summary>
        protected internal bool _Save_Linea(obveVanLinPED toLineaPed)
        {
            string cFechaLlegada = string.Empty;
            // f_llegada is only added to the SET list when the line has an arrival date. A null
            // date leaves the stored column as it is instead of clearing it. The blank else branch
            // keeps the string concatenation below valid.
            if (toLineaPed._F_Llegada.HasValue)
                cFechaLlegada = "f_llegada = " + DB.SQLString(toLineaPed._F_Llegada) + ", ";
            else
                cFechaLlegada = " ";

            // MODIFIED is stamped with the local machine time on every line save.
            return DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaDatos) +
            " Set entrega = " + DB.SQLString(_Cabecera._Entrega) +
            ", traspaso = " + DB.SQLString(toLineaPed._Traspaso) +
            ", servidas = " + DB.SQLString(toLineaPed._Servidas) +
            ", cajaserv = " + DB.SQLString(toLineaPed._CajaServ) + ", " +
            cFechaLlegada +
            "ped_compra = " + DB.SQLString(toLineaPed._Ped_Compra) +
            ", estado = " + DB.SQLString(toLineaPed._Estado) +
            ", pro_pe_com = " + DB.SQLString(toLineaPed._Pro_Pe_Com) +
            ", asi_ped = " + DB.SQLString(toLineaPed._Asi_Ped) +
            ", MODIFIED = " + DB.SQLString(System.DateTime.Now) +
            "  Where empresa = " + DB.SQLString(_Empresa) + " and " +
            "   numero = " + DB.SQLString(_Numero) + " and " +
            "letra = " + DB.SQLString(_Letra) + "  and " +
            "linia = " + DB.SQLString(toLineaPed._Linea)
            );
        }

        protected internal bool _Es_Modificado()
        {
            // Exposes the inherited _lModificado flag to other classes in the assembly.
            return _lModificado;
        }

        protected internal void _Control_Modificado(bool tlModificado)
        {
            // Only forwards to the base implementation.
            base._Control_Modificado(tlModificado);
        }

        protected internal bool _Control_Operario(string tcModi, string tcTexto, bool tlModificado)
        {
            // Convenience overload that passes -1 as the fourth argument to the full
            // _Control_Operario.
            return _Control_Operario(tcModi, tcTexto, tlModificado, -1);
        }

        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcLetra = "  ")
        {
            // Builds the in-use key as the trimmed _lc_Any value, then the company, then the
            // number left-padded to 10, then the letter left-padded to 2. For example, number "45"
            // with the default letter "  " ends in eight spaces, "45" and two spaces. The key must
            // match the format _Bloquear_Documento uses.
            this._loEnUso._Clave = (_lc_Any.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcLetra.Trim().PadLeft(2));
            this._loEnUso._Tipo = EnUso.TiposEnUso.PEDIVEN.ToString();
        }

        /// <summary>
        /// Bloquea o desbloqueo el documento para otros usuarios
        /// </summary>
        /// <param name="tlBloqueo"></param>
        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // Locking is skipped without a linked form or while company or number are empty, so an
            // unsaved document never creates a lock entry.
            if (_LinkForm && !string.IsNullOrEmpty(_Empresa) && !string.IsNullOrEmpty(_Numero))
            {
                // Same key layout as _Comprovar_KeyCopy, so both refer to the same in-use record
                // for a given order.
                this._loEnUso._Clave = (_lc_Any.Trim() + _Empresa + _Numero.Trim().PadLeft(10) + _Letra.Trim().PadLeft(2));
                this._loEnUso._Tipo = EnUso.TiposEnUso.PEDIVEN.ToString();
                // _lcKeyCopy is passed along with the requested lock state.
                this._loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }

        protected override void Inicializar_Constructor_obveVan()
        {
            // Base defaults are set first so the order-specific table and report settings below
            // override them.
            base.Inicializar_Constructor_obveVan();
            _cTablaCab = "C_PEDIVE";
            _cTablaDatos = "D_PEDIVE";
            _cCampoNumero = "PEDIVEN";
            // Sales orders are configured not to update stock; stock changes happen only through
            // the documents an order is transferred to.
            _lActualizaStock = false;
            _cReportBase = _cCampoNumero;
            _cFormImp = "IMP_PEDV";

            // Document type code 2 identifies sales orders for the shared base-class logic.
            _nTipoDoc = 2;
            _cReportTitlePreview = "Pedido de venta";
        }

        /// <summary>
        /// Sobrecargamos el método porque necesitamos la variable global wl_riscli1
        /// </summary>
        /// <param name="toCliente"></param>
        /// <returns></returns>
        protected override bool _Riesgo_Cliente_Bloquear(brinoria.cliente.Cliente toCliente)
        {
            // nExcedido receives the exceeded amount through the ref argument but is not read
            // afterwards.
            decimal nExcedido;
            nExcedido = 0;
            bool lRiesgo = false;
            // With wl_riscli1 off, risk is evaluated by the customer's _Riesgo_Cliente check. With
            // it on, the customer is at risk only when _Total_Riesgo is negative.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_riscli1")) == false)
                lRiesgo = toCliente._Riesgo_Cliente(0, ref nExcedido, _LinkForm);
            else
                lRiesgo = toCliente._Total_Riesgo() < 0;

            // Being at risk alone does not block. The document is blocked (returns true) only when
            // _Bloq_Credito also answers true for this order type.
            if (lRiesgo)
            {
                if (toCliente._Bloq_Credito("Ventas bloqueadas", _cCampoNumero, _LinkForm))
                {
                    _Mensaje_Error = toCliente._Error_Message;
                    return true;
                }

                // When credit is not blocked, the customer's message is still kept in
                // _Mensaje_Error, but the method returns false so the order can proceed.
                _Mensaje_Error = toCliente._Error_Message;
            }

            return false;
        }

        public override List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia)
        {

            //Diferencio entre coger uno o más con la la misma referencia
            var laReferencias = new List<string>();

            DataTable cv;

            cv = new DataTable();
            // Looks up order headers whose customer reference equals the trimmed reference number.
            // The search is limited to the globally active company rather than this document's
            // _Empresa. tcLetraReferencia is not part of the query.
            DB.SQLExec(
                string.Format(
                    "SELECT LETRA, NUMERO " +
                    " FROM {0}" +
                    " WHERE REFERCLI = {1}" +
                    " AND EMPRESA = {2} ",
                    DB.SQLDatabase("GESTION", "C_PEDIVE")
                    , DB.SQLString(tcNumeroReferencia.Trim())
                    , DB.SQLString(EW_GLOBAL._Empresa._Codigo))
                , ref cv);

            // Each match becomes letter concatenated with number. Distinct removes repeated pairs,
            // and an empty result yields an empty list.
            laReferencias = cv.AsEnumerable().Select(loRow => $@"{Convert.ToString(loRow["LETRA"])}{
                Convert.ToString(loRow["NUMERO"])}").Distinct().ToList();


            // The temporary table is disposed before the extension hook is called.
            FUNCTIONS._DisposeDatatable(ref cv);

            // The final choice among the candidates, including the one-or-many case, is left to
            // _Buscar_Por_Referencia_Extension.
            return this._Buscar_Por_Referencia_Extension(tcLetraReferencia, tcNumeroReferencia, laReferencias);
        }

        /// <summary>
        /// Hace comprovaciones antes de traspasar un pedido a otro documento destino
        /// </summary>
        /// <returns>Diccionario con "ok" a TRUE si puede traspasar, FALSE si no puede traspasar, y "mensajeerror"</returns>
        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> loRetorno = new Dictionary<string, object>();
            loRetorno.Add("ok", true);
            loRetorno.Add("mensajeerror", "");

            // The base checks run first and their dictionary is the one returned; a base failure
            // is returned unchanged.
            loRetorno = base._Traspaso_DocDestino_Validaciones_Previas();

            if (!Convert.ToBoolean(loRetorno["ok"]))
                return loRetorno;

            // The order-specific checks are read-only access, then already transferred, then
            // cancelled. Only the first failure is reported.
            if (this._Solo_Lectura)
            {
                loRetorno["ok"] = false;
                loRetorno["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return loRetorno;
            }

            if (this._Cabecera._Traspasado)
            {
                loRetorno["ok"] = false;
                loRetorno["mensajeerror"] = "El pedido de venta está marcado como traspasado.";
                return loRetorno;
            }

            if (this._Cabecera._Cancelado)
            {
                loRetorno["ok"] = false;
                loRetorno["mensajeerror"] = "El pedido de venta está marcado como cancelado.";
                return loRetorno;
            }
            
            return loRetorno;

        }


        /// <summary>
        /// Gives callers the base transfer checks without this class's read-only, transferred and
        /// cancelled checks.
        /// </summary>
        public Dictionary<string, object> _TraspasoValidacionesPreviasBase()
        {
            var laRetorno = new Dictionary<string, object>();
            laRetorno.Add("ok", true);
            laRetorno.Add("mensajeerror", "");

            laRetorno = base._Traspaso_DocDestino_Validaciones_Previas();

            return laRetorno;

        }


        /// <summary>
        /// Comprueba si podemos traspasar a un documento destino
        /// </summary>
        /// <returns>objeto de la clase ConfiguradorTraspasoAlbaran con las propiedades importantes del documento previamente cargado</returns>
        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // Each option is read once from the global variables and reused by both destination
            // branches below.
            bool llTraspResumenOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            bool llTraspResumenObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool llTraspResumenVendedor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_traspven"));
            bool llWlStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            // The lots flag comes from the wo_lotesconfig object; a cast failure would surface
            // here.
            bool llMagazinesLote = ((LotesConfig)(EW_GLOBAL._GetVariable("wo_lotesconfig")))._ModuloLotes;
            bool llEstadoped = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_estadoped"));
            bool llCliPortInact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));

            // The delivery note is always offered as a destination. A ticket or deposit is added
            // only when the corresponding flags allow it.
            ConfiguradorTraspasoAlbaran laRetorno = new ConfiguradorTraspasoAlbaran();

            laRetorno._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso>() {
                ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran
            };

            bool lCajaTPVActiva = false;

            // With wl_privolia on, the ticket destination also needs the TPV module active;
            // otherwise having a till code set is enough.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia")))
                lCajaTPVActiva = EW_GLOBAL._ModuloActivo("TPV") && (!String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))));
            else
                lCajaTPVActiva = !String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));

            // Example: with wl_privolia off and a non-blank wc_cajatpv, the list becomes albaran
            // then ticket.
            if (lCajaTPVActiva)
                laRetorno._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                laRetorno._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito);

            // Carriage handling is shown for delivery notes and deposits, but not for tickets.
            laRetorno._Control_Traspaso_Portes = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito;
            // Automatic carriage applies only when wl_cliport is on and the customer has both
            // portcomp and valportes non-zero. Those fields are read from the customer loaded in
            // the header.
            laRetorno._Control_Traspaso_Portes_Auto = (llCliPortInact && Convert.ToDecimal(_Cabecera._oCliente._Campo("portcomp")) != 0 && Convert.ToDecimal(_Cabecera._oCliente._Campo("valportes")) != 0);
            // Marks that the source order already carries carriage with a positive amount.
            laRetorno._Control_Portes_Documento_Origen = _Pie._Portes != null && _Pie._Portes._Importe > 0;

            // Delivery notes and tickets share one configuration. The only difference is that
            // tickets never get the obra control.
            if (teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket)
            {

                laRetorno._Control_Almacen = true;
                laRetorno._Control_Vendedor = true;
                laRetorno._Control_FormaPago = true;

                laRetorno._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() {
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen,
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor,
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago
                };

                // With wl_operari on, the operator becomes a required field and its control is
                // shown.
                if (llTraspResumenOperario)
                {
                    laRetorno._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);
                }

                laRetorno._Control_Obra = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket ? false : llTraspResumenObra;
                laRetorno._Control_Operario = llTraspResumenOperario;

                laRetorno._Control_TraspasarTodasUnidades = true;
                laRetorno._Valor_Control_TraspasarTodasUnidades = llTraspResumenVendedor;

                // The "transfer all units" option starts out ticked when wl_traspven is on. With
                // wl_stock on it is hidden and unticked in every case. With wl_traspven on, lots
                // also hide it. For example, wl_traspven on, wl_stock off and no lots leaves it
                // shown and ticked.
                if (llTraspResumenVendedor)
                {
                    if (llWlStock)
                    {
                        laRetorno._Control_TraspasarTodasUnidades = false;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = false;
                    }
                    else if (llMagazinesLote)
                    {
                        laRetorno._Control_TraspasarTodasUnidades = false;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = false;
                    }
                }
                else
                {
                    if (llWlStock)
                    {
                        laRetorno._Control_TraspasarTodasUnidades = false;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = false;
                    }
                }

                laRetorno._Control_TraspasarTodosComentarios = true;
                laRetorno._Valor_Control_TraspasarTodosComentarios = llTraspResumenVendedor;

                // With the lots module, "only stock units" is offered only while wl_estadoped is
                // off; without lots it is always offered. It is preset to ticked only when
                // wl_stock is also on.
                laRetorno._Control_TraspSoloUnidStock = llMagazinesLote ? !llEstadoped : true;
                laRetorno._Valor_Control_TraspSoloUnidStock = laRetorno._Control_TraspSoloUnidStock && llWlStock;

                // Si esta activo solo traspasar unidades de stock quitamos el check de traspasar todas las unidades
                if (laRetorno._Valor_Control_TraspSoloUnidStock && laRetorno._Control_TraspasarTodasUnidades)
                    laRetorno._Valor_Control_TraspasarTodasUnidades = false;

                laRetorno._Control_InsertarComentarioDocumento = true;
                laRetorno._Texto_InsertarComentarioDocumento = "Insertar comentario del pedido como línea del albarán";

                laRetorno._Control_InsertarReferencia = true;
                laRetorno._Texto_InsertarReferencia = "Insertar referencia del cliente del pedido como línea del albarán";

                // Labels and the remaining switches describe the source as a customer order, which
                // the shared transfer form displays.
                laRetorno._Control_Aplicar_Caja_Activa = true;
                laRetorno._Control_Letra_Documento_Origen = true;
                laRetorno._NombreCuenta = "Cliente";
                laRetorno._NombreDocOrigen = "Pedido";
                laRetorno._Control_ActCoste = true;

            }

            else if (teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito)
            {


                // Deposits require warehouse and seller, plus the operator when wl_operari is on.
                // Payment method is not required.
                laRetorno._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() {
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen,
                    ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor
                };

                if (llTraspResumenOperario)
                {
                    laRetorno._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);
                }


                // Whatever is set on this line, _Control_Obra ends up following wl_obra through
                // the assignment a few lines below.
                laRetorno._Control_FormaPago = false;
                laRetorno._Control_Obra = false;

                // For deposits, "transfer all units" starts shown but unticked.
                laRetorno._Control_TraspasarTodasUnidades = true;
                laRetorno._Valor_Control_TraspasarTodasUnidades = false;

                laRetorno._Control_Obra = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket ? false : llTraspResumenObra;
                laRetorno._Control_Operario = llTraspResumenOperario;


                // Net effect: wl_stock always hides and unticks it. Without wl_stock, wl_traspven
                // ticks it unless lots are active. For example, wl_traspven on with no stock and
                // no lots gives shown and ticked.
                if (llTraspResumenVendedor)
                {
                    if (llWlStock)
                    {
                        laRetorno._Control_TraspasarTodasUnidades = false;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = false;
                    }
                    else
                    {
                        laRetorno._Control_TraspasarTodasUnidades = true;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = !llMagazinesLote;
                    }
                }
                else
                {
                    if (llWlStock)
                    {
                        laRetorno._Control_TraspasarTodasUnidades = false;
                        laRetorno._Valor_Control_TraspasarTodasUnidades = false;
                    }
                }

                if (llTraspResumenVendedor && !llMagazinesLote && !llWlStock)
                {
                    laRetorno._Control_TraspasarTodasUnidades = true;
                    laRetorno._Valor_Control_TraspasarTodasUnidades = true; ;
                }

                laRetorno._Control_TraspasarTodosComentarios = true;
                laRetorno._Valor_Control_TraspasarTodosComentarios = llTraspResumenVendedor; ;

                // Deposits never offer "only stock units", inserting the order comment or
                // reference, or updating cost.
                laRetorno._Control_TraspSoloUnidStock = false;
                laRetorno._Valor_Control_TraspSoloUnidStock = false;

                laRetorno._Control_InsertarComentarioDocumento = false;
                laRetorno._Control_InsertarReferencia = false;
                laRetorno._Control_ActCoste = false;

            }

            return laRetorno;
        }

        public override string _Facturar(DateTime? tdFechaFactura = null, bool tlFechaOperacion = false, bool tlPresentarPrevisiones = false,
               bool tlFacturaRectificativa = false, bool tlContabilizarCobro = false, decimal? tnCambio = null)
        {
            string cFactura = string.Empty;

            // Nothing is attempted and an empty string is returned when Validacion_Facturacion
            // rejects the order.
            if (Validacion_Facturacion() == false)
                return cFactura;

            string cAlbaran;

            //Traemos el "Resumen" de albaran                        
            if (this._Show_Traspaso_Factura())
            {
                // The order is first transferred to a delivery note using the date, warehouse and
                // exchange rate captured by _Show_Traspaso_Factura. The returned key identifies
                // that note.
                cAlbaran = this.Facturacion_Traspasar_Albaran(_dFechaOperacion, _dFechaFactura, _cAlmacenFactura, _nCambioFactura);
                tnCambio = _nCambioFactura;
                if (!string.IsNullOrWhiteSpace(cAlbaran))
                {
                    //Cargamos el albaran basandonos en la clave
                    using (obveVanTPV loAlbaran = new obveVanTPV())
                    {
                        //sacar NUMERO y LETRA de cAlbaran
                        loAlbaran._Load(_Empresa, cAlbaran.Substring(3, 10)/*numero*/, cAlbaran.Substring(0, 2)/*letra*/);

                        // The accounting choice made on the invoicing form is carried over to the
                        // delivery note before it is invoiced.
                        loAlbaran._ContabilizarFactura = this._ContabilizarFactura;

                        cFactura = loAlbaran._Facturar(_dFechaFactura,
                            _lVencimFechaOperacion, false, false, false, _nCambioFactura);

                        //Si hay factura
                        if (!string.IsNullOrWhiteSpace(cFactura))
                        {
                            // The invoice is reloaded only when electronic-invoice data was
                            // captured or the network option is on.
                            if (this._oDatosFraElectronicaDocFacturacion != null || this._lSageNetwork)
                            {
                                using (obveVanFRA loFra = new obveVanFRA())
                                {
                                    if (loFra._Load(_Empresa, cFactura))
                                    {
                                        if (this._oDatosFraElectronicaDocFacturacion != null)
                                            ((DocPrintVentaFRA)loFra._DocPrint)._EFactura(this._oDatosFraElectronicaDocFacturacion);

                                        // Sending happens only when the user's choice is below 2.
                                        // _Show_Traspaso_Factura forces 2 when the network option
                                        // is off, so sending needs both the option and that
                                        // choice.
                                        if (_lSageNetwork && _EnviarFacturaSageNetwork < 2 && loFra.empresaConectadaSincronizadaSageNetwork())
                                        {
                                            var templateCodigo = string.Empty;
                                            var plantillaCabecera = string.Empty;
                                            loFra._ObtenerTemplateGeneracionPdfSageNetwork(out templateCodigo, out plantillaCabecera);
                                            var ficherosAdjuntos = loFra._PrepararFicherosAdjuntosEnvioSageNetwork(templateCodigo, plantillaCabecera);
                                            loFra._EnviarSageNetwork(_EnviarFacturaSageNetwork, ficherosAdjuntos);
                                        }
                                    }
                                }
                            }


                            //Visualizamos la factura basandonos en la propiedad
                            if (_lVisualizarFactura)
                            {
                                // The invoice preview is opened only when the user ticked it on
                                // the form.
                                using (PrevisionCobro loCobro = new PrevisionCobro())
                                {
                                    loCobro._Empresa = this._Empresa;
                                    loCobro._Factura = cFactura;
                                    loCobro._Show_Factura();
                                }//Dispose
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(loAlbaran._Mensaje_Error))
                        {
                            // When invoicing produced no invoice but left an error, the message is
                            // shown and the intermediate delivery note is deleted. The order is
                            // therefore not left with an uninvoiced note from this attempt.
                            this._MessageBox(loAlbaran._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            loAlbaran._Mensaje_Error = "";
                            loAlbaran._Delete();
                        }
                    }//Dispose
                    // Cleared after each attempt so the electronic-invoice data cannot carry over
                    // to a later invoice.
                    _oDatosFraElectronicaDocFacturacion = null;
                }
            }

            return cFactura;
        }

        /// <summary>
        /// Visualiza y rellena el formulario referente al traspaso de documento pedido a albarán y facturar
        /// </summary>
        /// <returns>TRUE si se acepta el formulario o no hay formulario, FALSE si se cancela</returns>
        public bool _Show_Traspaso_Factura()
        {
            // Defaults are reset on every call. Without a linked form the method returns true with
            // today's date, no warehouse and no preview. Other fields, such as _dFechaOperacion or
            // _nCambioFactura, keep whatever values they already had.
            bool lRetorna = true;
            _dFechaFactura = DateTime.Today; ;
            _cAlmacenFactura = "";
            _lVisualizarFactura = false;
            if (_LinkForm)
            {
                var loTraspaso = new brinoria.docsven.Forms.frmTraspasoFactura();
                loTraspaso._Documento = this;

                // Values are copied back only on OK; cancelling leaves the defaults above and
                // returns false, which stops _Facturar.
                loTraspaso._ShowDialog();
                if (loTraspaso.DialogResult == DialogResult.OK)
                {
                    _dFechaFactura = loTraspaso._FechaFactura;
                    _dFechaOperacion = loTraspaso._FechaOperacion;
                    _lVencimFechaOperacion = loTraspaso._VencimFechaOperacion;
                    _cAlmacenFactura = loTraspaso._AlmacenFactura;
                    _lVisualizarFactura = loTraspaso._VisualizarFactura;
                    _nCambioFactura = loTraspaso._CambioFactura;
                    _ContabilizarFactura = loTraspaso._ContabilizarFactura;
                    _EnviarFacturaSageNetwork = this._lSageNetwork ? loTraspaso._EnviarFacturaSageNetwork : 2;
                    _oDatosFraElectronicaDocFacturacion = loTraspaso._DatosFraElectronicaDoc;
                }
                else
                    lRetorna = false;
            }

            return lRetorna;
        }

        protected internal void _Marca_Documento_Traspasado(bool tlPregunta = true)
        {
            // Acts only when the header is not yet marked as transferred and
            // _Documento_Traspasado_Totalmente reports that all lines are transferred. With
            // tlPregunta false the mark is applied without asking.
            if (!(_Cabecera._Traspasado) && _Documento_Traspasado_Totalmente())
            {
                var loResult = DialogResult.Yes;
                if (tlPregunta)
                {
                    loResult = _MessageBox(
                        $@"El documento tiene todas las líneas traspasadas{Environment.NewLine}¿Desea marcar el documento como traspasado?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                        DialogResult.Yes);
                }

                if (loResult == DialogResult.No)
                    return;

                // _Solo_Lectura_disabled is raised only for the _Save that stores the flag, then
                // lowered before the form is refreshed.
                this._Solo_Lectura_disabled = true;
                _Cabecera._Traspasado = true;
                _Save();
                this._Solo_Lectura_disabled = false;
                _Refrescar_Form();
            }
        }

        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            bool llOk = true;

            // Checks run in order: the fiscal-year check from
            // _Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio, the header transferred
            // flag, then each line. The first hit stops the checks.
            if (_Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
                llOk = false;
            else if (_Cabecera._Traspasado)
            {
                _MessageBox("El documento está traspasado. " + Environment.NewLine + "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                llOk = false;
            }
            else
            {
                // The counter starts at 1 and grows with each line. It is passed as the second
                // argument of _Buscar_Document_Linea, and the loop stops at the first line found
                // in another document.
                int llContinue = 1;
                foreach (obveVanLinPED loLinea in this._Lineas)
                {
                    if (loLinea._Buscar_Documento_Linea(loLinea._Linea, llContinue))
                    {
                        llOk = false;
                        break;
                    }
                    llContinue++;
                }
            }

            // For cancelled orders, _Solo_Lectura_disabled is raised only around the base checks.
            if (_Cabecera._Cancelado)
                _Solo_Lectura_disabled = true;

            // Because of the short-circuit, the base checks, including any delete confirmation,
            // run only when every local check passed.
            llOk = llOk && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);

            if (_Cabecera._Cancelado)
                _Solo_Lectura_disabled = false;

            return llOk;
        }

        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            // Base validation always runs with false, whatever tlAbandonaDocumento was passed.
            bool lValido = base._Es_Valido(false);

            // The seller is always required when editing; the operator only when _ll_Operario is
            // on, the warehouse only when _llTorbetro is on. Read-only documents skip all three.
            if (lValido && _Solo_Lectura == false)
            {
                // Vendedor
                if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
                {
                    // Returns on the first missing field, so the user sees one message at a time.
                    _MessageBox("No se ha entrado el vendedor.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // Operario
                if (lValido && _Solo_Lectura == false && _ll_Operario && string.IsNullOrWhiteSpace(_Cabecera._Operario))
                {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // Almacen
                if (lValido && _Solo_Lectura == false && _llTorbetro && string.IsNullOrWhiteSpace(_Cabecera._Almacen))
                {
                    _MessageBox("No se ha entrado almacén.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            return lValido;
        }

        public override bool _Borrar_Capsalera()
        {
            // The document lock is released only after the base header delete succeeds; a failed
            // delete keeps the lock.
            if (base._Borrar_Capsalera())
            {
                this._Bloquear_Documento(false);
                return true;
            }

            return false;
        }

        #endregion


        #region Traspasos de Documento

        public string _To_Deposito(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            string lcAlmacen = "";
            string cCodCli = "";
            string lcVendedor = "";
            String lcNumero = "";
            String lcOperario = "";
            String lcLetra = "";
            String lcCodFormaPago = "";
            string cCodObra = "";

            //Documento
            obveVanDEPOSITO loDeposito = null;

            // Every transfer option, including the destination document, is read from the
            // parameter dictionary through ConfiguracionTraspasoVenta.
            brinoria.docsven.Docsven.ConfiguracionTraspasoVenta oConfigTraspaso = new brinoria.docsven.Docsven.ConfiguracionTraspasoVenta(toParam);

            //Obtenemos todos los valores pasados como parametro
            ldFecha = oConfigTraspaso._Fecha;
            lcAlmacen = oConfigTraspaso._Almacen;
            cCodCli = oConfigTraspaso._Cliente;
            lcVendedor = oConfigTraspaso._Vendedor;
            lcOperario = oConfigTraspaso._Operario;
            loDeposito = (obveVanDEPOSITO)oConfigTraspaso._DocumentoDestino;
            lcCodFormaPago = oConfigTraspaso._FormaPago;
            cCodObra = oConfigTraspaso._Obra;
            lcNumero = oConfigTraspaso._Numero;
            lcLetra = oConfigTraspaso._Letra;


            bool llNew = false;
            bool llPuedeEditar = true;
            // Without an existing destination, a new deposit is created with the requested letter
            // and number; _New also reports whether it may be edited. An existing deposit can be
            // used only if it is not read-only.
            if (loDeposito == null)
            {
                // Preparamos el nuevo documento deposito (esto para que traiga el cliente el vendedor y demas)                
                loDeposito = new obveVanDEPOSITO();
                llPuedeEditar = loDeposito._New(_Empresa, lcLetra, lcNumero);
                llNew = true;
            }
            else
            {
                llPuedeEditar = !loDeposito._Solo_Lectura;
            }

            if (!llPuedeEditar)
            {
                this._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar depósitos de venta.");
                return "";
            }

            //Realizamos pre-acciones
            if (!this._Addons_To_Documento(brinoria.interficies.TipoExecute.Before, toParam, loDeposito, llNew))
            {
                if (toParam.ContainsKey("mensajeerror"))
                {
                    String lcMensajeError = Convert.ToString(toParam["mensajeerror"]);
                    this._MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
                if (llNew && loDeposito != null)
                    loDeposito._Abandonar_Documento();

                return "";
            }


            // Calls the shared transfer routine with the values read from the configuration,
            // including currency and exchange-rate settings; its return value is the new
            // document's key.
            string lcClave = this.To_Documento(0, ldFecha, 1, loDeposito, llNew, oConfigTraspaso, cCodCli, lcVendedor, lcOperario,
                     cCodObra, true, lcAlmacen, lcCodFormaPago, false, oConfigTraspaso._ActualizarCambio, oConfigTraspaso._Divisa, oConfigTraspaso._Cambio);

            // A failure in the After hook only shows its message. The transfer has already
            // happened, so the key is still returned.
            if (!this._Addons_To_Documento(brinoria.interficies.TipoExecute.After, toParam, loDeposito, llNew))
            {
                if (toParam.ContainsKey("mensajeerror"))
                {
                    String lcMensajeError = Convert.ToString(toParam["mensajeerror"]);
                    this._MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }

            return lcClave;
        }

        #endregion

        #endregion
    }
}
