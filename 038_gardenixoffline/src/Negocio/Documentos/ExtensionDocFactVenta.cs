/*
 * Extends the sales invoice document so that offline deletions are queued as DeleteNet entries
 * through OfflineConfig. The entries cover the invoice header, its lines, the lots and serial
 * numbers of deleted lines, removed payment installments, removed client reference lines and, when
 * the TPV module is active, removed cash movements. _Load must run first: it sets the read-only
 * flag, decides whether deletion control applies, generates the shared _DeleteNetID and snapshots
 * the installments, reference lines and cash movements. _Save and _Delete_Linea later compare
 * against those snapshots or capture data in the Before phase and write entries in the After
 * phase, all under the same _DeleteNetID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.docsven;
using static brinoria.docsven.Docsven.ReferenciasCliente;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using gardenix.offline.DataAccess;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos {

    public class ExtensionDocFactVenta: _ExtensionDocVentaDocumentoFactura {

        #region Definición de variables

        /// <summary>
        /// Exercise read once from the global "wc_any" in the constructor; it is passed with every
        /// DeleteNet entry and used in lot, cash-movement and control-table conditions.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Name of the control table that _Load checks and that _Delete cleans for this invoice.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_FACV";
        private bool bSoloLectura;
        /// <summary>
        /// Filled by reference in _Load by RevisarTablaControl and then used to build the priority
        /// and control conditions.
        /// </summary>
        private int idTabrel;
        private OfflineConfig _offlineConfig;
        private IExtensionDocAlbVentaDA _extensionDocFactVentaDA;

        /// <summary>
        /// Gate for every DeleteNet entry in this class; it is set in _Load only when the control
        /// condition holds and the control table has a row for the invoice.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// True whenever the control condition held in _Load, even if _ControlBorrados stayed
        /// false, so _Delete still removes the control-table row.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Deletion type written with each DeleteNet entry; _Delete sets it to 2 for the header
        /// entries and resets it to 0 afterwards, and every other entry uses whatever value it
        /// holds at that moment.
        /// </summary>
        protected internal int _TipoBorrado;

        private IDocumentLinea _LineaDocumento;
        private IExtensionDocLineaDA _extensionDocVentaLineaDA;

        /// <summary>
        /// Snapshots taken in _Load and replaced after each _Save comparison, so each save only
        /// reports what disappeared since the previous one.
        /// </summary>
        private List<LineaGiro> lisGiros = new List<LineaGiro>();
        private List<int> lisRefalbcli = new List<int>();
        private List<int> lisMovimientosCaja = new List<int>();
        /// <summary>
        /// DeleteNet id under which cash-movement deletions were last queued; it stops the same
        /// removals being queued again on a later save.
        /// </summary>
        private string _oldDeleteNetIDMovCaja = string.Empty;

        /// <summary>
        /// Identifier shared by all entries queued for one loaded invoice; a new one is generated
        /// on each qualifying _Load.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// Lots and serial numbers of the line being deleted, captured in the Before pass and
        /// consumed in the After pass.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        private List<string> lisSeries = new List<string>();

        #endregion

        #region Propiedades
        public bool _bSoloLectura {
            get {
                return bSoloLectura;
            }

            set {
                bSoloLectura = value;
            }
        }
        #endregion

        /// <summary>
        /// The injected data-access object builds the SQL literals and reads cash movements; the
        /// line extension type is registered here, and the config and line data access are resolved
        /// from the DependencyInjector.
        /// </summary>
        public ExtensionDocFactVenta(IExtensionDocAlbVentaDA extensionDocAlbVentaDA) {

            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _extensionDocFactVentaDA = extensionDocAlbVentaDA;
            _ExtensionDocsDocumentoLineaType = (typeof(ExtensionDocFactVentaLinea));
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _extensionDocVentaLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Does not call the base method and always returns true. In the Before phase the current
        /// document is published in OFFLINE._Factura, and in the After phase it is cleared, so
        /// other extensions can reach the invoice only while invoicing runs.
        /// </summary>
        public override bool _Facturar(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "",
            bool tlFechaOperacion = false, decimal? tnCambio = default(decimal?)) {

            if ((_Documento != null) && (_eBeforeAfter == TipoExecute.Before)) {
                OFFLINE._Factura = _Documento;
            }
            // La anulación de la factura se hace en _delete
            // para poder controlar la creación de documentos en anulación
            if (_eBeforeAfter == TipoExecute.After) {
                OFFLINE._Factura = null;
            }
            return true;
        }

        #region Otros
        /// <summary>
        /// Only after a successful base load are the flags and snapshots reset. With no
        /// control-table row, the invoice stays editable. Without the control condition,
        /// _ControlBorrados stays false, so _Save and _Delete_Linea queue nothing.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "") {

            bool llCorrecto = base._Load(tcEmpresa, tcNumero, tcLetra);

            if (llCorrecto)
            {
                bSoloLectura = false;
                if (_offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, ref idTabrel))
                {
                    // Read-only is decided by the priority condition evaluated on the related
                    // control row id.
                    bSoloLectura = _offlineConfig.CondicionPrioridadDocumentos(new List<string>
                                {
                                    _offlineConfig.SQLString(idTabrel)
                                });
                }

                _ControlBorradosTablaControl = false;
                _ControlBorrados = false;

                lisGiros = new List<LineaGiro>();
                lisRefalbcli = new List<int>();
                lisMovimientosCaja = new List<int>();

                if (_offlineConfig.CondicionControlDocumentos(new List<string>
                                {
                                    _offlineConfig.SQLString(idTabrel)
                                }))
                {
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero);
                    _ControlBorradosTablaControl = true;
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                    // These snapshots are the baseline that GestionarGiros, GestionarRefAlbCli and
                    // GestionarMovimientosCaja compare against on save.
                    lisGiros = (_Documento as obveVanFRA)._GirosPrc.ToList();
                    foreach (ReferenciaCliente lrefAlb in (_Documento as obveVanFRA)._ReferenciasCliente.ToList())
                    {
                        lisRefalbcli.Add(lrefAlb._Linia);
                    }

                    lisMovimientosCaja = MovimientosDeCaja().ToList();
                }
            }

            return llCorrecto;
        }

        /// <summary>
        /// Método para borrar facturas unificado para anular facturas/Eliminarlas directamente
        /// Cambiamos temporalmente la propiedad _VieneDeAnulacionFactura para poder establecer el origen del borrado
        /// y poder recuperarlo en el método ExtensionEpigrafeAlbaranVenta._Facturar(); para generar el albarán o no. 
        /// </summary>
        /// <param name="anulacionDeFactura"></param>
        /// <returns></returns>
        public bool _Delete(bool anulacionDeFactura) {

            // Sets the deletion origin and the invoice number in OFFLINE before deleting so other
            // extensions can read them. With "wl_serFact" true the number is the letter joined to
            // the number, e.g. letter "A" and number 125 give "A125". The result of _Delete() is
            // ignored and true is returned.
            OFFLINE._VieneDeAnulacionFactura = anulacionDeFactura;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
            {
                OFFLINE._NumeroFactura = (_Documento as obveVanFRA)._Letra + (_Documento as obveVanFRA)._Numero;
            }
            else
            {
                OFFLINE._NumeroFactura = (_Documento as obveVanFRA)._Numero;
            }

            _Delete();

            return true;
        }

        /// <summary>
        /// The base delete runs in both phases, but entries are written only in the After phase.
        /// The header entries use type 2, the control-table row is removed, and client risk is
        /// recalculated regardless of the control flags.
        /// </summary>
        public override bool _Delete() {

            _TipoBorrado = 2;
            bool lbCorrecto = base._Delete();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                // The number is passed through SQLString with the same width arguments used
                // elsewhere, so conditions match the stored format; it includes the letter only
                // when "wl_serFact" is true.
                string strCond = " Where empresa = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Empresa);
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
                {
                    strCond = strCond + " and numero = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Letra + (_Documento as obveVanFRA)._Numero, 10, ' ', true);
                }
                else
                {
                    strCond = strCond + " and numero = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Numero, 10, ' ', true);
                }

                _offlineConfig.InsertDeleteNet(_DeleteNetID, "FACTURAS", "GESTION", "C_FACTUVEN", _TipoBorrado, cEjercicio, strCond);
                if (EW_GLOBAL._ModuloActivo("TPV"))
                {
                    // With TPV active, the same header condition is also queued for both TPV
                    // tables.
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "TPVSINARQUEO", "GESTION", "C_FACTUVEN", _TipoBorrado, cEjercicio, strCond);
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "TPVCONARQUEO", "GESTION", "C_FACTUVEN", _TipoBorrado, cEjercicio, strCond);
                }

                // Exposes whether the deleted invoice was a direct invoice to code running after
                // this delete.
                OFFLINE._VieneDeFacturaDirecta = (_Documento as obveVanFRA)._Cabecera._FacturaDirecta;
            }

            // Reset before later entries so they are not tagged with the header deletion type.
            _TipoBorrado = 0;
            if (_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> camposFiltro = new List<OfflineConfig.CamposFiltro>()
                {
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Empresa",
                        valor = (_Documento as obveVanFRA)._Empresa
                    },
                    new OfflineConfig.CamposFiltro()
                    {
                        campo = "Ejercicio",
                        valor = cEjercicio
                    }
                };

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
                {
                    camposFiltro.Add(new OfflineConfig.CamposFiltro()
                    {
                        campo = "Numero",
                        valor = (_Documento as obveVanFRA)._Letra + (_Documento as obveVanFRA)._Numero
                    });
                }
                else
                {
                    camposFiltro.Add(new OfflineConfig.CamposFiltro()
                    {
                        campo = "Numero",
                        valor = (_Documento as obveVanFRA)._Numero
                    });
                }
                // The control row is matched by company, exercise and number, built with the same
                // letter rule as the DeleteNet condition.
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, camposFiltro);
            }

            //Recalcular el Riesgo del cliente asociado
            _offlineConfig._RecalcularRiesgoClienteOffline((_Documento as obveVanFRA)._Empresa, (_Documento as obveVanFRA)._Cabecera._Cliente);

            return lbCorrecto;
        }

        /// <summary>
        /// The lot and serial handling runs before the Before-phase return on purpose: the Before
        /// call reads the line's lots and series, and the After call writes their delete entries.
        /// </summary>
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento) {

            bool lbCorrecto = base._Delete_Linea(toLineaDocumento);

            _LineaDocumento = toLineaDocumento;

            //Addon de números de serie y lotes
            if (_ControlBorrados && (_LineaDocumento != null))
            {
                // The cast assumes the line is an obveVanLinFRA; it is only reached when deletion
                // control is active and a line was passed.
                if ((_LineaDocumento as obveVanLinFRA)._UsaLotes)
                {
                    GestionarLotes();
                }

                if ((_LineaDocumento as obveVanLinFRA)._UsaSeries)
                {
                    GestionarSeries();
                }
            }

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                string tabla = "FACTURAS";
                // Unlike the header condition, the line condition keeps the letter in its own
                // column and adds the line number.
                string strCond = " Where empresa = " + _extensionDocFactVentaDA.SQLString(toLineaDocumento._Empresa) +
                    " and numero = " + _extensionDocFactVentaDA.SQLString(toLineaDocumento._Numero, 10, ' ', true) +
                    " and letra = " + _extensionDocFactVentaDA.SQLString(toLineaDocumento._Letra, 2) +
                    " and linia = " + _extensionDocFactVentaDA.SQLString(toLineaDocumento._Linea);
                _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "D_ALBVEN", _TipoBorrado, cEjercicio, strCond);
                if (EW_GLOBAL._ModuloActivo("TPV"))
                {
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "TPVSINARQUEO", "GESTION", "D_ALBVEN", _TipoBorrado, cEjercicio, strCond);
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "TPVCONARQUEO", "GESTION", "D_ALBVEN", _TipoBorrado, cEjercicio, strCond);
                }
            }

            return lbCorrecto;
        }

        /// <summary>
        /// Only in the After phase and under deletion control are removals since the last snapshot
        /// queued, in the order installments, reference lines, then cash movements.
        /// </summary>
        public override bool _Save(bool tbForzarGuardarLineas = false) {

            bool lbCorrecto = base._Save(tbForzarGuardarLineas);

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                GestionarGiros();
                GestionarRefAlbCli();
                GestionarMovimientosCaja();
            }

            return lbCorrecto;
        }

        /// <summary>
        /// Risk is recalculated in the After phase before delegating to the base method, which
        /// decides the return value.
        /// </summary>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false) {

            if (_eBeforeAfter == TipoExecute.After)
            {
                //Ejecutar el método para recalcular el riego del cliente aqui, al ser un método que se ejecuta al final da igual que genere los documentos siguientes.
                _offlineConfig._RecalcularRiesgoClienteOffline((_Documento as obveVanFRA)._Empresa, (_Documento as obveVanFRA)._Cabecera._Cliente);
            }

            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }

        /// <summary>
        /// Returns true only in the After phase for an invoice that _Load marked read-only; every
        /// other case returns false.
        /// </summary>
        public override bool _Validar_Solo_Lectura() {

            if ((_eBeforeAfter == TipoExecute.After) && (_bSoloLectura))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Método para generar el delete de lotes cuando se elimina un albarán
        /// </summary>
        private void GestionarLotes() {

            // The query uses _LineaReal, while the delete condition below uses _Linea and the
            // exercise as the period.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                lisPropiedades.Clear();
                foreach (DataRow dRow in _extensionDocVentaLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta).Rows)
                {
                    lisPropiedades.Add(dRow["lote"].ToString());
                }
            }
            else
            {
                if (lisPropiedades.Count > 0)
                {
                    string tabla = "C_ALBVEN";
                    // Each entry takes the next order number, e.g. a starting order of 7 with lots
                    // L1 and L2 gives orders 7 and 8.
                    int newOrden = _offlineConfig.GetNewOrdenDeleteNet(tabla);
                    string lcCondicionWhere = string.Empty;

                    foreach (string lote in lisPropiedades)
                    {
                        lcCondicionWhere = " Where empresa = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Empresa) +
                                " and numero = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) +
                                " and letra = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Letra, 2) +
                                " and linia = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Linea) +
                                " and periodo = " + _extensionDocVentaLineaDA.SQLString(cEjercicio) +
                                " and lote = " + _extensionDocVentaLineaDA.SQLString(lote);

                        _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "LOTES", "LTALBVE", _TipoBorrado, newOrden, cEjercicio, lcCondicionWhere);
                        newOrden++;
                    }
                }
            }
        }

        //Idéntico al método GestionarLotes
        private void GestionarSeries() {

            // Same two-pass pattern as lots; series are kept in lisSeries, apart from the lots.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // The series condition uses the albaran and linea columns, has no period, and
                // targets VENSER under "GESTION".
                lisSeries.Clear();
                foreach (DataRow dRow in _extensionDocVentaLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, _LineaDocumento._Letra, _LineaDocumento._LineaReal, Documento.AlbaranVenta).Rows)
                {
                    lisSeries.Add(dRow["serie"].ToString());
                }
            }
            else
            {
                if (lisSeries.Count > 0)
                {
                    string tabla = "C_ALBVEN";
                    // Order numbers are consecutive from the value returned for the table, one per
                    // series.
                    int newOrden = _offlineConfig.GetNewOrdenDeleteNet(tabla);
                    string lcCondicionWhere = string.Empty;

                    foreach (string serie in lisSeries)
                    {
                        lcCondicionWhere = " Where empresa = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Empresa) +
                                " and albaran = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) +
                                " and letra = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Letra, 2) +
                                " and linea = " + _extensionDocVentaLineaDA.SQLString(_LineaDocumento._Linea) +
                                " and serie = " + _extensionDocVentaLineaDA.SQLString(serie);

                        _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "VENSER", _TipoBorrado, newOrden, cEjercicio, lcCondicionWhere);
                        newOrden++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list when TPV is inactive, so the later set difference finds nothing to
        /// delete.
        /// </summary>
        private IList<int> MovimientosDeCaja() {

            IList<int> lListMoviCaja;

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                lListMoviCaja = _extensionDocFactVentaDA.GetMovimientosDeCaja(cEjercicio,
                            _Documento._Empresa, _Documento._Numero, _Documento._Letra);
            }
            else
            {
                lListMoviCaja = new List<int>();
            }

            return lListMoviCaja;
        }

        private void GestionarMovimientosCaja() {

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                // lisMovimientosCaja is not refreshed after a comparison, so without this guard a
                // second save under the same DeleteNet id would queue the same removals again.
                if ((!string.IsNullOrWhiteSpace(_oldDeleteNetIDMovCaja)) && _oldDeleteNetIDMovCaja.Equals(_DeleteNetID))
                {
                    return;
                }

                IList<int> listMovimientosActual = MovimientosDeCaja();

                // Set difference of the snapshot minus the current movements, e.g. snapshot
                // {4,5,6} and current {4,6} yield 5. That one movement produces two entries, one
                // per TPV table.
                IEnumerable<int> listMovimientosModificados = lisMovimientosCaja.Except(listMovimientosActual);

                if (listMovimientosModificados.Any())
                {
                    List<string> tablas = new List<string>() { "TPVSINARQUEO", "TPVCONARQUEO" };
                    string strCond = string.Empty;

                    foreach (int movimiento in listMovimientosModificados)
                    {
                        strCond = " Where empresa = " + _extensionDocFactVentaDA.SQLString(_Documento._Empresa) +
                                " and numero = " + _extensionDocFactVentaDA.SQLString(_Documento._Numero, 10, ' ', true) +
                                " and letra = " + _extensionDocFactVentaDA.SQLString(_Documento._Letra, 2) +
                                " and ejercicio = " + _extensionDocFactVentaDA.SQLString(cEjercicio) +
                                " and linea = " + _extensionDocFactVentaDA.SQLString(movimiento);

                        foreach (string tabla in tablas)
                        {
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "TPV", "TIKETS", _TipoBorrado, cEjercicio, strCond);
                        }
                    }

                    // Recorded only when something was queued, so a save with no removals does not
                    // block a later one.
                    _oldDeleteNetIDMovCaja = _DeleteNetID;
                }
            }
        }

        /// <summary>
        /// An installment counts as removed when the current list does not Contain it under
        /// LineaGiro's equality; each removal gets the next order number.
        /// </summary>
        private void GestionarGiros() {

            List<LineaGiro> giros = (_Documento as obveVanFRA)._GirosPrc.ToList();
            string tabla = "FACTURAS";
            int newOrden = _offlineConfig.GetNewOrdenDeleteNet(tabla);
            string lcCondicionWhere = string.Empty;

            foreach (LineaGiro giro in lisGiros)
            {
                if (!giros.Contains(giro))
                {
                    lcCondicionWhere = " Where empresa = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Empresa) +
                                    " and numero = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Numero, 10, ' ', true) +
                                    " and letra = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Letra, 2) +
                                    " and giro = " + _extensionDocFactVentaDA.SQLString(giro._Giro);

                    _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "ALB_FPAG", _TipoBorrado, newOrden, cEjercicio, lcCondicionWhere);
                    newOrden++;
                }
            }

            // The snapshot becomes the current installments, so the next save compares only
            // against this state.
            lisGiros = giros;
        }

        private void GestionarRefAlbCli() {

            // Reference lines are compared by their _Linia number, not by object.
            List<ILinTRel> refAlbCli = (_Documento as obveVanFRA)._ReferenciasCliente.ToList();
            List<int> lisRefAlbCli = new List<int>();

            foreach (ReferenciaCliente lrefAlb in refAlbCli)
            {
                lisRefAlbCli.Add(lrefAlb._Linia);
            }

            string tabla = "FACTURAS";
            int newOrden = _offlineConfig.GetNewOrdenDeleteNet(tabla);
            string lcCondicionWhere = string.Empty;

            foreach (int refAlb in lisRefalbcli)
            {
                if (!(lisRefAlbCli.Contains(refAlb)))
                {
                    lcCondicionWhere = " Where empresa = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Empresa) +
                                    " and numero = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Numero, 10, ' ', true) +
                                    " and letra = " + _extensionDocFactVentaDA.SQLString((_Documento as obveVanFRA)._Letra, 2) +
                                    " and linia = " + _extensionDocFactVentaDA.SQLString(refAlb);

                    _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "REFALBCLI", _TipoBorrado, newOrden, cEjercicio, lcCondicionWhere);
                    newOrden++;
                }
            }

            // Replaces the snapshot so a later save does not queue the same removed reference
            // again.
            lisRefalbcli = lisRefAlbCli;
        }

        #endregion Otros
    }
}
