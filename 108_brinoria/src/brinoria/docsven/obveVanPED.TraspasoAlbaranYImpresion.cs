/*
 * Converts a sales order into a delivery note or ticket, either a new one or an existing target
 * passed in through the parameter dictionary. The order's settings and lines are copied,
 * quantities are moved into the served counters, and both documents are saved. Every return from
 * the conversion clears `_Solo_Lectura_disabled`; most rejections go through
 * `cancelarOperacionTraspaso`, which also drops the target if it was created here. The same class
 * also reports pending quantities, clones its own extra fields onto a duplicate, and prints after
 * saving.
 */
namespace brinoria.docsven {
  using System;
  using System.Collections.Generic;
  using brinoria.functions;
  using brinoria.docventatpv;
  using brinoria.@global;
  using brinoria.ewbase;
  using System.Windows.Forms;
  using static brinoria.docsven.Docsven;
  using brinoria.cliente;
  using brinoria.interficies;

  /// <summary>Clase para crear los objetos que gestionaran los PEDIDOS</summary>
  /// <version>2.3.4</version>
  /// <date>06/01/2010</date>
  public partial class obveVanPED : obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas {
    #region Secundarios
    /// <summary>Transforma un Pedido en Albaran</summary>
    public string _To_Albaran(Dictionary<string, object> toParam) {
      // The configuration object unpacks the standard keys of `toParam`. The extra keys read below
      // are optional: "insertarref" defaults to false, and "facturarpedido" and "pedidotoalbaran"
      // must hold a bool when present because they are cast directly.
      ConfiguracionTraspasoVenta loConfigTraspasoVenta = new ConfiguracionTraspasoVenta(toParam);
      int lnTipoDoc = loConfigTraspasoVenta._TipoDoc;
      DateTime ldataAlb = loConfigTraspasoVenta._Fecha;
      string lcAlmacen = loConfigTraspasoVenta._Almacen;
      string lcCliente = loConfigTraspasoVenta._Cliente;
      string lcVendedor = loConfigTraspasoVenta._Vendedor;
      string lcOperario = loConfigTraspasoVenta._Operario;
      obveVanTPV oDocAlb = (obveVanTPV)loConfigTraspasoVenta._DocumentoDestino;
      string lcObra = loConfigTraspasoVenta._Obra;
      bool lbCambioPrecio = loConfigTraspasoVenta._ActualizarCoste;
      string lcFpago = loConfigTraspasoVenta._FormaPago;
      bool lInsertarComentario = loConfigTraspasoVenta._InsertarComentario;
      string loNumDoc = loConfigTraspasoVenta._Numero;
      string lcLetra = loConfigTraspasoVenta._Letra;
      bool glSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
      LotesConfig goLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
      bool glLotes = goLotesConfig._ModuloLotes;
      bool lbInsertarRef=false;
      object obj;
      if (toParam.ContainsKey("insertarref")) {
        toParam.TryGetValue("insertarref", out obj);
      } else {
        obj=false;
      }
      lbInsertarRef = Convert.ToBoolean(obj);
      toParam.TryGetValue("dictraspaso", out obj);
      Dictionary<int, decimal> toDicNumLinea = null;
      if(obj!=null) {
        toDicNumLinea = (Dictionary<int, decimal>)obj;
      }
      toParam.TryGetValue("facturarpedido", out obj);
      bool llAlbaranFacturado = false;
      if(obj!=null) {
        llAlbaranFacturado = (bool)obj;
      }
      toParam.TryGetValue("pedidotoalbaran", out obj);
      bool llPedidoAlbaran = false;
      if(obj!=null) {
        llPedidoAlbaran = (bool)obj;
      }

      int lnLinsServidas = 0;
      bool lbLineaservida=false;
      decimal lnTotDocPed=0.0M;
      // This stays true for the whole conversion; each return path below sets it back to false,
      // either directly or through `cancelarOperacionTraspaso`.
      _Solo_Lectura_disabled = true;
      string lcCodigoAlbaran = "";
      bool lGrabado = false;
      bool lInsert = true;
      // With no target given, a new document is created and `lbLineaservida` marks it as new. That
      // flag later decides which header fields are copied and whether a cancel abandons the
      // document.
      if (oDocAlb==null) {
        oDocAlb = new obveVanTPV();
        // The ticket type (1) is set before `_New` so the new document is created as that type.
        if (lnTipoDoc == 1) oDocAlb._Cabecera._Tipo_Doc = 1;
		   if (!string.IsNullOrWhiteSpace(loNumDoc)) {
           lInsert = oDocAlb._New(_Empresa, lcLetra, loNumDoc);
		   } else {
           lInsert = oDocAlb._New(_Empresa, lcLetra, "");
        }
        lbLineaservida = true;
      } else {
        // An existing target can only receive lines if it is not read-only. Its current total is
        // kept so `Traspasar_Entregas` can compare it with the new total.
        lInsert = !oDocAlb._Solo_Lectura;
        lnTotDocPed=oDocAlb._Pie._TotalDocumento;
      }
      if(!lInsert) {
        var msg = "El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar albaranes de venta.";
        if (!string.IsNullOrWhiteSpace(oDocAlb._Mensaje_Error))
          msg = oDocAlb._Mensaje_Error;
        _MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        _Solo_Lectura_disabled = false;
        return "";
      }
      // The Before add-on hook can veto the whole conversion.
      if (!_Addons_To_Documento(TipoExecute.Before, toParam, oDocAlb, lbLineaservida))
      {
        oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
        return "";
      }
      #region Primero valido el albaran
      // A target with `_Asi` filled in is refused.
      if (!string.IsNullOrWhiteSpace(oDocAlb._Asi)) {
        _MessageBox("El albarán al que desea traspasar el pedido está facturado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
        return "";
      }
      int lnProgres=0;
      int lnLinsProcesadas = 0;
      // The step is integer division: with 3 lines it is 33, so the last progress report is 99
      // rather than 100.
      decimal ldIncPorcen= _Lineas.Count>0 ? 100/_Lineas.Count : 0 ;
      _lisObservadores.ForEach(loEle => { loEle.OnStart(); });
      if (Object.ReferenceEquals(ldataAlb, DBNull.Value)) ldataAlb = DateTime.Today;
      // Drops the time part, so 14:30 on a day becomes midnight of that same day, before the
      // closed-month check.
      if (ldataAlb.TimeOfDay.TotalSeconds>0) ldataAlb = ldataAlb.Date;
      if (FUNCTIONS._Comprovar_Mes_Cerrado(ldataAlb)) {
        _MessageBox("El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
        return "";
      }
      oDocAlb._Cabecera._Fecha = ldataAlb;
      oDocAlb._Mensaje_Error = "";

#endregion

#region Cliente
      // `loCliente` is the requested client or the order's client. It is used for the cash checks
      // even if the target's client is replaced below.
      Cliente loCliente;
      if (!string.IsNullOrWhiteSpace(lcCliente)) {
        loCliente = new Cliente(lcCliente);
      } else {
        loCliente = new Cliente(_Cabecera._Cliente);
      }
#endregion

#region Comprovar el contado
      // For a ticket whose client is not a cash client, an order with deliveries on account is
      // refused. Otherwise the client is swapped for the till's client (when `_llTorbetro` is set)
      // or for the global generic client.
      if (lnTipoDoc == 1 && !loCliente._Es_Contado()) {
        if (_Entregas.Count > 0) {
          _MessageBox("No se puede traspasar un pedido con entregas a cuenta a ticket, si el cliente no es un cliente al contado." + Environment.NewLine + Environment.NewLine + "Active en la ficha de cliente la opción de 'Cliente de solicitud de datos al contado', si desea realizar el traspaso del pedido con entregas a cuenta a ticket.", MessageBoxButtons.OK, MessageBoxIcon.Information);
          oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
          return "";
        }
        _MessageBox("Se está traspasando un pedido de un cliente que no es al contado." + Environment.NewLine + "Se cambiará el cliente automáticamente por el cliente al contado.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        if (_llTorbetro) {
          brinoria.tpv.CajaVenta loCaja = new brinoria.tpv.CajaVenta(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")));
          loCaja._Load();
          oDocAlb._Cabecera._Cliente = loCaja._Cliente;
        } else {
          oDocAlb._Cabecera._Cliente = EW_GLOBAL._GetVariable("wc_CliVarios").ToString();
        }
      } else if (lcCliente != null && !string.IsNullOrWhiteSpace(lcCliente)) {
        oDocAlb._Cabecera._Cliente = lcCliente;
      } else {
        oDocAlb._Cabecera._Cliente = _Cabecera._Cliente;
      }

      // Any error left on the target after the client is assigned is only shown; the conversion
      // continues unless the client came out empty.
      if(!string.IsNullOrWhiteSpace(oDocAlb._Mensaje_Error))
        _MessageBox(oDocAlb._Mensaje_Error,MessageBoxButtons.OK,MessageBoxIcon.Warning);

      if (String.IsNullOrWhiteSpace(oDocAlb._Cabecera._Cliente)) {
        oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
        return "";
      }
      _PresentarObsCliente(oDocAlb._Cabecera._oCliente);
      //Datos al contado
      if (loCliente._Es_Contado()) {
        var datosContado = new ewDatosContado(this, 2);
        datosContado._Load();
        // Cash-customer details stored for the order are cloned onto the target, if any exist.
        if (datosContado._Existe) datosContado._Clonar(oDocAlb, 1)._Save();
      }
      loCliente = null;
#endregion

#region Vendedor
			// Vendor precedence: the parameter first, then the vendor already on the target, then
			// the order's vendor. Ending with none cancels the conversion.
			if (lcVendedor != null && !string.IsNullOrWhiteSpace(lcVendedor)) {
        oDocAlb._Cabecera._Vendedor = lcVendedor;
      }
      if (string.IsNullOrWhiteSpace(oDocAlb._Cabecera._Vendedor)) {
        oDocAlb._Cabecera._Vendedor = _Cabecera._Vendedor;
      }
      if (String.IsNullOrWhiteSpace(oDocAlb._Cabecera._Vendedor)) {
        _MessageBox("Debe indicar el venedor para realizar el traspaso a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        oDocAlb = cancelarOperacionTraspaso(oDocAlb, lbLineaservida);
        return "";
      }
#endregion

#region Operario
      if (lcOperario != null && !string.IsNullOrWhiteSpace(lcOperario)) {
        oDocAlb._Cabecera._Operario = lcOperario;
      } else if (!string.IsNullOrWhiteSpace(EW_GLOBAL._GetVariable("wc_cajatpv").ToString())) {
        oDocAlb._Cabecera._Operario = EW_GLOBAL._GetVariable("wc_OperarioTPV").ToString();
      }
#endregion

#region Almacen
      if (lcAlmacen != null && !string.IsNullOrWhiteSpace(lcAlmacen)) {
        oDocAlb._Cabecera._Almacen = lcAlmacen;
      } else {
        oDocAlb._Cabecera._Almacen = _Cabecera._Almacen;
      }
#endregion

#region Obra
      if (!string.IsNullOrEmpty(lcObra)) {
        oDocAlb._Cabecera._Obra = lcObra;
      }
#endregion

#region Forma de pago
      if (lcFpago != null && !string.IsNullOrWhiteSpace(lcFpago)) {
        oDocAlb._Cabecera._FormaPago = lcFpago;
      } else {
        oDocAlb._Cabecera._FormaPago = _Cabecera._FormaPago;
      }
#endregion
      
#region Tarifa
      oDocAlb._Cabecera._Tarifa = _Cabecera._Tarifa;
#endregion
      
#region Campos especificos de sistema para traspasos a Ticket
			// These header fields are copied only onto a newly created target, so an existing
			// document keeps its own values.
			if (lbLineaservida) {
        oDocAlb._Cabecera._Observacio = _Cabecera._Observacio;
        oDocAlb._Cabecera._Canal = _Cabecera._Canal;
        oDocAlb._Cabecera._Env_cli = _Cabecera._Env_cli;
        oDocAlb._Cabecera._CalculoDivisaSegunBase = _Cabecera._CalculoDivisaSegunBase; //Calcular els imports com el document origen. 
        if (_Multidivisa) {
          if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"))) oDocAlb._Cabecera._Recc = false;
          oDocAlb._Cabecera._Mandato = String.Empty;
        }
      }
#endregion
      
#region Campos generales

      // Links the target header back to this order by number plus letter.
      oDocAlb._Cabecera._Pedido = _Numero + _Letra;
      oDocAlb._Cabecera._Traspasar_Central = _Cabecera._Traspasar_Central;
      oDocAlb._Cabecera._Ruta = _Cabecera._Ruta;
      oDocAlb._Pie._DtoPP = _Pie._DtoPP;
      oDocAlb._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);
      if(lbLineaservida) {
        oDocAlb._Cabecera._TraspasoEstablecerDivisa(loConfigTraspasoVenta._Divisa, loConfigTraspasoVenta._Cambio);
      }
#endregion
      
#region Líneas

      obveVanLinPED loLinDoc = null;
      obveVanLinTPV loLinAlb = null;
      string lcErrores = string.Empty;
      // Taken before any line is added: the position just after the target's highest existing line
      // number, where the extra text lines are inserted later.
      int lnPosicion=oDocAlb._Maximo_Numero_Linea(true)+1;

			List<IDocVentaLin> lisLineasEscandallos = new List<IDocVentaLin>();

			// Progress is reported for every line, including the ones skipped because they are not
			// marked for transfer.
			for (int i = 0; i < _Lineas.Count; i++) {
        lnLinsProcesadas++;
        lnProgres=Convert.ToInt32(lnLinsProcesadas*ldIncPorcen);
        _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")); });

        if (!_Lineas[i]._TraspasarLinea) {
          continue;
        }
        loLinDoc = _Lineas[i];
        loLinAlb = new obveVanLinTPV(oDocAlb);
        loLinAlb._Clonar(loLinDoc);
        // A line with an article and VAT type but zero units is dropped when the target carries an
        // error. Its kit lines are unmarked and collected in `lisLineasEscandallos` so they are
        // skipped too.
        if (!string.IsNullOrWhiteSpace(loLinAlb._Articulo) & !string.IsNullOrWhiteSpace(loLinAlb._TipoIva) & loLinAlb._Unidades == 0) {
          if (!string.IsNullOrWhiteSpace(oDocAlb._Mensaje_Error)) {
            _MessageBox(oDocAlb._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

            loLinDoc._TraspasoDesmarcarLineasEscandallo(ref lisLineasEscandallos);
            loLinAlb = null;
            continue;
          }
        }

        #region Recalculo
        loLinAlb._Recalcular_Importe();
        if (lbCambioPrecio && !string.IsNullOrWhiteSpace(loLinAlb._Articulo)) {
          // Cost is recalculated only when requested, and not for lines whose kit code ends in
          // "LIN".
          if (string.IsNullOrWhiteSpace(loLinAlb._Escandal) || !loLinAlb._Escandal.TrimEnd().EndsWith("LIN")) {
            loLinAlb._Recalcular_Coste();
          }
        }
        #endregion

        #region Actualizar valores
        // Back-reference from the new line to the order: document type 1, order number plus
        // letter, and order line number.
        loLinAlb._Doc = 1;
        loLinAlb._Doc_Num = _Numero + _Letra;
        loLinAlb._Doc_Lin = loLinDoc._Linea;

				if (_EsLineaMontaje(loLinDoc)) {
					loLinAlb._TipoIva = "";
				}
        loLinAlb._Traspasando = true;
        bool llArlValido = !String.IsNullOrWhiteSpace(loLinDoc._TipoIva);
        // Lines without a VAT type still move quantities when they have units. Example: units 10,
        // already served 3, to transfer 4 gives 4 units on the new line, served becomes 7, and the
        // pending transfer resets to 0.
        bool llTraspasoEA = !llArlValido && loLinDoc._Unidades!=0;

        if (llArlValido || llTraspasoEA) {
				  loLinAlb._Doc_Unid = loLinDoc._Traspasar_Unidades;
				  loLinAlb._Unidades = loLinDoc._Traspasar_Unidades;
				  loLinAlb._Doc_Caja = loLinDoc._Traspasar_Cajas;
				  loLinAlb._Cajas = loLinDoc._Traspasar_Cajas;
				  if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
					loLinAlb._NumAgrup = loLinDoc._Traspasar_Cajas;
            loLinAlb._Peso = loLinDoc._Traspasar_Peso;

            _Lineas[i]._Servidas = loLinDoc._Servidas + loLinDoc._Traspasar_Unidades;
            _Lineas[i]._CajaServ = loLinDoc._CajaServ + loLinDoc._Traspasar_Cajas;
            _Lineas[i]._Traspaso = 0M;
          }
        // The green-point value is copied only when the whole order line is being transferred at
        // once.
        if (loLinAlb._PuntoVerde != loLinDoc._PuntoVerde && loLinDoc._oArticulo._PVerde && loLinDoc._Unidades == loLinDoc._Traspasar_Unidades) {
          loLinAlb._PuntoVerde = loLinDoc._PuntoVerde;
				}

				#endregion

				// `_Traspasando` stays on while quantities are set and the line is added, and is
				// switched off before the line's own save.
				oDocAlb._AddLinea(loLinAlb);
        loLinAlb._Traspasando = false;
        loLinAlb._Save();

				// Extensiones de traspaso.
				if (llArlValido) {
					IDocVentaLin loLinAlbAux = loLinAlb; //tiene que ser una interface
          ExtensionesVentasExt.__Traspaso_Extendido_Ventas(loLinDoc, loLinAlbAux, _Lineas[i]._Traspasar_Extensiones);
        }

        if (llArlValido && loLinDoc._oArticulo._UsaSeries) {
          loLinAlb._UsaSeries = true;
        }

        // Min/max quantity warnings are collected across all lines and shown once after the loop.
        lcErrores += loLinAlb._ValidaCantidadMinMax(loLinAlb._Unidades);
        _Addons_LineaToDocumento(oDocAlb, loLinDoc, loLinAlb, !llPedidoAlbaran);
      }
      if (lisLineasEscandallos != null) {
        // Lines unmarked during the loop get their transfer flag restored, so the order's marks
        // are left as they were.
        lisLineasEscandallos.ForEach(l => ((obveVanLinPED)l)._TraspasarLinea = true);
        lisLineasEscandallos.Clear();
        lisLineasEscandallos = null;
      }
      if (!string.IsNullOrWhiteSpace(lcErrores)) {
        _MessageBox(lcErrores, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      #endregion

      #region Traspaso de las líneas extras a documentos de ventas

      // Each of these optional text lines (client reference, order note, order comment) is added
      // only when the target has content. Each one increments `lnLinsServidas`.
      if (!oDocAlb._Documento_Vacio()&lbInsertarRef&!string.IsNullOrWhiteSpace(_Cabecera._Refercli)) {
        loLinAlb = new obveVanLinTPV(oDocAlb);
        loLinAlb._Definicion = _Cabecera._Refercli;
        oDocAlb._Insertar_Linea_Posicion(lnPosicion,loLinAlb); 
        lnLinsServidas++;
        loLinAlb=null;
      }

      if (!oDocAlb._Documento_Vacio()&lInsertarComentario & !string.IsNullOrWhiteSpace(_Cabecera._Nota)) {
        loLinAlb = new obveVanLinTPV(oDocAlb);
        loLinAlb._Definicion = _Cabecera._Nota;
        oDocAlb._Insertar_Linea_Posicion(lnPosicion,loLinAlb);
        lnLinsServidas++;
        loLinAlb=null;
      }

      //comentario de pedidos asociados a albaranes
      if (!oDocAlb._Documento_Vacio() & Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_coment"))) {
        loLinAlb = new obveVanLinTPV(oDocAlb);
        // With letter "A" and number "15" the text reads "Pedido nº A - 15 de fecha" followed by
        // the order date in the global date format.
        loLinAlb._Definicion = "Pedido nº " + _Letra + " - " + _Numero.Trim() + " de fecha " + _oCabecera._Fecha.ToString(EW_GLOBAL._CustomFormatDate);
        oDocAlb._Insertar_Linea_Posicion(lnPosicion,loLinAlb);
        lnLinsServidas++;
        loLinAlb=null;
      }
      _lisObservadores.ForEach(loEle => { loEle.OnCompleted(); });
      loLinDoc = null;
      loLinAlb = null;
#endregion

#region Actualitzar el canvi amb la data de l'albarà i recalcular les línies
      if (!oDocAlb._Documento_Vacio()&loConfigTraspasoVenta._ActualizarCambio) {
        // Passes true when the target already existed or the order is being invoiced, and uses the
        // albaran date for the exchange rate.
        oDocAlb._Cabecera._TraspasoRecalcularCambioLineas((!lbLineaservida)|llAlbaranFacturado,ldataAlb);
      }
#endregion
      
#region Referencia cliente
      if (!String.IsNullOrWhiteSpace(_Cabecera._Refercli)) {
        oDocAlb._ReferenciasCliente._AddOrderRef(_Letra, _Numero, _Empresa, _Cabecera._Refercli);
        oDocAlb._ReferenciasCliente._Save();
      }
#endregion

      // `lnLinsServidas` counts only the inserted text lines, so this branch needs at least one
      // other line on the target.
      if (!oDocAlb._Documento_Vacio() & oDocAlb._Lineas.Count - lnLinsServidas != 0) {
#region Portes
        // Carriage is transferred and totals are computed before deliveries on account, because
        // the total may have changed.
        Traspasar_Portes(oDocAlb, loConfigTraspasoVenta);
        oDocAlb._Totalizar();
#endregion
        
#region Entregas
#region Entregas a cuenta
				// Potser que el total haja canviat
				Traspasar_Entregas(oDocAlb, lnTotDocPed);
#endregion
        
#endregion

#region Multicampos 2.0: Ponderació de pes i litros
        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"))) {
          bool llLineaArtCodigoPeso = false;
          bool llLineaArtCodigoLitro = false;

          // Stops at the first line whose article has a weight or litres. The order's header
          // weight and litres are copied only when no line has either.
          for (int i = 0; i < oDocAlb._Lineas.Count; i++) {
            if (oDocAlb._Lineas[i]._oArticulo != null && !string.IsNullOrWhiteSpace(oDocAlb._Lineas[i]._oArticulo._Codigo) && oDocAlb._Lineas[i]._oArticulo._Peso != 0) {
              llLineaArtCodigoPeso = true;
              break;
            } else if (oDocAlb._Lineas[i]._oArticulo != null && !string.IsNullOrWhiteSpace(oDocAlb._Lineas[i]._oArticulo._Codigo) && oDocAlb._Lineas[i]._oArticulo._Litros != 0) {
              llLineaArtCodigoLitro = true;
              break;
            }
          }

          if (!llLineaArtCodigoPeso && !llLineaArtCodigoLitro) {
            oDocAlb._Cabecera._Peso = _Cabecera._Peso;
            oDocAlb._Cabecera._Litros = _Cabecera._Litros;
          }

        }
#endregion
        
#region Un cop totes las linies portes.. Tickets::
        // A ticket fully covered by its deliveries is saved and charged here, before the general
        // save below.
        if (oDocAlb._TipoDocumento == eTipoDocumento.Ticket && oDocAlb._Pie._TotalDocumento - oDocAlb._TotalEntregas() == 0M) {
          oDocAlb._Save();
          oDocAlb._Cobrar_Tiquet();
        }
#endregion
        
#region Grabar
        lGrabado = oDocAlb._Save();
        // Carriage and the extra-field data are saved only after the document itself saved
        // successfully.
        if (lGrabado && loConfigTraspasoVenta._TraspasoPortes) {
			    oDocAlb._Pie._Portes._Save();
		    }

        if (lGrabado && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"))) {
          oDocAlb._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
          oDocAlb._InfoAdicional._CopyInfo(_InfoAdicional);
          oDocAlb._ListCamposAdicionales._Save();
          oDocAlb._InfoAdicional._Save();
        }
#endregion
        
      } else {
        // Nothing is saved on the target. The order is still flagged in use and saved, and the
        // user is told only when no article was transferred at all.
        lGrabado = false;
        _EnUso = true;
        this._Save();
        if (oDocAlb._Documento_Vacio()) {
          _MessageBox("No se ha traspasado ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      
#region Actualitzar el camp traspasado del pedido
      if (lGrabado) {
        // The order is flagged transferred only once all of its lines are fully served.
        if (this._Documento_Traspasado_Totalmente()) {
          this._Cabecera._Traspasado = true;
        }
        if (!this._Save()) {
          _MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } else {
          // The return code is the letter padded left to 2 and the number padded right to 10. For
          // example, letter "A" with number "123" gives " A-123" followed by seven spaces. The
          // code stays empty if the order save fails.
          lcCodigoAlbaran = oDocAlb._Letra.ToString().PadLeft(2, ' ') + "-" + oDocAlb._Numero.ToString().PadRight(10, ' ');
        }
        // The After hook runs whenever the target was saved, even if saving the order failed.
        _Addons_To_Documento(TipoExecute.After, toParam, oDocAlb, lbLineaservida);
      }
#endregion
      
      // The target object is released on every path that reaches the end of the method.
      oDocAlb._Abandonar_Documento();
      _Solo_Lectura_disabled = false;

			return lcCodigoAlbaran;
    }

    /// <summary>
    /// Abandons the target only if this conversion created it, and clears the read-only override.
    /// Callers assign the returned null back to their target variable.
    /// </summary>
    private obveVanTPV cancelarOperacionTraspaso(obveVanTPV toDocVenta, bool llEsNuevo)
    {
      if (llEsNuevo)
        toDocVenta._Abandonar_Documento(false, false);
      toDocVenta = null;
      _Solo_Lectura_disabled = false;
      return toDocVenta;
    }

    /// <summary>Obtiene lo que queda por servir</summary>
    /// <date>16/08/2011 19:52:32</date>
    public IEnumerable<KeyValuePair<string, decimal>> _Obtener_elResto() {
      // Sums what is still pending per line description. Only lines with a VAT type count.
      // Positive lines count while units exceed served; negative lines count while units are below
      // served. Example: 10 ordered with 4 served adds 6, and -5 with -2 served adds -3. Lines
      // sharing a description are added together. With no lines, an empty dictionary is returned.
      Dictionary<string, decimal> ldcRetorno = new Dictionary<string, decimal>();
      if (_Lineas.Count <= 0) {
        return ldcRetorno;
      }
      obveVanLinPED lDocLin = null;
      for (int i = 0; i < _Lineas.Count; i++) {
        lDocLin = _Lineas[i];
        if (!string.IsNullOrWhiteSpace(lDocLin._TipoIva)) {
          if ((lDocLin._Unidades > lDocLin._Servidas && lDocLin._Unidades > 0) ||
          (lDocLin._Unidades < lDocLin._Servidas && lDocLin._Unidades < 0)) {
            if (ldcRetorno.ContainsKey(lDocLin._Definicion)) {
              ldcRetorno[lDocLin._Definicion] += (lDocLin._Unidades - lDocLin._Servidas);
            } else {
              ldcRetorno.Add(lDocLin._Definicion, (lDocLin._Unidades - lDocLin._Servidas));
            }
          }
        }
      }
      return (ldcRetorno);
    }

    public override void _Clonar(obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED> toDocumento, ref object _tdDocDup) {
      base._Clonar(toDocumento, ref _tdDocDup);
      // The duplicate is accessed through `dynamic`, so these member names are bound at run time
      // against the actual object. The base clone runs first.
      dynamic loExtension = _tdDocDup;

      loExtension._lcUsuario = _lcUsuario;
      loExtension._lcAny = _lc_Any;
      loExtension._llStock = _llStock;
      loExtension._lPuntos = _lPuntos;
      loExtension._lValfpag = _lValfpag;
      loExtension._lnDias = _lnDias;
    }
        
    /// <summary>
    /// Needs a numbered, non-empty document and saves it before printing. The After print hook runs
    /// whatever the print result.
    /// </summary>
    public override bool _Print() {
      if (string.IsNullOrWhiteSpace(_Numero)) return false;
      if (_Documento_Vacio()) {
        _MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return false;
      }
      _Save();
      bool llOk = _DocPrint._Print();
      _Addons_Print(TipoExecute.After);
      return llOk;
    }

    /// <summary>
    /// After a successful preview or print, the key is kept in locals so `_Load` can reopen the
    /// same document once its data has been unloaded.
    /// </summary>
    public override bool _Show_Print(int tnAbrirEn = 1) {
      if (string.IsNullOrWhiteSpace(_Numero)) return false;
      if (_Documento_Vacio()) {
        _MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return false;
      }
      _Save();
      bool llOk = _DocPrint._Show_Print(tnAbrirEn);
      if (llOk) {
        string lcEmpresa = _Empresa;
        string lcNumero = _Numero;
        string lcLetra = _Letra;
        _Printed();
        _DescargarDatos();
        _Load(lcEmpresa, lcNumero, lcLetra, "GESTION");
      }
      return llOk;
    }

    #endregion Publics
	}
}
