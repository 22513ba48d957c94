/*
 * Adds TPV-specific saving, loading, deleting, printing, charging and invoicing to the sales
 * document, keeping the header's paid stamp, the customer display and the instalments in step with
 * what is stored. Saving and loading re-evaluate the paid stamp, and loading also resets the
 * invoiced flags and totals and reloads the instalments. Invoicing saves first and builds an
 * invoice document, either from the invoice number already on the header or from this ticket's
 * number and letter. On success it reloads this document so the header shows the invoice number.
 * Ticket-to-invoice conversion runs AbonarTicket, reloads the ticket, duplicates it and carries
 * navigation fields, serial numbers and lots across, then may invoice and book collections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.lote.Clases;
using brinoria.serie;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;

using brinoria.@global;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP,IMarcaImpreso,IDocumentoMarcas
    {
        #region Métodos Sobreescritos
        /// <summary>
        /// The paid stamp is re-evaluated only after a successful base save and only when the
        /// header object exists, so a failed save leaves the stamp untouched.
        /// </summary>
        public override bool _Save()
        {
            bool resultado = base._Save();
            if (resultado && (_oCabecera != null))
            {
                _oCabecera.Evaluar_SelloCobrado();
            }
            return resultado;
        }
        /// <summary>
        /// Returns false at once for a read-only document that cannot be deleted. The signature,
        /// base header and instalment removal all depend on resultado, which is only set inside the
        /// empty-document branch.
        /// </summary>
        public override bool _Borrar_Capsalera()
        {
            bool resultado = false;
            string tcEmpresa = string.Empty;
            // Number and letter are read once so that both SQL statements and the instalment
            // deletion use the same keys.
            string tcNumero = _Numero;
            string tcLetra = _Letra;
            if (SoloLecturaSinOpcionDeBorrado())
            {
                return resultado;
            }
            if (_Documento_Vacio())
            {
                // Removes this year's TPV header row for the document's company, number and
                // letter.
                resultado = DB.SQLExec(" delete from " + DB.SQLDatabase("TPV", "C_ALBVEN") 
                    + " where ejercicio = " + DB.SQLString(_lc_Any) 
                    + " and empresa = " + DB.SQLString(_Empresa) 
                    + " and  numero = " + DB.SQLString(tcNumero) 
                    + " and letra = " + DB.SQLString(tcLetra));
                // Clears arqueo on a previous-year row with the same keys whose arqueo is -1; the
                // year is Convert.ToInt16(_lc_Any) - 1, so _lc_Any must parse as a 16-bit integer.
                resultado = DB.SQLExec(" update " + DB.SQLDatabase("TPV", "C_ALBVEN") 
                    + " set arqueo = 0, MODIFIED = " + DB.SQLString(DateTime.Now) 
                    + "  where ejercicio = " + DB.SQLString(Convert.ToInt16(_lc_Any) - 1) 
                    + " and empresa = " + DB.SQLString(_Empresa) 
                    + " and  numero = " + DB.SQLString(tcNumero) 
                    + " and letra = " + DB.SQLString(tcLetra) 
                    + " and arqueo = -1");
            }
            //Borramos la firma digital
            if (resultado)
            {
                // The digital signature is only removed when the global wl_fdigital is true.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fdigital")))
                {
                    EscaneoFirma_ePad fdigital = new EscaneoFirma_ePad() { _Documento = this };
                    fdigital._Borrar_Firma();
                }
                //Se borran la capsalera y los giros correspondientes.
                if (resultado = base._Borrar_Capsalera())
                {
                    resultado = _Cabecera._Borrar_Giros(tcNumero, tcLetra);
                }
            }

            return resultado;

        }

        /// <summary>
        /// Returns false without printing when there is no number or no lines. Tickets, invoices
        /// and documents with type 0 print through CobrosCaja; other types use the base print.
        /// </summary>
        public override bool _Print()
        {
            bool resultado = false;
            string tcLetra = _Letra;
            string tcNumero = _Numero;
            bool tnValorado = _DocPrint._Valorado;

            // Si no tiene número, salir
            if (string.IsNullOrWhiteSpace(tcNumero)) return false;

            //#VALIDAR: NO IMPRIMIR SI NO HAY LÍNEAS:
            if (_Documento_Vacio())
            {
                _MessageBox("El documento está vacío." + System.Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            };

            //Impresión del útlimo ticket    
            if (_TipoDocumento == eTipoDocumento.Ticket || _TipoDocumento == eTipoDocumento.Factura || _TipoDocumento == 0)
            {
                // CobrosCaja is loaded from the global TPV cash register, TPV operator and year,
                // with today's date, and is given this document before _Load and _Print.
                CobrosCaja oCobrosCaja = new CobrosCaja();
                string tcCajaTpv = brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
                DateTime tdFecha = System.DateTime.Today;
                string tcOperario = brinoria.@global.EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim();
                string tcEjercicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
                oCobrosCaja._Caja = tcCajaTpv;
                oCobrosCaja._Fecha = tdFecha;
                oCobrosCaja._Operario = tcOperario;
                oCobrosCaja._Ejercicio = tcEjercicio;
                // Valued printing is forced here, and _DocPrint keeps _Valorado true after this
                // call returns.
                _DocPrint._Valorado = true;
                oCobrosCaja._Documento = this;
                oCobrosCaja._Load();
                oCobrosCaja._Print();
            }
            else
            {
                resultado = base._Print();
            }

            return resultado;
        }

        /// <summary>
        /// The chosen printer is stored in the global wc_PrinterTickets only when the dialog ends
        /// with OK; cancelling keeps the previous value.
        /// </summary>
        public virtual void _ShowPrinterTickets()
        {
            frmElegirImpresora frmImpresora = new frmElegirImpresora();
            frmImpresora._ShowDialog();
            if (frmImpresora.DialogResult == DialogResult.OK)
            {
                EW_GLOBAL._SetVariable("wc_PrinterTickets", frmImpresora._Seleccionado);
            }
        }

        /// <summary>
        /// Añade la línea y, si usa series, las repinta en el formulario
        /// </summary>
        public override obveVanLinTPV _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0m, decimal tnPrecio = 0m, decimal tnPeso = 0, string tcAgrupacion = "", decimal tnUnidAgrup = 0m, int tnTipoDoc = 0)
        {
            obveVanLinTPV oDocVentaLin = base._AddLinea(toArticulo, tnInsertLinea, tnUnidades, tnPrecio, tnPeso, tcAgrupacion, tnUnidAgrup, tnTipoDoc);
            {
                // Series are repainted only when a form is attached and the new line uses series;
                // the line's position in _Lineas selects the row to repaint.
                if (_oForm != null && oDocVentaLin._UsaSeries)
                {
                    _oForm._Pintar_Series(null, _Lineas.IndexOf(oDocVentaLin));
                }
            }
            return oDocVentaLin;
        }

        /// <summary>
        /// After the base add, the header's seller is copied onto the line. When the customer
        /// display is active, the article name and line amount are then shown.
        /// </summary>
        public override obveVanLinTPV _AddLinea(obveVanLinTPV toDocLinea, int tnInserLinea = -1)
        {
            obveVanLinTPV oDocVentaLin = base._AddLinea(toDocLinea, tnInserLinea);
            //guardar el vendedor en las lineas del ticket
            oDocVentaLin._Vendedor = this._Cabecera._Vendedor;
            if (oDocVentaLin != null && _oCabecera._Display)
            {
                // Nothing is sent to the display when the article's nombre field has no value.
                object loNombreArt = oDocVentaLin._oArticulo._Campo("nombre");
                if (loNombreArt != null)
                {
                    // The amount shown includes VAT when the header's _IvaInc is true, and is the
                    // net amount otherwise.
                    decimal lnImporte = _oCabecera._IvaInc ? oDocVentaLin._ImporteIva : oDocVentaLin._Importe;
                    DisplayOperation_Importe(loNombreArt.ToString(), lnImporte);
                }
            }
            return oDocVentaLin;
        }

        /// <summary>
        /// Extra work runs only after a successful base load: paid stamp, invoiced flags, display
        /// currency and instalments from _dtLoadGiros.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
        {
            bool resultado = base._Load(tcEmpresa, tcNumero, tcLetra, tcEjercicio);

            if (resultado)
            {
                if (_oCabecera != null)
                {
                    _oCabecera.Evaluar_SelloCobrado();
                }
                // Counts as an invoiced delivery note only when the header has an invoice number,
                // _Asi is not blank and the type is not Ticket. Otherwise the flag and both totals
                // are reset, so values from an earlier load do not remain.
                if (!string.IsNullOrWhiteSpace(_Cabecera._Factura) && !string.IsNullOrWhiteSpace(_Asi) && (_TipoDocumento != eTipoDocumento.Ticket))
                {
                    _lAlbaranFacturado = true;
                    _nTotalFactura = _Pie._TotalDocumento;
                    _nTotalFacturaDivisaBase = _Pie._TotalImporte;
                }
                else
                {
                    _lAlbaranFacturado = false;
                    _nTotalFactura = 0;
                    _nTotalFacturaDivisaBase = 0;
                }
                if (_oCabecera._Display)
                {
                    this.DisplayOperation__SetDivisa(_oCabecera._oDivisa);
                }
                _Cabecera._Load_Giros(_dtLoadGiros);
            }

            return resultado;

        }

        /// <summary>
        /// After a successful delete the display is reset for a new customer, but only if the
        /// display is active.
        /// </summary>
        public override bool _Delete()
        {
            bool resultado = base._Delete();
            if (resultado && _oCabecera._Display)
            {
                this.DisplayOperation__Nuevo_Cliente();
            }
            return resultado;
        }

        /// <summary>
        /// Returns the invoice number now on the header, or an empty string when invoicing fails.
        /// </summary>
        public override string _Facturar(string tcSerieFra, DateTime? tdFechaFactura = new DateTime?(), bool tlFechaOperacion = false, bool tlPresentarPrevisiones = false, bool tlFacturaRectificativa = false, bool tlContabilizarCobro = false, decimal? tnCambio = null)
        {
            string tcEmpresa = _Empresa;
            string tcNumero_Org = _Numero;
            string tcLetra_Org = _Letra;
            string lcFactCreada = string.Empty;
            bool llResultado = false;


            // The document is saved first so the invoice is built from the stored data.
            _Save();

            _Mensaje_Error = "";

            obveVanFRA docFactura = new obveVanFRA(_oForm);
            //Si el documento recibido tiene el nº de factura, facturaremos el mismo documento, con las líneas del documento.
            docFactura._MostrarMensajes = _MostrarMensajes;
            // An invoice number already on the header means that invoice is loaded and completed.
            // Without one, a new invoice is built from this document.
            if (!string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                //El documento contiene el nº de factura pero todavía no restan descargadas.
                string tcNumero = string.Empty;
                string tcSerie = string.Empty;
                // Only when both _llFactSer and _llSerFact are true and the number has at least 10
                // characters is it split: the first 2 characters are the series and the next 8 the
                // number, so "AB00001234" gives series "AB" and number "00001234". Otherwise the
                // whole string is the number and the series is empty.
                if (_llFactSer && _llSerFact && (_Cabecera._Factura.Length >= 10))
                {
                    tcSerie = _Cabecera._Factura.Substring(0, 2);
                    tcNumero = _Cabecera._Factura.Substring(2, 8);
                }
                else
                {
                    tcNumero = _Cabecera._Factura;
                }
                // If the invoice cannot be loaded, llResultado stays false and the invoice's error
                // message is copied below.
                if (docFactura._Load(_Empresa, tcNumero, tcSerie))
                {
                    if (tdFechaFactura != null)
                    {
                        docFactura._Cabecera._FechaFac = tdFechaFactura;
                    }
                    docFactura._FacturaRectificativa = tlFacturaRectificativa;
                    docFactura._PresentarPrevisiones = tlPresentarPrevisiones;
                    docFactura._ContabilizarCobro = tlContabilizarCobro;
                    docFactura._ContabilizarFactura = this._ContabilizarFactura;
                    // The collection account is the customer's expected bank only when booking the
                    // collection is requested; otherwise it is empty.
                    docFactura._ContabilizarCobroCuenta = (tlContabilizarCobro) ? _oCabecera._oCliente._BancoPrevisto : "";
                    if (_DatosAdicionalesFactura != null)
                    {
                        docFactura._DatosAdicionalesFactura._Clonar(_DatosAdicionalesFactura);
                    }
                    llResultado = docFactura._Facturar(tlFechaOperacion, tnCambio);
                }
            }
            else
            {
                if (tdFechaFactura != null)
                {
                    docFactura._Cabecera._FechaFac = tdFechaFactura;
                }
                docFactura._FacturaRectificativa = tlFacturaRectificativa;
                docFactura._PresentarPrevisiones = tlPresentarPrevisiones;
                docFactura._ContabilizarCobro = tlContabilizarCobro;
                docFactura._ContabilizarFactura = this._ContabilizarFactura;
                docFactura._ContabilizarCobroCuenta = (tlContabilizarCobro) ? _oCabecera._oCliente._BancoPrevisto : "";
                //Traslado datos adicionales de la factura a partir de la informado en el albarán o en el manual
                if (_DatosAdicionalesFactura != null)
                {
                    docFactura._DatosAdicionalesFactura._Clonar(_DatosAdicionalesFactura);
                }

                // preparativos
                this._Addons_PropagarOtrosDatosDeAlbaranaAFactura(TipoExecute.Before, docFactura);

                //El documento se crea a partir del albarán actual.
                llResultado = docFactura._Facturar(new List<string> { tcNumero_Org + tcLetra_Org }, "", tcSerieFra, tlFechaOperacion, tnCambio);
            }
            //Mensaje de error 
            if (llResultado == false)
            {
                _Mensaje_Error = docFactura._Mensaje_Error;
            }
            // The invoice document is unloaded whether or not invoicing succeeded.
            docFactura._DescargarDatos();
            docFactura = null;

            // On success, risk is recalculated and this document is unloaded and reloaded from
            // GESTION, so _Cabecera._Factura holds the number that was just assigned.
            if (llResultado)
            {
                _Recalcular_Riesgo();
                _DescargarDatos();
                _Load(tcEmpresa, tcNumero_Org, tcLetra_Org, "GESTION");
                lcFactCreada = _Cabecera._Factura;
            }
            return lcFactCreada;
        }

        public override string _Facturar(DateTime? tdFechaFactura = new DateTime?(), bool tlFechaOperacion = false, bool tlPresentarPrevisiones = false, bool tlFacturaRectificativa = false, bool tlContabilizarCobro = false, decimal? tnCambio = null)
        {
            // Calls the main overload with an empty invoice series.
            return _Facturar("", tdFechaFactura, tlFechaOperacion, tlPresentarPrevisiones, tlFacturaRectificativa, tlContabilizarCobro, tnCambio);
        }

        public override bool _Documento_CobradoOPagado(bool tlMensajes = false)
        {
            return this._Cabecera._DocumentoCobradoPagado(tlMensajes);
        }

        /// <summary>
        /// Returns true only outside offline mode, when _Arqueo is above 0, the COM_ESTADO column
        /// exists, exactly one GESTION row matches with com_estado 1, and the total minus
        /// deliveries is exactly 0. In that case _Mensaje_Error is set, and a message box is shown
        /// only if tlMensajes is true.
        /// </summary>
        public bool _Doc_Enviado_Offline(bool tlMensajes = false)
        {
            bool resultado = false;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline")))
            {
                DataTable loDatos = new DataTable();
                if (_Cabecera._Arqueo > 0 && DB.SQLExisteCampo("GESTION", "C_ALBVEN", "COM_ESTADO"))
                {
                    DB.SQLExec("SELECT com_estado FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN")
                        + " WHERE empresa = " + DB.SQLString(_Empresa)
                        + " AND numero = " + DB.SQLString(_Numero)
                        + " AND letra =" + DB.SQLString(_Letra), ref loDatos);
                    if (loDatos != null && loDatos.Rows.Count == 1)
                    {
                        if (Convert.ToInt32(loDatos.Rows[0]["com_estado"]) == 1)
                        {
                            //El ticket se ha realizado offline
                            if (_Pie._TotalDocumento - _TotalEntregas() == 0)//Pendiente debe ser 0.
                            {
                                if (tlMensajes)
                                {
                                    _MessageBox("Documento ya enviado por Offline.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }
                                _Mensaje_Error = "Documento ya enviado por Offline.";
                                resultado = true;
                            }
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ref loDatos);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Marks the ticket as charged and saves it, with the read-only guard switched off for the
        /// save and on again afterwards.
        /// </summary>
        public void _Cobrar_Tiquet(bool tlVale = false)
        {
            _Solo_Lectura_disabled = true;
            string lcFactura = String.Empty;
            if (tlVale)
            {
                lcFactura = "V";
            }
            else
            {
                lcFactura = "T";
            }
            // The marker is "T", or "V" for a voucher, followed by yymmdd for today; on the fifth
            // of March it is "T", the last two digits of the year, "03" and "05".
            lcFactura += Convert.ToString(DateTime.Today.Year).Substring(2, 2)
                + Convert.ToString(DateTime.Today.Month).PadLeft(2, '0')
                + Convert.ToString(DateTime.Today.Day).PadLeft(2, '0');

            // The ticket is unparked and its parked amount set to zero before the marker is
            // written.
            _Cabecera._Aparcado = false;
            _Cabecera._ImpAparcad = 0;
            _Cabecera._Factura = lcFactura;
            _Save();
            _Solo_Lectura_disabled = false;
        }

        public override bool _Contiene_Series()
        {
            // An empty document reports no series without checking further.
            if (_Documento_Vacio())
            {
                return false;
            }
            return ExtensionesSerie.__Contiene_Series(this);

        }

        public override bool _Contiene_Lotes()
        {
            return ExtensionesLote.__Contiene_Lotes(this);
        }
        /// <summary>
        /// Actualiza la reserva en cabecera y pie.
        /// </summary>
        /// <returns></returns>
        public bool _Actualizar_Reserva()
        {
            string tcSQLComando = "";
            bool resultado = false;

            tcSQLComando = "update " + DB.SQLDatabase("TPV", "C_ALBVEN")
                            + "  set reservar = " + DB.SQLString(_Cabecera._Reservar)
                            + ", MODIFIED = " + DB.SQLString(System.DateTime.Now)
                            + " Where ejercicio = " + DB.SQLString(this._lc_Any)
                            + " and empresa = " + DB.SQLString(this._Empresa)
                            + " and  numero = " + DB.SQLString(this._Numero)
                            + " and letra = " + DB.SQLString(this._Letra);
            resultado = DB.SQLExec(tcSQLComando);
            tcSQLComando = "update " + DB.SQLDatabase("TPV", "D_ALBVEN")
                            + "  set reservado = " + DB.SQLString(_Cabecera._Reservar)
                            + ",  entregado = " + DB.SQLString(!_Cabecera._Reservar)
                            + ", MODIFIED = " + DB.SQLString(System.DateTime.Now)
                            + " Where ejercicio = " + DB.SQLString(this._lc_Any)
                            + " and empresa = " + DB.SQLString(this._Empresa)
                            + " and  numero = " + DB.SQLString(this._Numero)
                            + " and letra = " + DB.SQLString(this._Letra);
            // The && means the line update runs only if the header update succeeded.
            resultado = resultado && DB.SQLExec(tcSQLComando);
            return resultado;
        }
        /// <summary>
        /// Copies navigation fields line by line by position, so the destination must have at least
        /// as many lines as this ticket, in the same order.
        /// </summary>
        private void TicketToDocumentoCamposNavegacion(obveVanTPV toDocVentaTpvNuevo)
        {
            for (int indice = 0; indice < _Lineas.Count; indice++)
            {
                obveVanLinTPV oLinOrigen = _Lineas[indice];
                obveVanLinTPV oLinNueva = toDocVentaTpvNuevo._Lineas[indice];
                oLinNueva._Doc = oLinOrigen._Doc;
                oLinNueva._Doc_Num = oLinOrigen._Doc_Num;
                oLinNueva._Doc_Lin = oLinOrigen._Doc_Lin;
                oLinNueva._Doc_Unid = oLinOrigen._Doc_Unid;
                oLinNueva._Doc_Caja = oLinOrigen._Doc_Caja;
            }
        }
        /// <summary>
        /// Returns true when there are no add-ons; otherwise it returns the result of the last
        /// add-on that ran without error. An exception, including a failed cast, is shown for that
        /// add-on and the loop continues.
        /// </summary>
        protected internal bool _Addons_Tiquet_to_albaran(TipoExecute teBeforeAfter, obveVanTPV toDocumentoOrigen, obveVanTPV toDocumentoDestino)
        {
            bool llresult = true;

            if (this._Addons.Count <= 0) return llresult;

            foreach (var o in this._Addons)
            {
                try
                {
                    // Cast
                    _ExtensionDocVentaDocumento oAddon = (_ExtensionDocVentaDocumento)o.Value;
                    oAddon._eBeforeAfter = teBeforeAfter;
                    llresult = oAddon._Tiquet_to_albaran(toDocumentoOrigen, toDocumentoDestino);
                }
                catch (Exception ex)
                {
                    this._Addons_Messagebox(o.Key, "_Tiquet_to_albaran", ex.Message);
                }
            }
            return llresult;
        }
        /// <summary>
        /// Works like _Addons_Tiquet_to_albaran but calls _Albaran_to_Tiquet, and also logs each
        /// exception through DB.Registrar_Error.
        /// </summary>
        protected internal bool _Addons_Albaran_To_Tiquet(TipoExecute teBeforeAfter, obveVanTPV toDocumentoOrigen, obveVanTPV toDocumentoDestino)
        {
            bool llresult = true;

            if (this._Addons.Count <= 0) return llresult;

            foreach (var o in this._Addons)
            {
                try
                {
                    // Cast
                    _ExtensionDocVentaDocumento oAddon = (_ExtensionDocVentaDocumento)o.Value;
                    oAddon._eBeforeAfter = teBeforeAfter;
                    llresult = oAddon._Albaran_to_Tiquet(toDocumentoOrigen, toDocumentoDestino);
                }
                catch (Exception ex)
                {
                    this._Addons_Messagebox(o.Key, "_Albaran_to_Tiquet", ex.Message);
                    DB.Registrar_Error(ex);
                }
            }
            return llresult;
        }

        #endregion

        /// <summary>
        /// Returns null when validation fails or AbonarTicket returns null. Otherwise it returns
        /// the document built by TicketToFactura, with three progress steps on a form that may be
        /// null.
        /// </summary>
        public obveVanTPV _TicketToFactura(frmProgreso tofrmProgreso)
        {
            if (!ValidTicketToFactura())
            {
                //We don't need to alert the user because the flow from TPV is validated only if the UI for "facturar ticket" is active
                return null;
            }
            //en el caso de que quieran convertir a factura un ticket que no esta cobrado para cobrarlo o no cobrarlo una vez convertida

            string lempresa = this._Empresa;
            string lnumero = this._Numero;
            string lletra = this._Letra;
            // Whether the ticket had an invoice is read before AbonarTicket runs; later it decides
            // whether the new document is invoiced and collected.
            bool llFacturaAsociada = !string.IsNullOrWhiteSpace(this._Cabecera._Factura);
            obveVanTPV vdocaux = null;
            Dictionary<string, object> oDictionary;
            if (AbonarTicket(out oDictionary, true, false, true, tofrmProgreso) != null)
            {
                //Si le han cambiado el número hay que actualizar la variable del documento.
                if (lnumero != this._Numero && !string.IsNullOrWhiteSpace(this._Numero))
                {
                    lnumero = this._Numero;
                }

                tofrmProgreso?._PerformStep();

                // The ticket is reloaded with the possibly changed number so the conversion starts
                // from stored data.
                this._DescargarDatos();
                //si dejamos así algún evento se va a escribir en la clase y post se perderán l oque escriba
                this._Load(lempresa, lnumero, lletra, "GESTION");
                tofrmProgreso?._PerformStep();

                vdocaux = TicketToFactura(oDictionary, llFacturaAsociada);

                tofrmProgreso?._PerformStep();
            }

            oDictionary?.Clear();
            oDictionary = null;

            return vdocaux;
        }

        /// <summary>
        /// Optional keys fall back to defaults: no customer, today's date, an empty series, and no
        /// comment copy.
        /// </summary>
        private obveVanTPV TicketToFactura(Dictionary<string, object> toDictDatosAbono, bool tlCobrarFactura)
        {
            string lFactNum = string.Empty;
            string tcCliCodigo = toDictDatosAbono.ContainsKey("CLIENTEFACTURA") ? Convert.ToString(toDictDatosAbono["CLIENTEFACTURA"]) : "";
            DateTime tFechaFactura = toDictDatosAbono.ContainsKey("FECHAFACTURA") ? Convert.ToDateTime(toDictDatosAbono["FECHAFACTURA"]) : DateTime.Now.Date;
            string tcSerieRectif = toDictDatosAbono.ContainsKey("SERIEFACTURA") ? Convert.ToString(toDictDatosAbono["SERIEFACTURA"]) : lFactNum;
            bool tlCopiarComentarios = toDictDatosAbono.ContainsKey("COMENTARIO") ? Convert.ToBoolean(toDictDatosAbono["COMENTARIO"]) : false;
            // The ticket is saved and unparked before duplication.
            this._Save();
            this.DesaparcarTicket();
            string facturaNum = this._Cabecera._Factura;
            // For the duplicate, the ticket temporarily becomes type 3 with no invoice number.
            // Afterwards it is set to type 1 and its previous invoice number is restored.
            this._Cabecera._Tipo_Doc = 3;//Tiquet pendiente de liquidar
            this._Cabecera._Factura = "";
            // A new customer is detected by comparing codes, so a missing CLIENTEFACTURA key ("")
            // counts as a change unless the ticket's customer is also empty.
            bool tlNuevoCliente = this._Cabecera._Cliente != tcCliCodigo;
            object loDocumentoDestino = this._Duplicar(tcCliCodigo, tcSerieRectif, tlNuevoCliente, false);
            this._Cabecera._Tipo_Doc = 1;//Ticket
            this._Cabecera._Factura = facturaNum;
            obveVanTPV toDocumentoDestino = (obveVanTPV)loDocumentoDestino;
            //Si se quiere modificar la fecha, lo hacemos aquí (ya para la contabilización)
            if (toDocumentoDestino._Fecha != tFechaFactura)
            {
                toDocumentoDestino._Fecha = tFechaFactura;
            }
            // With a new customer and no payment method on the copy, the ticket's payment method
            // is used.
            if (tlNuevoCliente && String.IsNullOrWhiteSpace(toDocumentoDestino._Cabecera._FormaPago))
            {
                toDocumentoDestino._Cabecera._FormaPago = this._Cabecera._FormaPago;
            }
            //Traslado datos al contado si se nos ha informado
            ewDatosContado oDatosContado = toDictDatosAbono.ContainsKey("DATOSCONTADO") ? (ewDatosContado)toDictDatosAbono["DATOSCONTADO"] : null;
            // Cash-customer data is cloned and saved on the copy only when DATOSCONTADO was
            // supplied.
            if (oDatosContado != null)
            {
                toDocumentoDestino._Cabecera._DatosContado._Clonar(oDatosContado);
                toDocumentoDestino._Cabecera._DatosContado._Save();
            }
            // Navigation fields are copied before serial numbers and lots are moved to the new
            // document's keys.
            TicketToDocumentoCamposNavegacion(toDocumentoDestino);
            //Trasladamos las series y los lotes al documento destino
            this.TicketToDocumentoSeriesLotes(toDocumentoDestino._Empresa, toDocumentoDestino._Numero, toDocumentoDestino._Letra);
            if (tlCopiarComentarios)
            {
                // The comment line is inserted at the first line's _Linea value, or 0 when there
                // are no lines, and the copy is saved.
                int tnPosicion = toDocumentoDestino._Lineas.Count > 0 ? toDocumentoDestino._Lineas[0]._Linea : 0;
                toDocumentoDestino._InsertLinea(tnPosicion)._Definicion = "Ticket origen: " + _Letra + _Numero;
                toDocumentoDestino._Save();
            }
            // Invoicing and collection booking run only when the ticket had an invoice number.
            // Collections are booked only if _Facturar returned a non-empty invoice number.
            if (tlCobrarFactura)
            {
                toDocumentoDestino._ContabilizarFactura = true;
                FUNCTIONS._Validar_Giros_Contabilizar_Cobro(toDocumentoDestino._Empresa, toDocumentoDestino._Numero, toDocumentoDestino._Letra, false);
                string lNumeroFacturaCreada = toDocumentoDestino._Facturar(tcSerieRectif, tFechaFactura);
                if (!string.IsNullOrEmpty(lNumeroFacturaCreada))
                {
                    ContabilizarCobrosFactura(toDocumentoDestino, tFechaFactura);
                }
            }
            this._DescargarDatos();
            return toDocumentoDestino;
        }

        /// <summary>
        /// Returns true when there is nothing to move. It returns false and shows a message only
        /// when the lot update fails.
        /// </summary>
        private bool TicketToDocumentoSeriesLotes(string tcEmpresa, string tcNumero, string tcLetra)
        {
            bool tlresult = true;
            if (this._Contiene_Series())
            {
                ExtensionesSerie.__Cambio_Series_Documento_Venta(this, tcEmpresa, tcNumero, tcLetra);
            }
            // Lot rows are moved to the new number and letter only when the lot module is enabled
            // and this document contains lots.
            if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                if (this._Contiene_Lotes())
                    tlresult = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTALBVE") + " SET numero = " + DB.SQLString(tcNumero) + ", letra = " + DB.SQLString(tcLetra) + ",  modified = " + DB.SQLString(DateTime.Now) + " WHERE empresa = " + DB.SQLString(this._Empresa) + " AND numero = " + DB.SQLString(this._Numero) + " AND letra = " + DB.SQLString(this._Letra));

                //Si hay lotes que no se pueden traspasar tenemos que avisar al usuario
                if (!tlresult)
                {
                    _MessageBox("No se han podido actualizar los lotes.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            return tlresult;
        }
        /// <summary>
        /// Antes de llegar aquí nos hemos asegurado de que
        ///		- si el ticket no tiene factura: está cobrado, contabilizado y descargado
        ///		- si lo tiene: todo lo anterior y además tiene la factura recibida, contab. descargada y coincide el importe del ticket.
        /// </summary>
        /// <remarks>
        /// Antiguo PreInvertirTicket
        /// </remarks>
        private bool PreAbonarTicket()
        {
            return this.ActualizarFacturaTicketRectificativo(this)
                && this._Addons_RevisarAbonoTicket(TipoExecute.After, this);
        }
    }
}
