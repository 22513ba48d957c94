/*
 * Adapts the generic purchase document to purchase orders, whose header and detail rows live in
 * C_PEDICO and D_PEDICO. The subclass adds order-specific columns to the load query and writes
 * them back with two SQL UPDATE statements, one for the header and one per line. Both statements
 * are filtered by the shared _cCondicionConsulta. An order can be transferred to a delivery note
 * or a deposit, with addon hooks run before and after the shared To_Documento routine. The class
 * also computes the units still pending per description, checks the rules for deletion and
 * operator, and builds the DataTable that feeds printed reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPEDIDO : DocsCompra.ewDocCompra<ewDocCompraCabPEDIDO,
                                                           ewDocCompraLinPEDIDO,
                                                           ewDocCompraPiePEDIDO>,
                                     brinoria.interficies.IDocumentoMarcas
    {
        #region Propiedades
        /// <summary>
        /// Creates the print helper lazily on first read, passing this document to its constructor.
        /// The setter may assign any IDocPrint, but the getter casts the stored value to
        /// DocPrintCompraPedido, so an object of another type throws InvalidCastException on the
        /// next read.
        /// </summary>
        public override interficies.IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                {
                    _oDocPrint = (brinoria.docscompra.DocPrintCompraPedido)Activator.CreateInstance(typeof(brinoria.docscompra.DocPrintCompraPedido), new object[] { this });
                }
                return (brinoria.docscompra.DocPrintCompraPedido)_oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }
        #endregion

        #region Overrides_Métodos
        /// <summary>
        /// Marks the header as printed only when the base print reports success. The flag changes
        /// only in memory; it reaches the database through the IMPRESO column when _Save_Capsalera
        /// runs later.
        /// </summary>
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            bool _llResultadoPrevio = true;
            _llResultadoPrevio = base._Show_Print(tnAbrirEn);
            if (!_Cabecera._Impreso && _llResultadoPrevio)
            {
                _Cabecera._Impreso = true;
            }
            return _llResultadoPrevio;
        }
        /// <summary>
        /// Extends the SELECT list that the base built in _cSql, so the base must run first. The
        /// leading comma assumes the base list ends on a column. The aliases c and d refer to the
        /// header and detail tables. factura, stock_coef and keycopy are constant columns that only
        /// fill the expected result shape.
        /// </summary>
        protected override void _Consulta_Load()
        {
            base._Consulta_Load();
            _cSql += ", '' as factura, 0 as stock_coef,'' as keycopy, c.entrega, c.nota, c.cancelado, c.totalped as importecab, c.operario as encargado, c.reservas, c.codoper as operario,c.impreso, c.enviado, d.traspaso, d.servidas, d.cajaserv, d.reservadas,d.ped_venta, d.ped_letra, d.asi_ped, c.fpag, d.doc, d.doc_lin, d.doc_num, d.doc_unid, d.doc_caja ";
        }
        /// <summary>
        /// Builds the in-use key from _lcAny, the company and the number right-aligned in 10
        /// characters. For example, number "123" becomes seven spaces followed by "123".
        /// _Bloquear_Documento builds the same key, and the two must match for the key copy read
        /// here to belong to the document being locked.
        /// </summary>
        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "  ")
        {
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10);
            _loEnUso._Tipo = brinoria.ewbase.Clases.EnUso.TiposEnUso.PEDICOM.ToString();
            _cKeyCopy = _loEnUso._GetKeyCopy();
        }
        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // Locks or unlocks only when the document is linked to a form and both company and
            // number are filled in; otherwise the call does nothing. The key and type are rebuilt
            // on every call because _loEnUso is shared with _Comprovar_KeyCopy.
            if (_LinkForm && !string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Numero))
            {
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10);
                _loEnUso._Tipo = brinoria.ewbase.Clases.EnUso.TiposEnUso.PEDICOM.ToString();
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }

        /// <summary>
        /// Table names, the number field and the report settings are assigned before the base
        /// initialiser runs, so the base sees the order-specific values. Stock is not updated for
        /// this document type.
        /// </summary>
        protected override void Inicializar_Constructor_ewDocCompra()
        {
            _cTablaCab = "C_PEDICO";
            _cTablaDatos = "D_PEDICO";
            _cCampoNumero = "PEDICOM";
            _lActualizaStock = false;
            _cReportBase = "PEDICOM";
            _cFormImp = "IMP_PEDC";
            _cReportTitlePreview = "Pedido de compra";
            base.Inicializar_Constructor_ewDocCompra();
        }


        /// <summary>
        /// Guarda los datos de la cabecera del Pedido de Compra en la base de datos.
        /// Solo se actualizan los campos de la cabecera que corresponden, el resto ya se ha actualizado anteriormente.
        /// Si se detecta que es un ewDocCompraPEDIDO read-only, no se guarda y se devuelve true, 
        /// </summary>
        internal protected override bool _Save_Capsalera(bool tlForzar = false)
        {
            // The base save runs first; the order-only header columns are then written with a
            // separate UPDATE.
            string lcSql = string.Empty;
            // El documento es de solo lectura -> la lógica de guardado no ha de ejecutarse pero devolvemos true para que el flujo pueda continuar, en caso contrario bloquearíamos el proceso de depósito.
            if (!_Solo_Lectura_disabled && _Solo_Lectura) return true;
            if (base._Save_Capsalera(tlForzar))
            {
                // Without a query condition there is no row to target, so the extra UPDATE is
                // skipped.
                if (!string.IsNullOrWhiteSpace(_cCondicionConsulta))
                {
                    // The extra columns are written only when the update kind is the enum's zero
                    // value or Update. Any other value skips this statement.
                    if ((int)this._eInsertUpdateCabecera == 0 || this._eInsertUpdateCabecera == brinoria.enumerations.eTipoActualizacionDocumento.Update)
                    {
                        // Every value goes through SQLString with the same formatting arguments,
                        // and MODIFIED takes the current local time at the moment of saving.
                        lcSql = " Update " + db.DB.SQLDatabase("GESTION", this._cTablaCab) +
                                " Set ENTREGA = " + db.DB.SQLString(_Cabecera._Entrega, 0, ' ', false) +
                                ",  NOTA = " + db.DB.SQLString(_Cabecera._Nota, 0, ' ', false) +
                                ",  CANCELADO = " + db.DB.SQLString(_Cabecera._Cancelado, 0, ' ', false) +
                                ",  TOTALPED = " + db.DB.SQLString(_Cabecera._Importe, 0, ' ', false) +
                                ",  OPERARIO = " + db.DB.SQLString(_Cabecera._Encargado, 0, ' ', false) +
                                ",  RESERVAS = " + db.DB.SQLString(_Cabecera._Reservas, 0, ' ', false) +
                                ",  CODOPER = " + db.DB.SQLString(_Cabecera._Operario, 0, ' ', false) +
                                ",  IMPRESO = " + db.DB.SQLString(_Cabecera._Impreso, 0, ' ', false) +
                                ",  ENVIADO = " + db.DB.SQLString(_Cabecera._Enviado, 0, ' ', false) +
                                ",  FPAG = " + db.DB.SQLString(_Cabecera._FormaPago, 0, ' ', false) +
                                ",  TRASPEJER = " + db.DB.SQLString(_Cabecera._TraspasadoEjercicio, 0, ' ', false) +
                                ",  MODIFIED = " + db.DB.SQLString(DateTime.Now, 0, ' ', false) +
                                "  Where " + _cCondicionConsulta;
                        // Only a failure of this UPDATE makes the method return false after the
                        // base save has succeeded.
                        if (!db.DB.SQLExec(lcSql)) return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Toma los valores de la línea que se le pasa y guarda la línea en la base de datos
        /// </summary>
        internal protected bool _Save_Linea(ewDocCompraLinPEDIDO toLineaPed)
        {
            // Returns false without touching the database when there is no query condition,
            // because the WHERE clause depends on it.
            if (string.IsNullOrWhiteSpace(_cCondicionConsulta)) return false;
            // elaborar la sentencia SQL de actualización 
            string lcSql = "Update " + db.DB.SQLDatabase("GESTION", _cTablaDatos) +
                                    " Set entrega = " + db.DB.SQLString(_Cabecera._Entrega, 0, ' ', false) +
                                    ", traspaso = " + db.DB.SQLString(toLineaPed._Traspaso, 0, ' ', false) +
                                    ", servidas = " + db.DB.SQLString(toLineaPed._Servidas, 0, ' ', false) +
                                    ", cajaserv = " + db.DB.SQLString(toLineaPed._CajaServ, 0, ' ', false) +
                                    ", reservadas = " + db.DB.SQLString(toLineaPed._Reservadas, 0, ' ', false) +
                                    ", ped_venta = " + db.DB.SQLString(toLineaPed._PedVenta, 0, ' ', false) +
                                    ", ped_letra = " + db.DB.SQLString(toLineaPed._PedLetra, 0, ' ', false) +
                                    ", asi_ped = " + db.DB.SQLString(toLineaPed._AsiPed, 0, ' ', false) +
                                    ", doc = " + db.DB.SQLString(toLineaPed._Doc, 0, ' ', false) +
                                    ", doc_lin = " + db.DB.SQLString(toLineaPed._Doc_Lin, 0, ' ', false) +
                                    ", doc_num = " + db.DB.SQLString(toLineaPed._Doc_Num, 0, ' ', false) +
                                    ", doc_unid = " + db.DB.SQLString(toLineaPed._Doc_Unid, 0, ' ', false) +
                                    ", doc_caja = " + db.DB.SQLString(toLineaPed._Doc_Caja, 0, ' ', false) +
                                    ", MODIFIED = " + db.DB.SQLString(DateTime.Now, 0, ' ', false) +
                                    "  Where " + _cCondicionConsulta + " and linia = " + db.DB.SQLString(toLineaPed._Linea, 0, ' ', false);
            // The header's delivery date is copied onto the line, and the filter adds the line
            // number, so exactly one detail row of this order is updated. The result is whatever
            // SQLExec reports.
            return db.DB.SQLExec(lcSql);
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Devuelve un diccionario donde la clave es el código del artículo y el valor es la cantidad que queda por servir.
        /// </summary>
        public IEnumerable<KeyValuePair<string, decimal>> _Obtener_elResto()
        {
            // The result is keyed by each line's _Definicion value, not by its article code.
            Dictionary<string, decimal> lDicResto = new Dictionary<string, decimal>();
            // An order with no lines returns an empty collection.
            if (_Lineas.Count <= 0) return lDicResto;
            ewDocCompraLinPEDIDO toLinea = null;
            for (int lnLinea = 0; lnLinea < _Lineas.Count; lnLinea++)
            {
                toLinea = _Lineas[lnLinea];
                // Lines with a blank VAT type are left out of the pending totals.
                if (!string.IsNullOrWhiteSpace(toLinea._TipoIva))
                {
                    // A line counts only while it is not fully served, in either sign. For
                    // example, 10 units with 4 served gives 6; a return line of -5 with -2 served
                    // gives -3. A line of 10 with 10 served, or of 0 units, is skipped.
                    if ((toLinea._Unidades > toLinea._Servidas && toLinea._Unidades > 0)
                        || (toLinea._Unidades < toLinea._Servidas && toLinea._Unidades < 0))
                    {
                        // Lines that share a description are added together. For example, two
                        // lines of 6 and 3 pending give 9 under one key.
                        if (lDicResto.ContainsKey(toLinea._Definicion))
                        {
                            lDicResto[toLinea._Definicion] += toLinea._Unidades - toLinea._Servidas;
                        }
                        else
                        {
                            lDicResto.Add(toLinea._Definicion, toLinea._Unidades - toLinea._Servidas);
                        }
                    }
                }
            }
            return lDicResto;
        }
        /// <summary>
        /// Turns this order into a purchase delivery note and returns the text produced by
        /// To_Documento, or an empty string when it stops early. The delivery note's manager is
        /// taken from this order's header, not from the parameters.
        /// </summary>
        public string _To_Albaran(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            string lcAlmacen = "";
            string lcProveedor = "";
            string lcOperario = "";
            ewDocCompraALBARAN loDocDestino = null;
            string lcObra = "";
            string lcFormapago = "";
            string lcNumero = "";
            string lcEncargado = this._Cabecera._Encargado;



            // ConfiguracionTraspasoCompra reads date, warehouse, supplier, operator, destination
            // document, site, payment method, number and currency settings out of toParam.
            ConfiguracionTraspasoCompra loConfigTras = new ConfiguracionTraspasoCompra(toParam);
            ldFecha = loConfigTras._Fecha;
            lcAlmacen = loConfigTras._Almacen;
            lcProveedor = loConfigTras._Proveedor;
            lcOperario = loConfigTras._Operario;
            loDocDestino = (ewDocCompraALBARAN)loConfigTras._DocumentoDestino;
            lcObra = loConfigTras._Obra;
            lcFormapago = loConfigTras._FormaPago;
            lcNumero = loConfigTras._Numero;
            // Ahora validamos si estamos en una instancia de solo lectura.



            bool llDocumentoEnMemoria = false;

            // In this method the flag holds true when the destination may be written to. It is
            // true after a successful _New, or when an existing destination is not read-only.
            bool llSoloLectura = true;




            // When no destination is supplied, a new delivery note is created for this company
            // with the given number and supplier. llDocumentoEnMemoria tells the addons and
            // To_Documento that the destination was created here.
            if (loDocDestino == null)
            {
                loDocDestino = new ewDocCompraALBARAN();
                llSoloLectura = loDocDestino._New(this._Empresa, lcNumero, lcProveedor);
                llDocumentoEnMemoria = true;
            }
            else
            {
                llSoloLectura = !loDocDestino._Solo_Lectura;
            }

            // A destination that cannot be written to produces a warning and an empty result, and
            // nothing is transferred.
            if (!llSoloLectura)
            {
                this._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar albaranes de compra.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return "";
            }


            // Antes de addons
            if (!this._Addons_To_Documento(interficies.TipoExecute.Before, toParam, loDocDestino, llDocumentoEnMemoria)) return "";

            // The leading 2 selects the delivery-note variant of To_Documento; _To_Deposito passes
            // 1. Currency data comes from the transfer configuration.
            string lcResultado = this.To_Documento(2, ldFecha,
                                                                  loDocDestino, llDocumentoEnMemoria, lcProveedor,
                                                                  lcOperario, lcObra,
                                                                  lcAlmacen,
                                                                  lcFormapago,
                                                                  lcEncargado,
                                                                  loConfigTras._ActualizarCambio, loConfigTras._Divisa, loConfigTras._Cambio);

            // Después de addons
            this._Addons_To_Documento(interficies.TipoExecute.After, toParam, loDocDestino, llDocumentoEnMemoria);

            return lcResultado;
        }
        /// <summary>
        /// Mirrors _To_Albaran for a purchase deposit. The differences are that a new deposit is
        /// created without a supplier, no payment method is passed, and addon failures show the
        /// message left in toParam under "mensajeerror".
        /// </summary>
        public string _To_Deposito(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            string lcAlmacen = "";
            string lcProveedor = "";
            string lcOperario = "";
            ewDocCompraDEPOSITO loDocDestino = null;
            string lcObra = "";
            string lcNumero = "";
            string lcEncargado = this._Cabecera._Encargado;

            ConfiguracionTraspasoCompra loConfigTras = new ConfiguracionTraspasoCompra(toParam);
            ldFecha = loConfigTras._Fecha;
            lcAlmacen = loConfigTras._Almacen;
            lcProveedor = loConfigTras._Proveedor;
            lcOperario = loConfigTras._Operario;
            lcObra = loConfigTras._Obra;
            lcNumero = loConfigTras._Numero;
            loDocDestino = (ewDocCompraDEPOSITO)loConfigTras._DocumentoDestino;

            // Ahora validamos si estamos en una instancia de solo lectura.




            bool llDocumentoEnMemoria = false;

            bool llSoloLectura = true;


            if (loDocDestino == null)
            {
                loDocDestino = new ewDocCompraDEPOSITO();
                // The empty string is passed as the supplier when the deposit is created, unlike
                // the delivery note, which receives lcProveedor.
                llSoloLectura = loDocDestino._New(this._Empresa, lcNumero, "");
                llDocumentoEnMemoria = true;
            }
            else
            {
                llSoloLectura = !loDocDestino._Solo_Lectura;
            }

            if (!llSoloLectura)
            {
                this._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar depósitos de compra.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return "";
            }


            // Antes de addons
            if (!this._Addons_To_Documento(interficies.TipoExecute.Before, toParam, loDocDestino, llDocumentoEnMemoria))
            {
                // An addon may explain a refusal by storing text under "mensajeerror" in toParam;
                // it is shown only when that key exists.
                if (toParam.ContainsKey("mensajeerror"))
                {
                    string lcMensajeErrorParam = Convert.ToString(toParam["mensajeerror"]);

                    this._MessageBox(lcMensajeErrorParam, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                }

                // A deposit created in this call is discarded when the Before addons cancel. A
                // destination that was passed in is left untouched.
                if (llDocumentoEnMemoria && loDocDestino != null)
                {
                    loDocDestino._Abandonar_Documento(false, false);
                }

                return "";
            }

            // An empty payment method is passed, which matches _Obtener_Config_Traspaso_DocDestino
            // turning off the payment-method control for deposits.
            string lcResultado = To_Documento(1, ldFecha,
                                                loDocDestino,
                                                llDocumentoEnMemoria, lcProveedor,
                                                lcOperario,
                                                lcObra,
                                                lcAlmacen,
                                                "",
                                                lcEncargado,
                                                loConfigTras._ActualizarCambio, loConfigTras._Divisa, loConfigTras._Cambio);

            // A failure in the After addons only shows the addon message; the deposit already
            // produced is not rolled back, and lcResultado is still returned.
            if (!this._Addons_To_Documento(interficies.TipoExecute.After, toParam, loDocDestino,
                                                  llDocumentoEnMemoria))
            {
                if (toParam.ContainsKey("mensajeerror"))
                {
                    string lcMensajeErrorParam = Convert.ToString(toParam["mensajeerror"]);

                    this._MessageBox(lcMensajeErrorParam, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                }
            }

            return lcResultado;
        }

        /// <summary>
        /// Checks run in order, and the first failure stops the rest: base checks, then the
        /// read-only access check, then cancellation. The result always carries "ok" and
        /// "mensajeerror" keys for the caller.
        /// </summary>
        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> loValidaciones = new Dictionary<string, object>();
            loValidaciones.Add("ok", true);
            loValidaciones.Add("mensajeerror", "");
            // The base result replaces the dictionary built just above. Its "ok" key is read
            // straight away, so a base result without that key would throw KeyNotFoundException.
            loValidaciones = base._Traspaso_DocDestino_Validaciones_Previas();
            if (!Convert.ToBoolean(loValidaciones["ok"]))
            {
                return loValidaciones;
            }

            if (this._Solo_Lectura)
            {
                loValidaciones["ok"] = false;
                loValidaciones["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return loValidaciones;
            }

            // A cancelled order cannot be transferred, even by a user with write access.
            if (this._Cabecera._Cancelado)
            {
                loValidaciones["ok"] = false;
                loValidaciones["mensajeerror"] = "El pedido de compra está marcado como cancelado.";
                return loValidaciones;
            }
            return loValidaciones;
        }

        /// <summary>
        /// Builds the options shown by the transfer dialog. The defaults are shared, and the switch
        /// then adjusts payment method, mandatory fields and conversion to sale for the chosen
        /// destination.
        /// </summary>
        public override docsven.ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // The global switches wl_obra and wl_TraspCom are read once per call. wl_TraspCom
            // becomes the initial value of both the "all units" and "all comments" options.
            bool llWlObra = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_obra"));
            bool llWlTraspCom = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_TraspCom"));
            /*
             * Propiedades para configurar el traspaso a 
             */
            docsven.ConfiguradorTraspasoAlbaran loConfigTrasProp = new docsven.ConfiguradorTraspasoAlbaran();
            // The delivery note is always offered as a destination; the deposit is added only when
            // the global wl_depositos is true.
            loConfigTrasProp._Documentos_Destino = new List<docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso>() { docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran };
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_depositos")))
            {
                loConfigTrasProp._Documentos_Destino.Add(docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito);
            }
            loConfigTrasProp._Control_Vendedor = false;
            loConfigTrasProp._Control_Almacen = true;
            loConfigTrasProp._Control_FormaPago = true;
            loConfigTrasProp._Control_Obra = llWlObra;
            // The operator field is shown only when _llOperario is set, which is the same flag
            // _Es_Valido uses to require an operator.
            loConfigTrasProp._Control_Operario = this._llOperario;
            loConfigTrasProp._Control_TraspasarTodasUnidades = true;
            loConfigTrasProp._Valor_Control_TraspasarTodasUnidades = llWlTraspCom;
            loConfigTrasProp._Control_TraspasarTodosComentarios = true;
            loConfigTrasProp._Valor_Control_TraspasarTodosComentarios = llWlTraspCom;
            loConfigTrasProp._Control_TraspSoloUnidStock = false;
            loConfigTrasProp._Valor_Control_TraspSoloUnidStock = false;
            loConfigTrasProp._Control_InsertarComentarioDocumento = false;
            loConfigTrasProp._Texto_InsertarComentarioDocumento = "";
            loConfigTrasProp._Control_InsertarReferencia = false;
            loConfigTrasProp._Texto_InsertarReferencia = "";
            loConfigTrasProp._Control_ActCoste = false;
            loConfigTrasProp._Control_Aplicar_Caja_Activa = false;
            loConfigTrasProp._Control_Letra_Documento_Origen = false;
            loConfigTrasProp._NombreCuenta = "Proveedor";
            loConfigTrasProp._NombreDocOrigen = "Pedido";
            // A delivery note requires warehouse and payment method and may be converted to a
            // sale. A deposit requires only the warehouse. Any other destination keeps the shared
            // settings and gets no mandatory-field list here.
            switch (teDestinoTraspaso)
            {
                case docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran:
                    {
                        loConfigTrasProp._Control_FormaPago = true;
                        loConfigTrasProp._CamposOblig_DocDestino = new List<docsven.ConfiguradorTraspasoAlbaran._CamposObligDocDestino>()
                                                                           { docsven.ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen
                                                                             ,docsven.ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago};
                        loConfigTrasProp._Control_Convertir_En_Venta = true;
                        break;
                    }
                case docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito:
                    {
                        loConfigTrasProp._Control_FormaPago = false;
                        loConfigTrasProp._CamposOblig_DocDestino = new List<docsven.ConfiguradorTraspasoAlbaran._CamposObligDocDestino>()
                                                                           { docsven.ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen};
                        loConfigTrasProp._Control_Convertir_En_Venta = false;
                        break;
                    }
            }
            return loConfigTrasProp;
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Nos comprueba si se ha entrado operario
        /// </summary>
        /// <param name="tlAbandonaDocumento">Indica si es necesario abandonar el documento tras ejecutar el método de validación</param>
        /// <returns>Devuelve <strong>true</strong> si la lógica de negocio de nuestro documento es correcta y <strong>false</strong> si no ha resultado válida</returns>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            // Ejecutamos las validaciones de carácter general definidas en ewDocCompra
            bool llResultado = base._Es_Valido(false);

            // The operator is required only after the base checks pass and only when _llOperario
            // is set. The warning and the false result stop the save.
            if (llResultado
                && this._llOperario
                && string.IsNullOrWhiteSpace(this._Cabecera._Operario))
            {
                this._MessageBox("No se ha entrado el operario.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return false;
            }
            return llResultado;
        }

        /// <summary>
        /// Deletion is blocked by the first rule that applies, checked in this order: the check for
        /// transfer to another financial year, then the header's transferred flag, then any line
        /// found by _Buscar_Documento_Linea.
        /// </summary>
        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            bool llContinuar = true;

            if (this._Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
            {
                llContinuar = false;
            }
            else if (this._Cabecera._Traspasado)
            {
                _MessageBox("El documento está traspasado. " + Environment.NewLine + "No se puede borrar.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                llContinuar = false;
            }
            else
            {
                // lnLineaDoc is the one-based position of the line in _Lineas, passed together
                // with the line's own number. The loop stops at the first line that is found.
                int lnLineaDoc = 1;
                foreach (ewDocCompraLinPEDIDO loLin in this._Lineas)
                {
                    if (loLin._Buscar_Documento_Linea(loLin._Linea, lnLineaDoc))
                    {
                        llContinuar = false;
                        break;
                    }
                    lnLineaDoc++;
                }
            }

            // Because of the short-circuit &&, the base checks, which receive tlPreguntaBorrar,
            // run only when every order-specific check has passed.
            return llContinuar && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
        }
        #endregion

        #region _Obtener_Datos_SageReports
        /// <summary>
        /// Devuelve un datatable con las líneas del pedido formateado para trabajar con los reports de sage.
        /// </summary>
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Builds one row per valid line, then optionally groups the rows by article, adds the
            // extra base data and supplier references, and finally removes columns for features
            // that are switched off.
            DataTable loResult = new DataTable();

            brinoria.docscompra.DocPrintCompra loPrint = this._DocPrint as brinoria.docscompra.DocPrintCompra;

            // The print helper must be a DocPrintCompra because the column masks and print options
            // are read from it.
            if (loPrint == null) throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a DocPrintCompra.");

            // The global switches wl_torbetro, wl_color, wl_peso and wl_cajas control color and
            // size, weight and box columns. When tdicParametros is null, pricing, grouping,
            // pending-only and language all stay at their false or empty defaults, not at the
            // print helper's values.
            bool llTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"));
            bool llColorTalla = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_color"));
            bool llPesos = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_peso"));
            bool llCajas = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_cajas"));
            bool _Valorado = false;
            bool lllAgruparArticulo = false;
            bool llSoloPendReci = false;
            string lcIdioma = "";

            // Se puede modificar mediante parámetros
            if (tdicParametros != null)
            {
                // Each option takes the parameter when that key is present and otherwise falls
                // back to the print helper's setting. The fallback applies only when a dictionary
                // is supplied.
                if (tdicParametros.ContainsKey("_Valorado")) _Valorado = Convert.ToBoolean(tdicParametros["_Valorado"]); else _Valorado = loPrint._Valorado;
                if (tdicParametros.ContainsKey("_IVA_Desglosado")) Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]); else Convert.ToBoolean(_DocPrint._IVA_Desglosado);
                if (tdicParametros.ContainsKey("_Imprimir_Series")) Convert.ToBoolean(tdicParametros["_Imprimir_Series"]); else Convert.ToBoolean(loPrint._Imprimir_Series);
                if (tdicParametros.ContainsKey("_SoloPenReci")) llSoloPendReci = Convert.ToBoolean(tdicParametros["_SoloPenReci"]);
                if (tdicParametros.ContainsKey("_Agrupar_Articulo")) lllAgruparArticulo = Convert.ToBoolean(tdicParametros["_Agrupar_Articulo"]); else lllAgruparArticulo = loPrint._Agrupar_Articulo;
                if (tdicParametros.ContainsKey("_Idioma")) lcIdioma = Convert.ToString(tdicParametros["_Idioma"]); else lcIdioma = loPrint._Idioma;
            }



            loResult.Columns.Add("codigo", typeof(string));
            loResult.Columns.Add("descripcion", typeof(string));
            loResult.Columns.Add("peso", typeof(decimal));
            // Each numeric column carries its display mask under the "Mascara" extended property
            // for the report to read.
            loResult.Columns["peso"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Pesos._Mascara_Net);
            loResult.Columns.Add("color", typeof(string));
            loResult.Columns.Add("talla", typeof(string));
            loResult.Columns.Add("unidades", typeof(decimal));
            loResult.Columns["unidades"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Unidades._Mascara_Net);
            loResult.Columns.Add("cajas", typeof(decimal));
            loResult.Columns["cajas"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Cajas._Mascara_Net);
            loResult.Columns.Add("precio", typeof(decimal));
            // precio and importe use the currency's masks when a foreign currency is active.
            // preciomon and importemon always use the base price mask because they hold
            // base-currency values.
            loResult.Columns["precio"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net : loPrint._Mascara_Precios._Mascara_Net);
            loResult.Columns.Add("preciomon", typeof(decimal));
            loResult.Columns["preciomon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);
            loResult.Columns.Add("dto1", typeof(decimal));
            loResult.Columns["dto1"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("dto2", typeof(decimal));
            loResult.Columns["dto2"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("dto3", typeof(decimal));
            loResult.Columns["dto3"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("dto4", typeof(decimal));
            loResult.Columns["dto4"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("dto5", typeof(decimal));
            loResult.Columns["dto5"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("dto6", typeof(decimal));
            loResult.Columns["dto6"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("importe", typeof(decimal));
            loResult.Columns["importe"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? _Cabecera._oDivisa._MascaraImporte._Mascara_Net : loPrint._Mascara_Importes._Mascara_Net);
            loResult.Columns.Add("importemon", typeof(decimal));
            loResult.Columns["importemon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);
            loResult.Columns.Add("series", typeof(string));
            loResult.Columns.Add("linia", typeof(int));
            loResult.Columns.Add("ubica", typeof(string));
            loResult.Columns.Add("escandal", typeof(string));
            loResult.Columns.Add("percen_iva", typeof(decimal));
            loResult.Columns["percen_iva"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);
            loResult.Columns.Add("percen_recarg_iva", typeof(decimal));
            loResult.Columns["percen_recarg_iva"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            // Series data is gathered for the document, but the "series" column is filled with
            // empty text and removed before the table is returned.
            this._Contiene_Series();
            foreach (ewDocCompraLinPEDIDO loLin in _Lineas)
            {
                if (this._ValidaLineaSageReports(loLin))
                {
                    DataRow loRow = loResult.NewRow();
                    loRow["descripcion"] = loLin._Definicion.Trim();

                    if (!string.IsNullOrWhiteSpace(lcIdioma) && !string.IsNullOrWhiteSpace(loLin._Articulo))
                    {
                        // When a language is requested and the line has an article, the translated
                        // description replaces the line text. A blank translation keeps the
                        // original text.
                        string lcDescIdiomaArt = loLin._oArticulo._Idiomas._ObtenerDefinicion(lcIdioma).TrimEnd();
                        if (!string.IsNullOrWhiteSpace(lcDescIdiomaArt))
                        {
                            loRow["descripcion"] = lcDescIdiomaArt;
                        }
                    }
                    loRow["series"] = string.Empty;
                    loRow["color"] = llColorTalla ? loLin._Color.Trim() : string.Empty;
                    loRow["talla"] = llColorTalla ? loLin._Talla.Trim() : string.Empty;
                    loRow["codigo"] = loLin._Articulo;

                    // Pending-only mode prints what is still to be received. Weight is prorated
                    // per unit: 20 kg over 10 units with 4 served gives 20 / 10 × 6 = 12 kg. Zero
                    // units divide by 1 to avoid a division by zero.
                    if (llSoloPendReci) //Estrictamente lo que queda por recibir
                    {
                        loRow["unidades"] = loLin._Unidades - loLin._Servidas;
                        loRow["cajas"] = (llCajas ? loLin._Cajas - loLin._CajaServ : 0);
                        loRow["peso"] = llPesos ? loLin._Peso / (loLin._Unidades == 0 ? 1 : loLin._Unidades) * (loLin._Unidades - loLin._Servidas) : 0;
                    }
                    else //Valoramos todo
                    {
                        loRow["unidades"] = loLin._Unidades;
                        loRow["cajas"] = (llCajas ? loLin._Cajas : 0);
                        loRow["peso"] = (llPesos ? loLin._Peso : 0);
                    }

                    // When the report is not priced, every discount, price and amount is written
                    // as 0 instead of being left empty.
                    loRow["dto1"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto1 : 0);
                    loRow["dto2"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto2 : 0);
                    loRow["dto3"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto3 : 0);
                    loRow["dto4"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto4 : 0);
                    loRow["dto5"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto5 : 0);
                    loRow["dto6"] = (Convert.ToBoolean(_Valorado) ? loLin._Dto6 : 0);
                    // precio and importe switch to the currency amounts when a foreign currency is
                    // active. preciomon and importemon always hold base-currency figures.
                    loRow["precio"] = (Convert.ToBoolean(_Valorado) ? (loPrint._DivisaActiva ? loLin._PrecioDivisa : loLin._Precio) : 0);
                    loRow["importe"] = (Convert.ToBoolean(_Valorado) ? (loPrint._DivisaActiva ? loLin._ImporteDivisa : loLin._Importe) : 0);
                    loRow["preciomon"] = (Convert.ToBoolean(_Valorado) ? loLin._Precio : 0);
                    loRow["importemon"] = (Convert.ToBoolean(_Valorado) ? loLin._Importe : 0);

                    //Nos aseguramos que si estamos gestionando pendiente de servir no añadimos la línea si las unidades pendientes son 0
                    if (!llSoloPendReci || (llSoloPendReci && Convert.ToDecimal(loRow["unidades"]) > 0))
                    {
                        loResult.Rows.Add(loRow);
                    }

                    // These fields are set after the row may already have been added. A DataRow
                    // keeps accepting values after Rows.Add, so added rows still receive them.
                    loRow["linia"] = loLin._Linea;
                    loRow["ubica"] = loLin._oArticulo._Ubicacion;
                    loRow["escandal"] = loLin._Escandal;
                    _AddInfoIVA(loLin, loRow, _Valorado);
                }
            }

            // Grouping runs on the finished table, so it sees both the pending-only quantities and
            // the translated descriptions.
            if (lllAgruparArticulo)
            {
                loResult = this._AgruparPorArticulo(loResult);
            }

            base._Obtener_Datos_SageReports_Adicional(loResult);

            //Ref. Proveedor
            _Obtener_Datos_ReferPro(_Lineas, "referpro", ref loResult);


            // Si referencia proveedor no está vacío, sustituimos el código del artículo con el producto de referencia.
            var loRefPro = (from loRow in loResult.AsEnumerable()
                            where !string.IsNullOrEmpty(Convert.ToString(loRow["referpro"]).Trim())
                            select loRow).ToList();

            if (loRefPro.Count > 0)
            {
                loRefPro.ForEach(f => f["codigo"] = f["referpro"]);
            }

            // Columns for disabled features are removed last, after grouping and referencing have
            // used them.
            loResult.Columns.Remove("series");
            if (!llPesos) loResult.Columns.Remove("peso");
            if (!llColorTalla) { loResult.Columns.Remove("color"); loResult.Columns.Remove("talla"); }
            if (!llCajas) loResult.Columns.Remove("cajas");

            // The global wn_cAlbDtos sets how many discount columns stay. 0 removes dto1 and dto2,
            // 1 removes dto2, and any other value keeps all six.
            switch (Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_cAlbDtos")))
            {
                case 0:
                    loResult.Columns.Remove("dto1");
                    loResult.Columns.Remove("dto2");
                    break;
                case 1:
                    loResult.Columns.Remove("dto2");
                    break;
            }
            return loResult;
        }

        #endregion

        #region _Delete
        /// <summary>
        /// For a cancelled order, the read-only guard is disabled only while the base delete runs,
        /// and it is switched back on afterwards. Orders that are not cancelled are deleted with
        /// the guard unchanged.
        /// </summary>
        public override bool _Delete()
        {
            if (_Cabecera._Cancelado) _Solo_Lectura_disabled = true;
            bool llResult = base._Delete();
            if (_Cabecera._Cancelado) _Solo_Lectura_disabled = false;
            return llResult;
        }
        #endregion


        /// <summary>
        /// Returns a new, empty order of the same type, for code that works through the generic
        /// purchase-document interface.
        /// </summary>
        public override interficies.IDocCompra<
                                                ewDocCompraCabPEDIDO,
                                                ewDocCompraLinPEDIDO,
                                                ewDocCompraPiePEDIDO> _NuevaInstanciaDocumento()
        {
            return new ewDocCompraPEDIDO();
        }
    }
}
