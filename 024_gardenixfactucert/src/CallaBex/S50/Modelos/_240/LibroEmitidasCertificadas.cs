/*
 * Builds and runs the 240-model book of issued invoices, tickets and annulments certified by the
 * guarantor software. Rows come from joining the fiscal model's VAT tables with its certification
 * tables (UnirDatos, UnirDatosBajas). _DatosLoad then filters and sorts them, and they drive
 * button colours and per-row navigation in _OnClick and OnClick. A LibroFactucertBase that wraps
 * this book is built lazily and carries columns, buttons, saving and XML headers; _DescargarDatos
 * drops it so it is rebuilt. Before sending, _ValidarXML rejects selected rows that lack their
 * signed XML file, and responses are written as SQL appended to builders supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using gardenix.factucert;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.tpv.Clases;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;

using CallaBex.Batuz.Entities.ComModel._240.Annulation;
using CallaBex.Batuz.Entities.ComModel._240.Invoice;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;

namespace CallaBex.S50.Modelos._240
{
    /// <summary>
    /// Reuses the LibroEmitidas flow and overrides its data sources, columns, buttons, database
    /// updates and XML payloads. The casts to DatosIVAFactucert and ILibroFilaFactucert throughout
    /// the class expect every row to be of those types.
    /// </summary>
    public class LibroEmitidasCertificadas : LibroEmitidas
    {
        /// <summary>
        /// Same object as the base _oModeloFiscalLibros, cast once in the constructor to reach the
        /// certification tables _DatosFactucert and _DatosBajaFactucert. It stays null with the
        /// parameterless constructor, and the _Add... overrides and the Unir/Datos helpers
        /// dereference it, so those need the constructor that takes a model.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
        /// <summary>
        /// Backing field of _oLibroFactuCert; null means the helper has not been built yet or was
        /// dropped by _DescargarDatos.
        /// </summary>
        private LibroFactucertBase loLibroFactuCert;
        /// <summary>
        /// Annulled invoice loaded for the row being clicked. It is set and released inside a
        /// single _OnClick call, and the ...Anulada navigation helpers do nothing while it is null.
        /// </summary>
        private obveVanFraAnulada _oFraAnulada = null;

        #region Sobreescritura de propiedades
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                // Built on first access, with this book as owner and ESTFACTCER as its state
                // table. After _DescargarDatos clears the field, the next access builds a fresh
                // instance, so code must go through this property rather than the field.
                if (loLibroFactuCert == null) loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTFACTCER" };
                return loLibroFactuCert;
            }
        }
        /// <summary>
        /// The base reads its authorization table from the helper, so the first read of this
        /// property also creates the helper.
        /// </summary>
        protected override DataTable _dtAutorizaciones { get { return _oLibroFactuCert._dtAutorizacionesFactucert; } }
        #endregion

        #region Constructores
        public LibroEmitidasCertificadas() { }
        public LibroEmitidasCertificadas(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {
            // The cast throws InvalidCastException when the model passed in is not a
            // ModeloFiscalLibrosFactucertBase, so this book only works with certification-aware
            // fiscal models.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
        }
        #endregion

        #region Propiedades

        #endregion

        #region Métodos
        public override bool _DescargarDatos()
        {
            // Dropping the helper before the base unload means the next use of _oLibroFactuCert
            // starts from a new instance instead of the one tied to the unloaded data.
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }
        /// <summary>
        /// Returns one table with the state history of a single row. It runs a SELECT per
        /// registered history table, and only HISFACTCER is registered in
        /// _DefinicionTablasHistorial. Each SELECT filters by company, year, letter plus number and
        /// account of toFila. With no registered tables it returns the empty, column-less DataTable
        /// created first.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable dtAutorizaciones = new DataTable();
            StringBuilder lcComando = new StringBuilder();
            if (_lstTablasHistorial != null && _lstTablasHistorial.Count > 0)
            {
                foreach (ILibroTabla oLibroTabla in _lstTablasHistorial)
                {
                    // Puts UNION only between consecutive SELECTs, since the builder is still
                    // empty when the first one is appended.
                    if (!string.IsNullOrWhiteSpace(lcComando.ToString())) lcComando.Append(" UNION ");
                    // The SELECT emits blank tipoenvdesc and estadodesc columns next to the raw
                    // modtipenv and modestado codes, and exposes xmlresp as fichero, which is
                    // later captioned Respuesta.
                    lcComando.Append(@"
                         SELECT letra+numero as factura, fecha, modtipenv as tipoenvio, modestado as estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero
                         FROM " + DB.SQLDatabase(oLibroTabla._BD, oLibroTabla._Tabla) +
                        @"                            
                         WHERE empresa = " + DB.SQLString(toFila._Empresa) +
                        @" and ejercicio = " + DB.SQLString(toFila._Ejercicio) +
                        @"                            and letra+numero = " + DB.SQLString(toFila._Factura, 12, ' ', true) +
                        @" and cuenta = " + DB.SQLString(toFila._Codigo) +
                        @" ORDER BY fecha DESC
                         ");
                }
                DB.SQLExec(lcComando.ToString(), ref dtAutorizaciones);
                if (dtAutorizaciones != null && dtAutorizaciones.Rows.Count > 0)
                {
                    // Calls _ConvertirEnumerablesHistorial once per row, newest fecha first. The
                    // sorted list only sets the order of those calls; the DataTable itself keeps
                    // the order the query returned.
                    dtAutorizaciones.AsEnumerable().OrderByDescending(row => row.Field<DateTime>("fecha")).ToList().ForEach(l => _ConvertirEnumerablesHistorial(l));
                    dtAutorizaciones.Columns["factura"].Caption = "Factura";
                    dtAutorizaciones.Columns["fecha"].Caption = "Fecha";
                    dtAutorizaciones.Columns["tipoenvdesc"].Caption = "Tipo envío";
                    dtAutorizaciones.Columns["estadodesc"].Caption = "Estado";
                    dtAutorizaciones.Columns["fichero"].Caption = "Respuesta";
                    // The raw tipoenvio and estado columns are removed only after every row has
                    // gone through the conversion above, so the grid keeps the captioned
                    // description columns.
                    dtAutorizaciones.Columns.Remove("tipoenvio");
                    dtAutorizaciones.Columns.Remove("estado");
                }
            }
            return dtAutorizaciones;
        }
        /// <summary>
        /// Handles the navigation buttons. For a row from the annulments list it loads the annulled
        /// invoice, then either opens the view specific to annulled rows or sets a refusal message.
        /// Every other case falls through to the base. For example, Asiento on an annulled row sets
        /// "No existe asiento registrado." and never calls the base.
        /// </summary>
        public override void _OnClick(NavegacionModelos teNavegacion, ILibroFila toLibroFila, string tcKey)
        {
            if (toLibroFila == null) return;
            _oFraAnulada = null;
            // The cast throws for rows that are not DatosIVAFactucert. An _Origen equal to
            // LibroFacturasAnuladas, the list type that _AddBajasIVARepercutido registers, marks
            // an annulled row.
            bool lbFraAnulada = ((DatosIVAFactucert)toLibroFila)._Origen == InformacionModelos.LibroFacturasAnuladas;
            if (lbFraAnulada)
            {
                _oFraAnulada = new obveVanFraAnulada();
                // A failed load resets the field to null, so the handlers for annulled rows that
                // need the document (factura, certificación, datos adicionales) open nothing for
                // that row.
                if (!_oFraAnulada._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), toLibroFila._Factura)) _oFraAnulada = null;
            }
            string lcMensaje = string.Empty;
            switch (teNavegacion)
            {
                case NavegacionModelos.DatosCertificacion:
                    if (lbFraAnulada) OnClickNavegarDatosCertificacionAnulada(toLibroFila);
                    else OnClickNavegarDatosCertificacion(toLibroFila);
                    break;
                case NavegacionModelos.Asiento:
                    if (lbFraAnulada) lcMensaje = "No existe asiento registrado.";
                    else base._OnClick(teNavegacion, toLibroFila, tcKey);
                    break;
                case NavegacionModelos.FacturaVenta:
                    if (lbFraAnulada) OnClickNavegarFacturaAnulada(toLibroFila);
                    else base._OnClick(teNavegacion, toLibroFila, tcKey);
                    break;
                case NavegacionModelos.CamposAdicionales:
                    if (lbFraAnulada) lcMensaje = "No se puede acceder a los campos adicionales de un documento anulado.";
                    else base._OnClick(teNavegacion, toLibroFila, tcKey);
                    break;
                case NavegacionModelos.DatosAdicionalesFra:
                    if (lbFraAnulada) OnClickNavegarDatosAdicionalesFraAnulada();
                    else OnClickNavegarDatosAdicionalesFra(toLibroFila);
                    break;
                case NavegacionModelos.Personalizado:
                    if (lbFraAnulada) lcMensaje = "No se puede modificar un documento anulado.";
                    else base._OnClick(teNavegacion, toLibroFila, tcKey);
                    break;
                default:
                    base._OnClick(teNavegacion, toLibroFila, tcKey);
                    break;
            }
            // Released after the switch on every path, so the loaded document never outlives this
            // click; the handlers above only borrow it.
            if (_oFraAnulada != null)
            {
                _oFraAnulada._DescargarDatos();
                _oFraAnulada = null;
            }
            // The message is shown once, after cleanup, with the book title as caption. An empty
            // message means a handler or the base already acted.
            if (!string.IsNullOrWhiteSpace(lcMensaje)) FUNCTIONS._MessageBox(lcMensaje, _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
        }
        /// <summary>
        /// Rows are built by the helper, and the casts to DatosIVAFactucert elsewhere in this class
        /// expect rows of that type.
        /// </summary>
        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }
        #endregion

        #region Métodos sobreescritos
        protected override void _DefinicionLiteralesLibro()
        {
            _Titulo = "Emitidas y certificadas";
            _Subcapitulo = "Subcapítulo de facturas emitidas con software garante";
        }
        /// <summary>
        /// The column order here is the grid order. The device-number column is added only when the
        /// configuration's _Enc_Disp flag is set, the same flag that makes _DatosLoad sort by
        /// device first.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaTipoDocumento();
            _oLibroFactuCert?._ColumnaNumeroDocumento();
            _ColumnaNumeroFacturaExpedicion();
            _ColumnaAutorizacion();
            if (FACTUCERT._FactuCertConfig._Enc_Disp) _oLibroFactuCert?._ColumnaNumeroDispositivo();
            _ColumnaFechaExpedicion();
            _oLibroFactuCert?._ColumnaHoraExpedicion();
            _ColumnaCodigo();
            _ColumnaNombreRazonSocial();
            _ColumnaImporte();
            _ColumnaDatosAdicionalesFra();
        }
        protected override void _DescripcionesFila()
        {
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }
        /// <summary>
        /// Buttons go through the overridden _AddBoton, which hands them to the helper. The last
        /// two are defined by methods in this class and go to the "more" menu.
        /// </summary>
        protected override void _DefinicionBotones()
        {
            _BotonAsiento();
            _BotonFacturaVenta();
            _BotonCliente();
            _BotonAlbaranesPedientesFacturar();
            _BotonDatosCertificacion();
            _BotonModificarDocumento();
        }
        /// <summary>
        /// The only history source: the HISFACTCER table, which _GetHistorial queries.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            _AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISFACTCER" });
        }
        /// <summary>
        /// Lists issued rows when either the repercutido VAT table or the certification table has
        /// rows. UnirDatos returns the merged invoices and tickets, and yields null when the
        /// certification table is empty.
        /// </summary>
        protected override void _AddIVARepercutido()
        {
            if (_oModeloFiscalCert._DatosIVARepercutido != null && _oModeloFiscalCert._DatosIVARepercutido.Rows.Count > 0 ||
                _oModeloFiscalCert._DatosFactucert != null && _oModeloFiscalCert._DatosFactucert.Rows.Count > 0)
            {
                DataTable oLista = UnirDatos(_oModeloFiscalCert._DatosIVARepercutido);
                _AddLista(InformacionModelos.IVARepercutido, oLista);
            }
        }
        /// <summary>
        /// Annulments come only from the certification annulment table. They are listed under
        /// LibroFacturasAnuladas, the origin that _OnClick, _ValidarXML and
        /// FicheroCertificacionRespuesta test to treat a row as annulled.
        /// </summary>
        protected override void _AddBajasIVARepercutido()
        {
            if (_oModeloFiscalCert._DatosBajaFactucert != null && _oModeloFiscalCert._DatosBajaFactucert.Rows.Count > 0)
            {
                DataTable oLista = UnirDatosBajas(_oModeloFiscalCert._DatosBajaFactucert);
                _AddLista(InformacionModelos.LibroFacturasAnuladas, oLista);
            }
        }
        /// <summary>
        /// Only exempt rows with tipo 2 are merged, and they are listed as
        /// LibroBienesInversionExentas; _DatosLoad applies the same tipo 2 filter when it builds
        /// the rows.
        /// </summary>
        protected override void _AddIVAExento()
        {
            if (_oModeloFiscalCert._DatosIVAExento != null && (_oModeloFiscalCert._DatosIVAExento.Rows.Count > 0 ||
                _oModeloFiscalCert._DatosFactucert != null && _oModeloFiscalCert._DatosFactucert.Rows.Count > 0))
            {
                DataTable oLista = UnirDatos(_oModeloFiscalCert._DatosIVAExento.AsEnumerable().Where(r => r.Field<int>("tipo") == 2).__CopyToDataTable());
                _AddLista(InformacionModelos.LibroBienesInversionExentas, oLista);
            }
        }
        protected override void _AsignarValores(DatosIVABase toFila, DataRow tdrFila)
        {
            base._AsignarValores(toFila, tdrFila);
            // Overrides the base value with the date part of fecha, so a fecha with a time of day
            // becomes midnight of that day. Same-day rows therefore compare equal here, and
            // _DatosLoad orders them by _HoraExpedicion.
            toFila._FechaExpedicion = Convert.ToDateTime(tdrFila["fecha"]).Date;
        }
        /// <summary>
        /// Builds the visible rows in three steps. First come non-community filtered repercutido
        /// rows, then annulments, then exempt tipo 2 rows whose trimmed invoice number is not
        /// already present. An invoice found in both repercutido and exempt data thus appears once,
        /// from repercutido. Rows are added sorted by _TipoRegIVA, _Factura and _TipoIVA, and the
        /// list is then re-sorted by time.
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lstEmitidas = new List<IDatosIVA>();
            if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
                lstEmitidas = _IVARepercutido.Where(iva => iva._Comunitario == false && this._FiltrarRegistros(iva)).ToList();
            if (_BajasIVARepercutido != null && _BajasIVARepercutido.Count() > 0)
                _BajasIVARepercutido.Where(iva => iva._Comunitario == false && this._FiltrarRegistros(iva)).ToList().ForEach(iva => lstEmitidas.Add(iva));
            if (_IVAExento != null && _IVAExento.Count() > 0)
                _IVAExento.Where(iva => iva._Tipo == 2 && this._FiltrarRegistros(iva) && !lstEmitidas.Where(f => f._Factura.Trim() == iva._Factura.Trim()).Any()).ToList().ForEach(exen => lstEmitidas.Add(exen));
            if (lstEmitidas != null && lstEmitidas.Count() > 0)
                lstEmitidas.OrderBy(e => e._TipoRegIVA).ThenBy(e => e._Factura).ThenBy(e => e._TipoIVA).ToList().ForEach(iva => _AddFila(iva));
            lstEmitidas.Clear();
            lstEmitidas = null;
            if (_lstFilas?.Count > 0)
            {
                // The final order replaces the BindingList with a new one, sorted by device number
                // when _Enc_Disp is set, then expedition date, then hour. For example, two rows of
                // the same date at 10:05 and 09:30 end up 09:30 first, whatever their order was
                // when added.
                if (FACTUCERT._FactuCertConfig._Enc_Disp)
                    _lstFilas = new BindingList<ILibroFila>(_lstFilas.OrderBy(f => ((DatosIVAFactucert)f)._NumeroDispositivo).ThenBy(f => f._FechaExpedicion).ThenBy(f => ((DatosIVAFactucert)f)._HoraExpedicion).ToList());
                else
                    _lstFilas = new BindingList<ILibroFila>(_lstFilas.OrderBy(f => f._FechaExpedicion).ThenBy(f => ((DatosIVAFactucert)f)._HoraExpedicion).ToList());
            }
            // Recolours the certification button for the current selection once the rows exist.
            RevisarBotones();
            return true;
        }
        protected void _BotonDatosCertificacion()
        {
            // Goes to the "more" menu. Its key is handled by _OnClick, and RevisarBotones
            // recolours it when a selected row has _EstadoDoc 6.
            ILibroBoton oBoton = new LibroBotonBase { _Texto = "Datos certificación", _Key = NavegacionModelos.DatosCertificacion, _PonerEnBotonMas = true };
            _AddBoton(oBoton);
        }
        protected void _BotonModificarDocumento()
        {
            // Uses the generic Personalizado key with the custom key "modificar". For non-annulled
            // rows _OnClick hands Personalizado to the base, and OnClick below acts only on
            // "modificar". Annulled rows are refused in _OnClick before this key is reached.
            ILibroBoton oBoton = new LibroBotonBase { _Texto = "Modificar documento enviado", _Key = NavegacionModelos.Personalizado, _KeyPersonalizados = "modificar", _PonerEnBotonMas = true, _RefrescarAfter = true };
            _AddBoton(oBoton);
        }
        public override void _SeleccionarTodos(bool tlSeleccion)
        {
            base._SeleccionarTodos(tlSeleccion);
            // Bulk selection changes which rows count for the certification button, so the button
            // is recoloured after the base updates the flags.
            RevisarBotones();
        }
        /// <summary>
        /// Returns the text of the certified XML file stored for the row. The controller builds the
        /// path from the trimmed number and the expedition date, using the annulment file name when
        /// tlBaja is set. A missing file, or any exception (which is logged), gives an empty
        /// string. ExisteFacturaFicheroCertificado reads that as "no file", and the XML builders
        /// put it into the detail as it is.
        /// </summary>
        protected string _FirmaTicketBai(ILibroFila toLibroFila, bool tlBaja = false)
        {
            string filePath = string.Empty;
            string numeroFactura = string.Empty;
            string fileContent = string.Empty;
            DateTime oFechaExpedicion = default(DateTime);
            oFechaExpedicion = Convert.ToDateTime(toLibroFila._FechaExpedicion);
            numeroFactura = toLibroFila._Factura.Trim();
            try
            {
                if (tlBaja) filePath = gardenix.factucert.Negocio.Clases.CertificationControler.Instance.Methods.GetXMLFileNameForAnnullment(numeroFactura, oFechaExpedicion);
                else filePath = gardenix.factucert.Negocio.Clases.CertificationControler.Instance.Methods.GetXMLFileNameForInvoiceOrTicket(numeroFactura, oFechaExpedicion);
                if (File.Exists(filePath))
                {
                    fileContent = File.ReadAllText(filePath);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return fileContent;
        }
        /// <summary>
        /// Handles custom button keys; only "modificar" does anything. The row's _EstadoAEAT must
        /// have an underlying value above 1. Tickets and invoices are then loaded for the current
        /// company and opened in their modification form, and imported documents are refused. An OK
        /// result resets the row state through _ActualizarEstadoLinea.
        /// </summary>
        protected override void OnClick(ILibroFila toLibroFila, string tcKey)
        {
            string fcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcKey == "modificar")
            {
                // The caption for every message below is the description of the ticket or invoice
                // modification action, chosen by _TipoDocumento before the state check.
                string lcAccion = toLibroFila._TipoDocumento == "TICKET" ? frmDatosModificacionTicket.TipoAccion.ModificarTicketEnviado.__GetDescription() : frmDatosModificacionFactura.TipoAccion.ModificarFacturaEnviada.__GetDescription();
                // Compares the enum's underlying value. Rows at or below 1 get either the
                // imported-document message or a message naming the current state.
                if (Convert.ToInt32(toLibroFila._EstadoAEAT) > 1)
                {
                    switch (toLibroFila._TipoDocumento)
                    {
                        case "TICKET":
                            if (!string.IsNullOrWhiteSpace(toLibroFila._Factura))
                            {
                                using (obveVanTPV oTicket = new obveVanTPV())
                                {
                                    // _Factura holds series and number together: the first two
                                    // characters are the series and the rest the number. For
                                    // example, "AB0000123" gives series "AB" and number "0000123".
                                    // A value shorter than two characters makes Substring throw.
                                    string lcSerie = toLibroFila._Factura.Substring(0, 2);
                                    string lcNumero = toLibroFila._Factura.Substring(2);
                                    if (oTicket._Load(fcEmpresa, lcNumero, lcSerie, "GESTION"))
                                    {
                                        // Tickets without additional data cannot be edited here;
                                        // the user is told to issue a credit or rectifying
                                        // document instead.
                                        if (FunctionsFactuCert._HayDatosAdicionalesTicket(oTicket))
                                        {
                                            using (frmDatosModificacionTicket loFormDatosTicket = new frmDatosModificacionTicket(oTicket, frmDatosModificacionTicket.TipoAccion.ModificarTicketEnviado))
                                            {
                                                // The form receives a fresh CobrosCaja bound to the
                                                // loaded ticket before it is shown.
                                                loFormDatosTicket._CobrosCaja = new CobrosCaja();
                                                loFormDatosTicket._CobrosCaja._Documento = oTicket;
                                                loFormDatosTicket._ShowDialog();
                                                // Only an OK result resets the row state; cancelling
                                                // leaves the stored state untouched.
                                                if (loFormDatosTicket.DialogResult == DialogResult.OK) _ActualizarEstadoLinea(toLibroFila);

                                            }
                                        }
                                        else
                                        {
                                            FUNCTIONS._MessageBox("No se puede modificar el documento. Para realizar cualquier cambio deberá crear documento de abono y/o rectificativo.", lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                                        }
                                    }
                                    else
                                    {
                                        FUNCTIONS._MessageBox("No se ha podido cargar el ticket " + toLibroFila._Factura + ".", lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                                    }
                                }
                            }
                            break;
                        case "FACTURA":
                            if (!string.IsNullOrWhiteSpace(toLibroFila._Factura))
                            {
                                using (obveVanFRA oFactura = new obveVanFRA())
                                {
                                    if (oFactura._Load(fcEmpresa, toLibroFila._Factura))
                                    {
                                        using (frmDatosModificacionFactura loFormDatosFactura = new frmDatosModificacionFactura(oFactura, frmDatosModificacionFactura.TipoAccion.ModificarFacturaEnviada))
                                        {
                                            loFormDatosFactura._ShowDialog();
                                            if (loFormDatosFactura.DialogResult == DialogResult.OK) _ActualizarEstadoLinea(toLibroFila);
                                        }
                                    }
                                    else
                                    {
                                        FUNCTIONS._MessageBox("No se ha podido cargar la factura " + toLibroFila._Factura + ".", lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                                    }
                                }
                            }
                            break;
                        case "FACTURA IMPORTADA":
                        case "TICKET IMPORTADO":
                            // Imported documents reach this case only when their state passes the
                            // check above; the else branch below gives the same refusal otherwise.
                            string cMensaje = toLibroFila._TipoDocumento == "FACTURA IMPORTADA" ? "una factura importada." : "un ticket importado.";
                            FUNCTIONS._MessageBox("No se puede modificar el documento ya que es " + cMensaje, lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                            break;
                    }
                }
                else
                {
                    if (toLibroFila._TipoDocumento == "FACTURA IMPORTADA" || toLibroFila._TipoDocumento == "TICKET IMPORTADO")
                    {
                        string cTipoFacturaTicket = toLibroFila._TipoDocumento == "FACTURA IMPORTADA" ? "una factura importada." : "un ticket importado.";
                        FUNCTIONS._MessageBox("No se puede modificar el documento ya que es " + cTipoFacturaTicket, lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    }
                    else
                    {
                        string cMensaje = string.Format("No se puede modificar, el estado es {0}.", toLibroFila._EstadoAEAT);
                        FUNCTIONS._MessageBox(cMensaje, lcAccion, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    }
                }
            }
        }
        /// <summary>
        /// Cell edits only matter here for the button colour; RevisarBotones ignores any column
        /// other than the selection one.
        /// </summary>
        public override void _OnCellValueChangedCopiarValores(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            RevisarBotones(toColumn, toLibroFila);
        }
        /// <summary>
        /// Resets the row after a successful modification. It passes the base a response with state
        /// Nada for the row's account and invoice, then refreshes the grid. The send type is Alta
        /// when the row was Rechazada and Nada otherwise. For example, a rejected ticket that is
        /// edited and confirmed gets a response carrying TipoEnvioModelos.Alta.
        /// </summary>
        private void _ActualizarEstadoLinea(ILibroFila toLibroFila)
        {
            IRespuestaFactura respuesta = new RespuestaFacturaBase
            {
                _Cuenta = toLibroFila._Codigo,
                _Envio = toLibroFila._EstadoAEAT == EstadoAEATModelos.Rechazada ? TipoEnvioModelos.Alta : TipoEnvioModelos.Nada,
                _Estado = EstadoAEATModelos.Nada,
                _Factura = toLibroFila._Factura,
                _Libro = this
            };
            base._ActualizarEstado(respuesta);
            _Refresh();
        }
        #region Métodos de guardar en BBDD
        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            // Saving is delegated to the helper, which appends its statements to the caller's
            // builder.
            return _oLibroFactuCert._DatosSaveFactucer(toDatos, ref tcSave);
        }
        #endregion

        #region Métodos de actualizar estado en BBDD
        protected override string _RutaGeneracionModelo()
        {
            // Response files go under the helper's XML folder, then the trimmed book name (or
            // "Libro" when it is blank), then "respuesta". For example, book " 240E " gives
            // <folder>\240E\respuesta.
            return Path.Combine(_oLibroFactuCert._RutaFicheroXML, string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim(), "respuesta");
        }
        /// <summary>
        /// Adds the state update for one response. The response state picks the numeric document
        /// state: Rechazada gives 5, anything else but Anulada gives 3. Anulada gives 6, rewrites
        /// the response to Rechazada and leaves the anulado column out. The rewrite happens before
        /// the helper call, so the helper and any later reader of toResp see Rechazada.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            bool lbAnular = true;
            int lnEstado = 0;
            switch (toResp._Estado)
            {
                case EstadoAEATModelos.Rechazada:
                    lnEstado = 5;
                    break;
                case EstadoAEATModelos.Anulada:
                    lnEstado = 6;
                    toResp._Estado = EstadoAEATModelos.Rechazada;
                    lbAnular = false;
                    break;
                default:
                    lnEstado = 3;
                    break;
            }
            // The helper's own statements are appended first, ahead of the document-table UPDATE
            // built below.
            _oLibroFactuCert._DatosActualizarEstadoFactucer(toResp, ref tcEstado);
            // Null when no row matches the response; then no UPDATE is added.
            DatosIVAFactucert loFacturaCert = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            // Only Rechazada (including a rewritten Anulada) and Aceptada responses touch the
            // document tables; Nada and other states leave them alone.
            if (toResp._Estado == EstadoAEATModelos.Rechazada || toResp._Estado == EstadoAEATModelos.Aceptada)
            {
                if (loFacturaCert != null)
                {
                    // anulado becomes 2 for Baja sends and 0 for the rest. For example, an
                    // accepted Baja of an invoice appends an UPDATE of FCFACTUVEN setting estado
                    // from 3 and anulado from 2.
                    int tnanulado = toResp._Envio == TipoEnvioModelos.Baja ? 2 : 0;
                    string lcUpdateAnulado = lbAnular ? " , anulado = " + DB.SQLString(tnanulado) : "";
                    // Rows whose trimmed _TipoRegIVA is "T" are tickets and are updated in
                    // FCTICKETS, keyed by letra + numero. The rest update FCFACTUVEN, keyed by
                    // numero. Both are limited to the current company and the row's year.
                    if (loFacturaCert._TipoRegIVA.Trim() == "T")
                        tcEstado.Append(@"
                                    UPDATE " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") + @"
                                    SET estado = " + DB.SQLString(lnEstado) + " " + lcUpdateAnulado + @"
                                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and ejercicio = " + DB.SQLString(loFacturaCert._Ejercicio) + @" and letra + numero = " + DB.SQLString(loFacturaCert._NumeroDocumento) + @"                                                                                               
                    ;");
                    else
                        tcEstado.Append(@"
                                    UPDATE " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @"
                                    SET estado = " + DB.SQLString(lnEstado) + " " + lcUpdateAnulado + @"
                                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and ejercicio = " + DB.SQLString(loFacturaCert._Ejercicio) + @" and numero = " + DB.SQLString(loFacturaCert._NumeroDocumento) + @"                                                                                               
                    ;");
                }
            }
            loFacturaCert = null;
        }
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._DatosActualizarAdicionalesFactucer(toResp, ref tcEstado);
        }
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            _oLibroFactuCert._DatosBorrarEstadoFactucer(toResp, ref tcEstado);
        }
        /// <summary>
        /// Appends the history INSERTs for one response: always one row in HISFACTCER, and one in
        /// FCREGCERT unless it is a Baja with state Nada. Both use the first row matching the
        /// response; with no row, nothing is added. toResp._Error must not be null, since its
        /// description is trimmed on every path.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            DatosIVAFactucert loFacturaCert = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (loFacturaCert != null)
            {
                // For tickets, _NumeroDocumento holds a two-character series followed by a
                // ten-character number, so Substring(2, 10) needs at least 12 characters. Invoices
                // keep the whole value as the number, with an empty series. tipodoc is "2" for
                // tickets and "1" for invoices.
                string lcSerie = loFacturaCert._TipoRegIVA.Trim() == "T" ? loFacturaCert._NumeroDocumento.Substring(0, 2) : "";
                string lcNumero = loFacturaCert._TipoRegIVA.Trim() == "T" ? loFacturaCert._NumeroDocumento.Substring(2, 10) : loFacturaCert._NumeroDocumento;
                string lctipodoc = loFacturaCert._TipoRegIVA.Trim() == "T" ? "2" : "1";
                int lntipo = 0;
                int lnmodestado = (int)toResp._Estado;
                // Register type codes: Rechazada gives 16 for Baja and 6 otherwise. Anulada gives
                // 21 for rows from the annulments list and 12 otherwise, and forces modestado to
                // 3. Other states give 17 for Baja and 7 otherwise. For example, an accepted Alta
                // of an invoice gives tipo 7, with modestado equal to the Aceptada value.
                switch (toResp._Estado)
                {
                    case EstadoAEATModelos.Rechazada:
                        lntipo = toResp._Envio == TipoEnvioModelos.Baja ? 16 : 6;
                        break;
                    case EstadoAEATModelos.Anulada:
                        lntipo = loFacturaCert._Origen == InformacionModelos.LibroFacturasAnuladas ? 21 : 12;
                        lnmodestado = 3;
                        break;
                    default:
                        lntipo = toResp._Envio == TipoEnvioModelos.Baja ? 17 : 7;
                        break;
                }
                // Rejected and annulled responses use the error description; others use "Enviada y
                // aceptada". The FCREGCERT motivo prefers _DescripcionCert when it has text, while
                // HISFACTCER stores the raw _Descripcion.
                string lcError = toResp._Estado == EstadoAEATModelos.Rechazada ? toResp._Error._Descripcion.Trim()
                                    : toResp._Estado == EstadoAEATModelos.Anulada ? toResp._Error._Descripcion.Trim() : "Enviada y aceptada";
                string lcMotivo = string.IsNullOrWhiteSpace(toResp._Error._DescripcionCert) ? lcError : toResp._Error._DescripcionCert.Trim();
                // The draft number is trimmed and left-padded to 10 characters, so "57" becomes
                // eight spaces followed by "57". The same value keys the FCREGCERT line lookup.
                string lcBorrador = loFacturaCert._Borrador.Trim().PadLeft(10);
                // linea is computed inside the INSERT as MAX(linea)+1 over the same company, year,
                // tipodoc, series and number, and coalesce makes a new document start at 1. The
                // user column gets the current user with "_NET" appended.
                tcEstado.Append(@"                    
                INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISFACTCER") + @"
                (usuario,empresa, letra, numero, cuenta, linea, ejercicio, fecha, fechaexp, modestado, modtipenv, siiframod, motivo, n_serie, tipodoc, guid_id, xmlresp)  
                Values(
                    " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario") + "_NET") + @", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                    " + DB.SQLString(lcSerie) + "," + DB.SQLString(lcNumero) + "," + DB.SQLString(loFacturaCert._Codigo) + @",
                    coalesce((SELECT MAX(linea) as linea 
                     FROM " + DB.SQLDatabase("FACTUCERT", "HISFACTCER") + @"
                     WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and ejercicio = " + DB.SQLString(loFacturaCert._Ejercicio) + @"
                           and tipodoc = " + DB.SQLString(lctipodoc) + @" and letra = " + DB.SQLString(lcSerie) + @" and numero = " + DB.SQLString(lcNumero) + @"
                    ),0) + 1,
                    " + DB.SQLString(loFacturaCert._Ejercicio) + "," + DB.SQLString(toResp._FechaPresentacion) + "," + DB.SQLString(toResp._FechaExpedicion) + @",
                    " + DB.SQLString(lnmodestado) + "," + DB.SQLString((int)toResp._Envio) + "," + DB.SQLString(loFacturaCert._NumeroFacturaExpedicion) + @",
                    " + DB.SQLString(toResp._Error._Descripcion.Trim()) + "," + DB.SQLString(loFacturaCert._NumeroDispositivo) + "," + DB.SQLString(lctipodoc) + "," + DB.SQLString(loFacturaCert._Guid_Hist) + @",
                    " + DB.SQLString(toResp._Fichero) + @")
                ;");
                // The register row is skipped only for a Baja whose state is Nada; any Alta, or
                // any Baja with a real state, is recorded. Its linea is numbered per company,
                // year, series, number and draft.
                if (toResp._Envio != TipoEnvioModelos.Baja || toResp._Estado != EstadoAEATModelos.Nada)
                {
                    tcEstado.Append(@"
                                    INSERT INTO " + DB.SQLDatabase("FACTUCERT", "FCREGCERT") + @"
                                    (usuario,empresa, ejercicio, letra, numero, borrador, fecha, tipo_doc, linea, tipo, motivo, xmlresp)  
                                    Values(
                                        " + DB.SQLString(EW_GLOBAL._GetVariable("wc_usuario") + "_NET") + @", " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + "," + DB.SQLString(loFacturaCert._Ejercicio) + @",
                                        " + DB.SQLString(lcSerie) + "," + DB.SQLString(lcNumero) + "," + DB.SQLString(lcBorrador) + @", 
                                        " + DB.SQLString(DB.SQLGetDateTime()) + "," + DB.SQLString(lctipodoc) + @",
                                        coalesce((SELECT MAX(linea) as linea 
                                         FROM " + DB.SQLDatabase("FACTUCERT", "FCREGCERT") + @"
                                         WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and ejercicio = " + DB.SQLString(loFacturaCert._Ejercicio) + @"
                                               and letra = " + DB.SQLString(lcSerie) + " and numero = " + DB.SQLString(lcNumero) + " and borrador = " + DB.SQLString(lcBorrador) + @"
                                        ),0) + 1,
                                        " + DB.SQLString(lntipo) + @"," + DB.SQLString(lcMotivo) + "," + DB.SQLString(toResp._Fichero) + @")
                                    ;");
                }
            }
            loFacturaCert = null;
        }
        #endregion

        #region Métodos de validar XML
        /// <summary>
        /// Runs before sending. When any row is selected, the licence check results start the list.
        /// Each selected row whose latest recorded state is missing or not Aceptada is checked for
        /// its XML file. Rows with _EstadoDoc 6, or with no file, get a rejected response and are
        /// deselected, so the base validation that runs next no longer sees them selected. Its
        /// results are appended last.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            DataTable dtEstadoFacturas = new DataTable();
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();
            if (_Filas.Any(f => f._Seleccion))
            {
                loRespuesta = _oLibroFactuCert._ValidarLicencia(this);
                dtEstadoFacturas = ObtenerEstadoFacturas();
                // Left join on trimmed invoice, integer year and account. A selected row with no
                // state row gets a null fact and is kept; one whose last state equals Aceptada is
                // dropped. For example, a row last recorded as rejected stays in the check.
                var loFacturasAnuladas = from loFila in _Filas.Where(f => f._Seleccion)
                                         join fact in dtEstadoFacturas.AsEnumerable()
                                           on new { factura = loFila._Factura.TrimEnd(),
                                                    ejercicio = Convert.ToInt32(loFila._Ejercicio),
                                                    cuenta = loFila._Codigo } equals
                                              new { factura = Convert.ToString(fact["FACTURA"]).TrimEnd(),
                                                    ejercicio = Convert.ToInt32(fact["EJERCICIO"]),
                                                    cuenta = Convert.ToString(fact["CUENTA"]) } into g
                                         from fact in g.DefaultIfEmpty()
                                         where fact == null || Convert.ToInt32(fact["ESTADO"]) != Convert.ToInt32(EstadoAEATModelos.Aceptada)
                                         select loFila;
                foreach (DatosIVAFactucert loFactura in loFacturasAnuladas)
                {
                    RespuestaFacturaBase loFichero = null;
                    // Rows with _EstadoDoc 6 get a response without any file lookup and without
                    // history or state updates. The others are handled only when their file is
                    // missing; for rows from the annulments list that is the annulment file.
                    if (loFactura._EstadoDoc == 6)
                    {
                        loFichero = FicheroCertificacionRespuesta(loFactura);
                    }
                    else if (!ExisteFacturaFicheroCertificado(loFactura, loFactura._Origen == InformacionModelos.LibroFacturasAnuladas))
                    {
                        loFichero = FicheroCertificacionRespuesta(loFactura);
                        // History is written before state. _DatosActualizarEstado rewrites an
                        // Anulada response to Rechazada on the object it receives, and
                        // _DatosActualizarHistorial picks codes 21 or 12 only while the state is
                        // still Anulada.
                        _ActualizarHistorial(loFichero);
                        _ActualizarEstado(loFichero);
                    }
                    if (loFichero != null)
                    {
                        loRespuesta.Add(loFichero);
                        // The returned response is marked Rechazada whatever the updates left in
                        // it, and deselecting the row keeps it out of the send.
                        loFichero._Estado = EstadoAEATModelos.Rechazada;
                        loFactura._Seleccion = false;
                    }
                }
            }
            // Base validation runs after the deselection above, so it only covers the rows still
            // selected.
            var loResultado = base._ValidarXML();
            if (loResultado != null && loResultado.Count > 0)
            {
                loResultado.AsEnumerable().ToList().ForEach(resp => loRespuesta.Add(resp));
            }
            FUNCTIONS._DisposeDatatable(dtEstadoFacturas);
            return loRespuesta;
        }
        /// <summary>
        /// Returns the latest state per invoice for the current company. From HISIVAREP it takes
        /// the highest-linea row per invoice and account for this book's model. It unites that with
        /// the highest-linea row per number and account from HISFACTCER, renaming modestado and
        /// numero to ESTADO and FACTURA so both halves share the columns the _ValidarXML join
        /// reads.
        /// </summary>
        private DataTable ObtenerEstadoFacturas()
        {
            DataTable lodtEstado = new DataTable();
            DB.SQLExec(@" SELECT hist.EJERCICIO, hist.ESTADO, hist.FACTURA, hist.CUENTA  
                    FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP") + @" hist
                    INNER JOIN(SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea
                               FROM  " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISIVAREP") + @" hist
                               WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @"
                               AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"
                               GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta) as hisivamax ON hist.empresa = hisivamax.empresa AND hist.factura = hisivamax.factura AND hist.cuenta = hisivamax.cuenta AND hisivamax.linea =  hist.linea
                    WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @" 
                    UNION 
                    SELECT hist.EJERCICIO, hist.MODESTADO as ESTADO, hist.NUMERO as FACTURA, hist.CUENTA  
                    FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER") + @" hist
                    INNER JOIN(SELECT hist.empresa, hist.numero, hist.cuenta, max(hist.linea) as linea
                               FROM  " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "HISFACTCER") + @" hist
                               WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @"
                               GROUP BY hist.ejercicio, hist.empresa, hist.numero, hist.cuenta) as hisivamax ON hist.empresa = hisivamax.empresa AND hist.numero = hisivamax.numero AND hist.cuenta = hisivamax.cuenta AND hisivamax.linea =  hist.linea
                    WHERE hist.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")), ref lodtEstado);
            return lodtEstado;
        }
        /// <summary>
        /// Builds the response used when a document cannot be sent: state Anulada, send type Alta,
        /// both dates set to now and a fixed description. The certificate description names the
        /// missing annulment file for rows from the annulments list and the missing invoice file
        /// otherwise. It expects a new RespuestaFacturaBase to have a non-null _Error.
        /// </summary>
        private RespuestaFacturaBase FicheroCertificacionRespuesta(ILibroFila loFactura)
        {
            RespuestaFacturaBase lofichero = new RespuestaFacturaBase();
            lofichero._Libro = this;
            lofichero._FechaExpedicion = DateTime.Now;
            lofichero._FechaPresentacion = DateTime.Now;
            lofichero._Factura = loFactura._Factura;
            lofichero._Estado = EstadoAEATModelos.Anulada;
            lofichero._Cuenta = loFactura._Codigo;
            lofichero._Envio = TipoEnvioModelos.Alta;
            lofichero._Error._Descripcion = "Documento no enviado: fichero de certificación no encontrado.";
            if (((DatosIVAFactucert)loFactura)._Origen == InformacionModelos.LibroFacturasAnuladas)
                lofichero._Error._DescripcionCert = "Anulación no enviada, fichero de anulación no encontrado.";
            else lofichero._Error._DescripcionCert = "No se ha encontrado el fichero de la factura certificada para enviar.";
            return lofichero;

        }
        /// <summary>
        /// Treats any exception, and any blank content, as a missing file.
        /// </summary>
        private bool ExisteFacturaFicheroCertificado(ILibroFila toLibroFila, bool tlBaja = false)
        {
            string lcFacturaXML = string.Empty;
            try
            {
                lcFacturaXML = _FirmaTicketBai(toLibroFila, tlBaja);
            }
            catch { }
            return !string.IsNullOrWhiteSpace(lcFacturaXML);
        }
        /// <summary>
        /// Shows the annulled invoice loaded in _OnClick; nothing happens when its load failed.
        /// </summary>
        private void OnClickNavegarFacturaAnulada(ILibroFila toLibroFila)
        {
            if (_oFraAnulada != null) _oFraAnulada._Show();
        }
        /// <summary>
        /// Opens certification data for the annulled invoice, starting on the registration tab when
        /// the row's _EstadoDoc is 6.
        /// </summary>
        private void OnClickNavegarDatosCertificacionAnulada(ILibroFila toLibroFila)
        {
            if (_oFraAnulada != null)
            {
                btOpcionesFacturaTicket loFormFactura = new btOpcionesFacturaTicket
                {
                    _Documento = _oFraAnulada,
                    _PageInicial = DatosCertificacionPaginaInicial(toLibroFila)
                };
                loFormFactura._ShowDatosCertificacion();
            }
        }
        /// <summary>
        /// Rows with an accounting entry open the certification view from that entry, after
        /// imported documents are refused; the entry counts as loaded when its _Numero is positive.
        /// Rows without an entry are handled by type: tickets load by series and number, invoices
        /// open nothing, and imported documents get a message.
        /// </summary>
        private void OnClickNavegarDatosCertificacion(ILibroFila toLibroFila)
        {
            string fcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (toLibroFila._Asiento > 0)
            {
                if (toLibroFila._TipoDocumento == "FACTURA IMPORTADA" || toLibroFila._TipoDocumento == "TICKET IMPORTADO")
                {
                    string cPalabraFactura = toLibroFila._TipoDocumento == "FACTURA IMPORTADA" ? "una factura importada." : "un ticket importado.";
                    FUNCTIONS._MessageBox("No se puede navegar a los datos de la certificación ya que es " + cPalabraFactura, "Datos certificación",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    return;
                }
                using (Asientos oAsiento = new Asientos())
                {
                    oAsiento._Load(fcEmpresa, toLibroFila._Asiento);
                    if (oAsiento._Numero > 0)
                    {
                        btOpcionesFacturaTicket loFormFactura = new btOpcionesFacturaTicket(oAsiento)
                        {
                            _PageInicial = DatosCertificacionPaginaInicial(toLibroFila)
                        };
                        loFormFactura._ShowDatosCertificacion();
                    }
                }
            }
            else
            {
                switch (toLibroFila._TipoDocumento)
                {
                    case "TICKET":
                        if (!string.IsNullOrWhiteSpace(toLibroFila._Factura))
                        {
                            using (obveVanTPV oTicket = new obveVanTPV())
                            {
                                // Same series/number split as in OnClick: two characters of
                                // series, then the rest.
                                string lcSerie = toLibroFila._Factura.Substring(0, 2);
                                string lcNumero = toLibroFila._Factura.Substring(2);
                                if (oTicket._Load(fcEmpresa, lcNumero, lcSerie, "GESTION"))
                                {
                                    btOpcionesFacturaTicket loFormFactura = new btOpcionesFacturaTicket
                                    {
                                        _Documento = oTicket,
                                        _PageInicial = DatosCertificacionPaginaInicial(toLibroFila)
                                    };
                                    loFormFactura._ShowDatosCertificacion();
                                }
                            }
                        }
                        break;
                    case "FACTURA":
                        break;
                    case "FACTURA IMPORTADA":
                    case "TICKET IMPORTADO":
                        string cPalabraFactura = toLibroFila._TipoDocumento == "FACTURA IMPORTADA" ? "una factura importada." : "un ticket importado.";
                        FUNCTIONS._MessageBox("No se puede navegar a los datos de la certificación ya que es " + cPalabraFactura, "Datos certificación",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        break;
                }

            }
        }
        /// <summary>
        /// Returns "tabPageRegistroCertificacion" for rows with _EstadoDoc 6 and an empty string
        /// otherwise; the form receives the value as its starting page.
        /// </summary>
        private string DatosCertificacionPaginaInicial(ILibroFila toLibroFila)
        {
            string loPagina = "";
            if (((DatosIVAFactucert)toLibroFila)._EstadoDoc != 6) return loPagina;
            loPagina = "tabPageRegistroCertificacion";
            return loPagina;
        }
        private void OnClickNavegarDatosAdicionalesFraAnulada()
        {
            // Opens the annulled invoice's additional data, passing true to _ShowAdicionales.
            if (_oFraAnulada != null) _oFraAnulada._DatosAdicionalesFactura._ShowAdicionales(true);
        }
        /// <summary>
        /// Shows additional data only for invoices of type FACTURA whose state is not Rechazada and
        /// that load for the current company. Rejected rows, imported documents and any other type
        /// get a message.
        /// </summary>
        private void OnClickNavegarDatosAdicionalesFra(ILibroFila toLibroFila)
        {
            string fcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (toLibroFila._EstadoAEAT == EstadoAEATModelos.Rechazada)
            {
                FUNCTIONS._MessageBox("El estado de la factura " + toLibroFila._Factura + " es rechazada, no se puede navegar a los datos adicionales.", "Datos adicionales factura",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }
            if (toLibroFila._TipoDocumento != "FACTURA")
            {
                if (toLibroFila._TipoDocumento == "FACTURA IMPORTADA" || toLibroFila._TipoDocumento == "TICKET IMPORTADO")
                {
                    string cPalabraFactura = toLibroFila._TipoDocumento == "FACTURA IMPORTADA" ? "una factura importada." : "un ticket importado.";
                    FUNCTIONS._MessageBox("No se puede navegar a los datos adicionales ya que es " + cPalabraFactura, "Datos adicionales factura",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
                else
                {
                    FUNCTIONS._MessageBox("Solamente se puede navegar a los datos adicionales de facturas certificadas.", "Datos adicionales factura",
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                }
            }
            else
            {
                using (obveVanFRA oFactura = new obveVanFRA())
                {
                    if (!oFactura._Load(fcEmpresa, toLibroFila._Factura))
                    {
                        FUNCTIONS._MessageBox("No se ha podido cargar la factura " + toLibroFila._Factura + ".", "Datos adicionales factura",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        return;
                    }
                    bool lbmodificar = false;
                    IDatosAdicionalesFactura loFormAdicionales = oFactura._DatosAdicionalesFactura;
                    // The global flag and the add-on's _NoValidarSoloLectura are switched on
                    // around the dialog and off after it. _Solo_Lectura is read while they are on
                    // and passed to _ShowAdicionales.
                    ActivarVar(true, oFactura);
                    lbmodificar = oFactura._oAsiento._Solo_Lectura;
                    loFormAdicionales._ShowAdicionales(lbmodificar);
                    ActivarVar(false, oFactura);
                }
            }
        }
        /// <summary>
        /// Merges certified invoices and tickets into one table, or returns null when the
        /// certification table has no rows. Enumerable.Union compares DataRow objects by reference,
        /// so every row of both tables is kept; when only one table exists it is copied alone.
        /// </summary>
        private DataTable UnirDatos(DataTable tdtDatatable)
        {
            DataTable ldtDatatable = null;
            if (_oModeloFiscalCert._DatosFactucert != null && _oModeloFiscalCert._DatosFactucert.Rows.Count > 0)
            {
                DataTable lofactuven = null;
                DatosFCFACTUVEN(tdtDatatable, ref lofactuven);
                DataTable lotickets = null;
                DatosFCTICKETS(tdtDatatable, ref lotickets);
                if (lofactuven != null && lotickets != null)
                {
                    ldtDatatable = lofactuven.AsEnumerable().Union(lotickets.AsEnumerable()).__CopyToDataTable();
                }
                else if (lofactuven != null) ldtDatatable = lofactuven.AsEnumerable().__CopyToDataTable();
                else ldtDatatable = lotickets.AsEnumerable().__CopyToDataTable();
                FUNCTIONS._DisposeDatatable(ref lofactuven);
                FUNCTIONS._DisposeDatatable(ref lotickets);
            }
            return ldtDatatable;
        }
        /// <summary>
        /// Returns null when the annulment table has no rows; otherwise returns the table built by
        /// DatosFCANULADAS.
        /// </summary>
        private DataTable UnirDatosBajas(DataTable tdtDatatable)
        {
            DataTable ldtDatatable = null;
            if (_oModeloFiscalCert._DatosBajaFactucert != null && _oModeloFiscalCert._DatosBajaFactucert.Rows.Count > 0)
            {
                DatosFCANULADAS(tdtDatatable, ref ldtDatatable);
            }
            return ldtDatatable;
        }
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void DatosFCFACTUVEN(DataTable tdtDatatable, ref DataTable tdtFcFactuven)
        {
            tdtFcFactuven = (from reper1 in tdtDatatable.AsEnumerable().Where(r => r.Field<string>("tipodoc") == "N")
                             group reper1 by reper1.Field<string>("factura") into IdGroup
                             let reper = IdGroup.First()
                             join fact in _oModeloFiscalCert._DatosFactucert.AsEnumerable().Where(r => r.Field<int>("tipo_cert") == 2 && r.Field<DateTime?>("hora") != null)
                             on reper.Field<string>("factura").Trim() equals fact.Field<string>("numero").Trim()
                             select new
                             {
                                 // Each joined group keeps its first VAT row, the matching
                                 // certification row and the filtered lines used for the sums.
                                 reper,
                                 fact,
                                 registrosFiltrados = from r in IdGroup
                                                      where !_oLibroFactuCert._TipoIvasExcluidos.Contains(r.Field<string>("tipo_iva")) &&
                                                      r.Field<int>("operacion") != 5 && r.Field<int>("operacion") != 14
                                                      select r
                             }
                                into a
                             where a.registrosFiltrados.Any()
                             let sumaBimpo = a.registrosFiltrados.Sum(r => Convert.ToDecimal(r["bimpo"]))
                             let sumaIva = a.registrosFiltrados.Sum(r => Convert.ToDecimal(r["iva"]))
                             select new
                             {
                                 // Descriptive fields come from the group's first VAT row even
                                 // when that row is one of the filtered-out lines; only the
                                 // amounts use the filtered lines. hora is reformatted as HH:mm:ss
                                 // text, and tipoDocCert becomes FACTURA IMPORTADA when ter_no_env
                                 // is true.
                                 empresa = Convert.ToString(a.reper["empresa"]),
                                 ejercicio = Convert.ToString(a.fact["ejercicio"]),
                                 factura = Convert.ToString(a.reper["factura"]).Trim(),
                                 tipo_iva = Convert.ToString(a.reper["tipo_iva"]),
                                 fecha = Convert.ToDateTime(a.reper["fecha"]),
                                 fechaoper = Convert.ToDateTime(a.reper["fechaoper"]),
                                 cuenta = Convert.ToString(a.reper["cuenta"]),
                                 totaldoc = (sumaBimpo + sumaIva),
                                 bimpo = sumaBimpo,
                                 irpfp = 0.0,
                                 irpfi = 0.0,
                                 recargo = 0.0,
                                 recargot = 0.0,
                                 modestado = Convert.ToInt32(a.fact["modestado"]),
                                 modtipenv = Convert.ToInt32(a.fact["modtipenv"]),
                                 siiframod = Convert.ToString(a.reper["siiframod"]),
                                 modautoriz = Convert.ToString(a.fact["modautoriz"]),
                                 siidescope = Convert.ToString(a.reper["siidescope"]),
                                 comunitario = Convert.ToInt32(a.reper["comunitario"]),
                                 asi = Convert.ToString(a.reper["asi"]),
                                 finan = Convert.ToDecimal(a.reper["finan"]),
                                 fecha_asi = Convert.ToDateTime(a.reper["fecha_asi"]),
                                 ivaexen = Convert.ToBoolean(a.reper["ivaexen"]),
                                 contado = Convert.ToInt32(a.reper["contado"]),
                                 DATOS_001 = Convert.ToString(a.reper["cif"]),
                                 DATOS_002 = Convert.ToString(a.reper["nombre"]),
                                 direccion = Convert.ToString(a.reper["direccion"]),
                                 poblacion = Convert.ToString(a.reper["poblacion"]),
                                 provincia = Convert.ToString(a.reper["provincia"]),
                                 codpost = Convert.ToString(a.reper["codpost"]),
                                 cod_pais = Convert.ToString(a.reper["cod_pais"]),
                                 letra_pais = Convert.ToString(a.reper["letra_pais"]),
                                 pais = Convert.ToString(a.reper["pais"]),
                                 comunitario_c = Convert.ToInt32(a.reper["comunitario_c"]),
                                 comunitario_pro = Convert.ToInt32(a.reper["comunitario_pro"]),
                                 asiento = Convert.ToInt32(a.reper["asiento"]),
                                 operacion = Convert.ToInt32(a.reper["operacion"]),
                                 iva_serv = Convert.ToInt32(a.reper["iva_serv"]),
                                 siinumder = Convert.ToString(a.reper["siinumder"]),
                                 siicasuex = Convert.ToInt32(a.reper["siicasuex"]),
                                 siicaseca = Convert.ToInt32(a.reper["siicaseca"]),
                                 siicanosu = Convert.ToInt32(a.reper["siicanosu"]),
                                 siirazsuc = Convert.ToString(a.reper["siirazsuc"]),
                                 siinifsuc = Convert.ToString(a.reper["siinifsuc"]),
                                 siigas = Convert.ToInt32(a.reper["siigas"]),
                                 tipo = Convert.ToInt32(a.reper["tipo"]),
                                 tipodoc = Convert.ToString(a.reper["tipodoc"]),
                                 esticket = Convert.ToInt32(a.fact["esticket"]),
                                 n_serie = Convert.ToString(a.fact["n_serie"]),
                                 hora = Convert.ToDateTime(a.fact["hora"]).ToString("HH:mm:ss"),
                                 modiae = Convert.ToString(a.fact["modiae"]),
                                 numero = Convert.ToString(a.reper["factura"]),
                                 incidencia = Convert.ToString(a.fact["incidencia"]),
                                 guid_id = Convert.ToString(a.fact["guid_id"]),
                                 idfiscal = Convert.ToInt32(a.fact["idfiscal"]),
                                 firma = Convert.ToString(a.fact["firma"]),
                                 tipoDocCert = Convert.ToBoolean(a.fact["ter_no_env"]) ? "FACTURA IMPORTADA" : "FACTURA",
                                 borrador = Convert.ToString(a.fact["borrador"]),
                                 estadoDoc = Convert.ToInt32(a.fact["estadodoc"]),
                                 siitesig = Convert.ToInt32(a.reper["siitesig"]),
                                 siihist = Convert.ToBoolean(a.fact["siihist"]),
                                 siihistestado = Convert.ToInt32(a.fact["siihistestado"]),
                                 siihisttipenv = Convert.ToInt32(a.fact["siihisttipenv"])
                             }).__CopyToDataTable();
        }
        /// <summary>
        /// Builds ticket rows from certification rows alone: esticket 1, tipo_cert 2, with an hour.
        /// Invoice and number are letra + numero, the account is cliente, fields that only apply to
        /// VAT are zero or empty, fechaoper and fecha_asi are today, and tipodoc is "T". The column
        /// names and order match DatosFCFACTUVEN, whose rows UnirDatos copies into the same table.
        /// </summary>
        private void DatosFCTICKETS(DataTable tdtDatatable, ref DataTable tdtFcTickets)
        {
            tdtFcTickets = (from fact in _oModeloFiscalCert._DatosFactucert.AsEnumerable().Where(r => r.Field<int>("tipo_cert") == 2 && r.Field<int>("esticket") == 1 && r.Field<DateTime?>("hora") != null)
                            select new
                            {
                                empresa = Convert.ToString(fact["empresa"]),
                                ejercicio = Convert.ToString(fact["ejercicio"]),
                                factura = Convert.ToString(fact["letra"]) + Convert.ToString(fact["numero"]),
                                tipo_iva = string.Empty,
                                fecha = Convert.ToDateTime(fact["fecha"]),
                                fechaoper = DateTime.Now.Date,
                                cuenta = Convert.ToString(fact["cliente"]),
                                totaldoc = Convert.ToDecimal(fact["totaldoc"]),
                                bimpo = Convert.ToDecimal(fact["base"]),
                                irpfp = 0.0,
                                irpfi = 0.0,
                                recargo = 0.0,
                                recargot = 0.0,
                                modestado = Convert.ToInt32(fact["modestado"]),
                                modtipenv = Convert.ToInt32(fact["modtipenv"]),
                                siiframod = Convert.ToString(fact["tbframod"]),
                                modautoriz = Convert.ToString(fact["modautoriz"]),
                                siidescope = string.Empty,
                                comunitario = 0,
                                asi = string.Empty,
                                finan = 0.0,
                                fecha_asi = DateTime.Now.Date,
                                ivaexen = false,
                                contado = Convert.ToInt32(fact["contado"]),
                                DATOS_001 = Convert.ToString(fact["cif"]),
                                DATOS_002 = Convert.ToString(fact["nombre"]),
                                direccion = Convert.ToString(fact["direccion"]),
                                poblacion = Convert.ToString(fact["poblacion"]),
                                provincia = Convert.ToString(fact["provincia"]),
                                codpost = Convert.ToString(fact["codpost"]),
                                cod_pais = Convert.ToString(fact["cod_pais"]),
                                letra_pais = Convert.ToString(fact["letra_pais"]),
                                pais = Convert.ToString(fact["pais"]),
                                comunitario_c = 0,
                                comunitario_pro = 0,
                                asiento = 0,
                                operacion = 0,
                                iva_serv = 0,
                                siinumder = string.Empty,
                                siicasuex = 0,
                                siicaseca = 0,
                                siicanosu = 0,
                                siirazsuc = string.Empty,
                                siinifsuc = string.Empty,
                                siigas = 0,
                                tipo = 0,
                                tipodoc = "T",
                                esticket = 1,
                                n_serie = Convert.ToString(fact["n_serie"]),
                                hora = Convert.ToDateTime(fact["hora"]).ToString("HH:mm:ss"),
                                modiae = Convert.ToString(fact["modiae"]),
                                numero = Convert.ToString(fact["letra"]) + Convert.ToString(fact["numero"]),
                                incidencia = Convert.ToString(fact["incidencia"]),
                                guid_id = Convert.ToString(fact["guid_id"]),
                                idfiscal = Convert.ToInt32(fact["idfiscal"]),
                                firma = Convert.ToString(fact["firma"]),
                                tipoDocCert = Convert.ToBoolean(fact["ter_no_env"]) ? "TICKET IMPORTADO" : "TICKET",
                                borrador = Convert.ToString(fact["borrador"]),
                                estadoDoc = Convert.ToInt32(fact["estadodoc"]),
                                siitesig = 0,
                                siihist = Convert.ToBoolean(fact["siihist"]),
                                siihistestado = Convert.ToInt32(fact["siihistestado"]),
                                siihisttipenv = Convert.ToInt32(fact["siihisttipenv"])

                            }).__CopyToDataTable();
        }
        /// <summary>
        /// Builds annulled rows from the certification annulment table (tipo_cert 2, with an hour).
        /// tipodoc and tipoDocCert follow esticket: T/TICKET for 1 and N/FACTURA otherwise, with no
        /// imported variant. Unlike the issued tables it adds registroDuplicado,
        /// contadorRegistrosDuplicados and siidetallado, and it has no siigas, tipo or siihist
        /// columns.
        /// </summary>
        private void DatosFCANULADAS(DataTable tdtDatatable, ref DataTable tdtFcAnuladas)
        {
            tdtFcAnuladas = (from anulada in _oModeloFiscalCert._DatosBajaFactucert.AsEnumerable().Where(r => r.Field<int>("tipo_cert") == 2 && r.Field<DateTime?>("hora") != null)
                             select new
                             {
                                 empresa = Convert.ToString(anulada["empresa"]),
                                 ejercicio = Convert.ToString(anulada["ejercicio"]),
                                 factura = Convert.ToString(anulada["letra"]) + Convert.ToString(anulada["numero"]),
                                 tipo_iva = string.Empty,
                                 fecha = Convert.ToDateTime(anulada["fecha"]),
                                 fechaoper = DateTime.Now.Date,
                                 cuenta = Convert.ToString(anulada["cliente"]),
                                 totaldoc = Convert.ToDecimal(anulada["totaldoc"]),
                                 bimpo = Convert.ToDecimal(anulada["base"]),
                                 irpfp = 0.0,
                                 irpfi = 0.0,
                                 recargo = 0.0,
                                 recargot = 0.0,
                                 modestado = Convert.ToInt32(anulada["modestado"]),
                                 modtipenv = Convert.ToInt32(anulada["modtipenv"]),
                                 siiframod = "",
                                 modautoriz = Convert.ToString(anulada["modautoriz"]),
                                 siidescope = string.Empty,
                                 comunitario = 0,
                                 asi = string.Empty,
                                 finan = 0.0,
                                 fecha_asi = DateTime.Now.Date,
                                 ivaexen = false,
                                 contado = Convert.ToInt32(anulada["contado"]),
                                 DATOS_001 = Convert.ToString(anulada["cif"]),
                                 DATOS_002 = Convert.ToString(anulada["nombre"]),
                                 direccion = Convert.ToString(anulada["direccion"]),
                                 poblacion = Convert.ToString(anulada["poblacion"]),
                                 provincia = Convert.ToString(anulada["provincia"]),
                                 codpost = Convert.ToString(anulada["codpost"]),
                                 cod_pais = Convert.ToString(anulada["cod_pais"]),
                                 letra_pais = Convert.ToString(anulada["letra_pais"]),
                                 pais = Convert.ToString(anulada["pais"]),
                                 comunitario_c = 0,
                                 comunitario_pro = 0,
                                 asiento = 0,
                                 operacion = 0,
                                 iva_serv = 0,
                                 siinumder = string.Empty,
                                 siicasuex = 0,
                                 siicaseca = 0,
                                 siicanosu = 0,
                                 siirazsuc = string.Empty,
                                 siinifsuc = string.Empty,
                                 registroDuplicado = true,
                                 contadorRegistrosDuplicados = 0,
                                 siidetallado = 0,
                                 tipodoc = Convert.ToInt32(anulada["esticket"]) == 1 ? "T" : "N",
                                 esticket = Convert.ToInt32(anulada["esticket"]),
                                 n_serie = Convert.ToString(anulada["n_serie"]),
                                 hora = Convert.ToDateTime(anulada["hora"]).ToString("HH:mm:ss"),
                                 modiae = Convert.ToString(anulada["modiae"]),
                                 numero = Convert.ToString(anulada["letra"]) + Convert.ToString(anulada["numero"]),
                                 incidencia = Convert.ToString(anulada["incidencia"]),
                                 guid_id = Convert.ToString(anulada["guid_id"]),
                                 idfiscal = Convert.ToInt32(anulada["idfiscal"]),
                                 firma = Convert.ToString(anulada["firma"]),
                                 tipoDocCert = Convert.ToInt32(anulada["esticket"]) == 1 ? "TICKET" : "FACTURA",
                                 borrador = Convert.ToString(anulada["borrador"]),
                                 estadoDoc = Convert.ToInt32(anulada["estadodoc"]),
                                 siitesig = Convert.ToInt32(anulada["siitesig"])
                             }).__CopyToDataTable();
        }

        /// <summary>
        /// Switches the edit context for the additional-data dialog. It sets the global variable
        /// wl_modelosfiscales240datosfra, adding it on first use. When the invoice's entry is an
        /// Asientos holding this add-on's ExtensionAsientos, it also sets that extension's
        /// _NoValidarSoloLectura to the same value. Callers pair true and false around the dialog.
        /// </summary>
        private void ActivarVar(bool llActivar, obveVanFRA loDocFra)
        {
            object loVar = false;
            string lcVar = "wl_modelosfiscales240datosfra";
            if (!DB._VarGlob.TryGetValue(lcVar, out loVar))
            {
                DB._VarGlob.Add(lcVar, llActivar);
            }
            else DB._SetVariable(lcVar, llActivar);
            if (loDocFra != null && loDocFra._oAsiento is Asientos)
            {
                Asientos loAsiento = (Asientos)loDocFra._oAsiento;
                if (loAsiento._Addons.ContainsKey(FACTUCERT._NombreAddOn) && loAsiento._Addons[FACTUCERT._NombreAddOn] is ExtensionAsientos)
                    ((ExtensionAsientos)loAsiento._Addons[FACTUCERT._NombreAddOn])._NoValidarSoloLectura = llActivar;
            }

        }
        /// <summary>
        /// Recolours the Datos certificación button when called with no column or for the selection
        /// column. It uses lcColorBotonCertificacion when any selected row has _EstadoDoc 6 and
        /// lcColorBotonDefecto otherwise. A button whose _ewButton is not created yet is left
        /// alone.
        /// </summary>
        private void RevisarBotones(ILibroColumnaDef toColumn = null, ILibroFila toLibroFila = null)
        {
            Color lcColorBotonCertificacion = Color.FromArgb(245, 154, 0);
            Color lcColorBotonDefecto = Color.FromArgb(224, 224, 224);
            if (toColumn == null || toColumn._Propiedad == CamposModelos.Seleccion)
            {
                ILibroBoton btnCertificacion = _Botones.AsEnumerable().Where(l => l._Key == NavegacionModelos.DatosCertificacion).FirstOrDefault();
                if (btnCertificacion != null && btnCertificacion._ewButton != null)
                {
                    bool lbFacturaAnulada = _Filas.AsEnumerable().Where(f => f._Seleccion && ((DatosIVAFactucert)f)._EstadoDoc == 6).ToList().Count > 0;
                    PintarBoton(btnCertificacion._ewButton, lbFacturaAnulada ? lcColorBotonCertificacion : lcColorBotonDefecto);
                }
            }
        }
        /// <summary>
        /// Paints every idle style with the base colour, hover backgrounds 10 units lighter per
        /// channel and pressed backgrounds 10 units darker, through ColorBoton. For example, base
        /// (245,154,0) hovers as (255,164,10) and presses as (235,144,0), with the blue channel
        /// staying at 0.
        /// </summary>
        private void PintarBoton(ewbutton toBoton, Color tnColor)
        {
            if (toBoton == null) return;
            Color lcColorBordeOscuro = Color.FromArgb(ColorBoton(tnColor.R, -10), ColorBoton(tnColor.G, -10), ColorBoton(tnColor.B, -10));
            Color lcColorBordeClaro = Color.FromArgb(ColorBoton(tnColor.R, 10), ColorBoton(tnColor.G, 10), ColorBoton(tnColor.B, 10));
            toBoton._PropiedadesDeEstilos._AplicarEstilos = true;
            toBoton._PropiedadesDeEstilos._ColorResalte = tnColor;
            toBoton._PropiedadesDeEstilos._ColorBorde = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuro = tnColor;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseMove = lcColorBordeClaro;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = lcColorBordeClaro;
            toBoton._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = lcColorBordeOscuro;
            toBoton._PropiedadesDeEstilos._ColorFondoClaroMouseDown = lcColorBordeOscuro;
        }
        /// <summary>
        /// Adds tnDif to one channel, but returns the original value rather than a clamped one when
        /// the sum would leave 0..255. For example, 250 with +10 returns 250, and 5 with -10
        /// returns 5.
        /// </summary>
        private int ColorBoton(long tnColor, int tnDif)
        {
            return Convert.ToInt32(tnColor + tnDif < 0 ? tnColor : tnColor + tnDif > 255 ? tnColor : tnColor + tnDif);
        }
        /// <summary>
        /// Buttons added through _AddBoton, including the ones built in this class, are stored by
        /// the helper instead of the base.
        /// </summary>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }

        /// <summary>
        /// The rectifying-invoice check is replaced by a new empty list, so it adds no responses.
        /// </summary>
        protected override List<IRespuestaFactura> ValidarDatosRectificativas()
        {
            return new List<IRespuestaFactura>();
        }
        /// <summary>
        /// Header for sending: a FacturasEmitidas_ConSGCom whose Cabecera the helper builds from
        /// chapter IVA_FacturasExpedidas, the default subchapter value, the operation type mapped
        /// from toTipoOperacionLibro and the given year. _DatosXMLFilasAltas later fills its detail
        /// array.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            FacturasEmitidas_ConSGCom facturasEmitidas = new FacturasEmitidas_ConSGCom();

            OperacionEnum lTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);
            facturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML,
                CapituloModelo240Enum.IVA_FacturasExpedidas,
                default(SubcapituloModelo240Enum), lTipoOperacion, tnEjercicio);
            return facturasEmitidas;
        }
        /// <summary>
        /// Fills the header object from _DatosXMLCabeceraAltas with one detail per row, in list
        /// order. It returns false and leaves the object untouched when the object is not an
        /// IFacturasEmitidas_ConSGCom. Each detail carries the row's XML file content, which is an
        /// empty string when the file is missing or unreadable.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            if (toDatosFacturasEmitidas is IFacturasEmitidas_ConSGCom == false) return false;
            IFacturasEmitidas_ConSGCom facturasEmitidas = (IFacturasEmitidas_ConSGCom)toDatosFacturasEmitidas;

            IDetalleEmitidaCom[] detallesEmitidas = null;

            int numeroFilasEmitidas = tlstFilas.Count;
            int i = 0;
            // The array is sized to the row count, so each row fills exactly one slot; an empty
            // list yields an empty array, not null.
            detallesEmitidas = new DetalleEmitidaCom[numeroFilasEmitidas];
            foreach (ILibroFila iLibroFila in tlstFilas)
            {
                ILibroFilaFactucert aux = (ILibroFilaFactucert)iLibroFila;
                DetalleEmitidaCom detalleEmitidaCom = new DetalleEmitidaCom();
                detalleEmitidaCom.TicketBai = _FirmaTicketBai(iLibroFila);
                DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributaria(ref detalleEmitidaCom, iLibroFila);
                detallesEmitidas[i] = detalleEmitidaCom;
                i++;
            }
            facturasEmitidas.FacturasEmitidas = detallesEmitidas;
            return true;
        }
        /// <summary>
        /// Leaves the detail's OtraInformacionTrascendenciaTributaria unset when the helper returns
        /// null for the row.
        /// </summary>
        private void DatosXMLFilasAltasCabeceraOtraInformacionTrascendenciaTributaria(ref DetalleEmitidaCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            IOtraInformacionTrascendenciaTributariaCom OtraInformacionTrascendenciaTributaria =
                _oLibroFactuCert._OtraInformacionTrascendenciaTributariaCom240(toLibroFila);
            if (OtraInformacionTrascendenciaTributaria != null) toDetalleEmitida.OtraInformacionTrascendenciaTributaria = OtraInformacionTrascendenciaTributaria;
        }
        /// <summary>
        /// Same header as for sends, built into the annulment container
        /// FacturasEmitidas_ConSG_AnulCom.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            FacturasEmitidas_ConSG_AnulCom facturasEmitidas = new FacturasEmitidas_ConSG_AnulCom();
            OperacionEnum lTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            facturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML,
                    CapituloModelo240Enum.IVA_FacturasExpedidas,
                    default(SubcapituloModelo240Enum), lTipoOperacion, tnEjercicio);
            return facturasEmitidas;
        }
        /// <summary>
        /// Annulment payload: one entry per row, carrying the annulment file content read with
        /// tlBaja set. It returns false when the object is not an IFacturasEmitidas_ConSG_AnulCom.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            if (toDatosFacturasEmitidas is IFacturasEmitidas_ConSG_AnulCom == false) return false;
            IFacturasEmitidas_ConSG_AnulCom facturasEmitidas = (IFacturasEmitidas_ConSG_AnulCom)toDatosFacturasEmitidas;

            IAnulacionFacturaConSGCom[] detallesEmitidas = null;

            int numeroFilasEmitidas = tlstFilas.Count;
            int i = 0;
            detallesEmitidas = new AnulacionFacturaConSGCom[numeroFilasEmitidas];
            foreach (ILibroFila iLibroFila in tlstFilas)
            {
                ILibroFilaFactucert aux = (ILibroFilaFactucert)iLibroFila;
                AnulacionFacturaConSGCom detalleEmitidaCom = new AnulacionFacturaConSGCom();
                detalleEmitidaCom.AnulacionTicketBai = _FirmaTicketBai(iLibroFila, true);
                detallesEmitidas[i] = detalleEmitidaCom;
                i++;
            }
            facturasEmitidas.FacturasEmitidas = detallesEmitidas;
            return true;
        }
        #endregion
        #endregion
    }
}
