/*
 * Extends the sales delivery-note document so that, when the offline control conditions hold,
 * local removals are queued as delete records through OfflineConfig.InsertDeleteNet. Each override
 * calls the base method first and then branches on _eBeforeAfter. The Before pass returns true
 * early, except that lots and serials are captured when a line is deleted; the After pass does the
 * offline work. _Load, in its After pass, decides the read-only state, generates _DeleteNetID and
 * snapshots deliveries, giros, client references, cash movements and rectified invoices. _Save
 * later diffs those snapshots against the document, while _Delete and _Delete_Linea queue header
 * and line deletes using the static OFFLINE flags, which _Delete clears at its end.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using brinoria.ewbase.Clases;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocAlbVenta : brinoria.ewbase._ExtensionDocVentaDocumentoAlbaran
    {
        /// <summary>
        /// Read once in the constructor from the global variable wc_any and then used as the
        /// ejercicio or periodo value in filters and as the exercise argument of every
        /// InsertDeleteNet call.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Set in _Load's After pass by CondicionPrioridadDocumentos, cleared by
        /// _Abandonar_Documento, and reported by _Validar_Solo_Lectura only during the After pass.
        /// </summary>
        bool bSoloLectura = false;
        public bool _bSoloLectura {
            get {
                return bSoloLectura;
            }
            set {
                bSoloLectura = value;
            } 
        }

        /// <summary>
        /// Filled through the ref argument of RevisarTablaControl in _Load; being a field, it keeps
        /// its last value when that check returns false, and that value then feeds
        /// CondicionControlDocumentos.
        /// </summary>
        private int idTabrel;
        private readonly string tablaExtendida = "CTRL_ALBV";
        /// <summary>
        /// Snapshots taken in _Load's After pass while the control condition holds; _Save compares
        /// them with the current document and queues a delete for each entry that has gone.
        /// Deliveries, giros and client references are replaced with the current state after each
        /// save; cash movements and rectified invoices are not, and rely on the _oldDeleteNetID
        /// guards instead.
        /// </summary>
        private List<string> lisEntregas = new List<string>();
        private List<LineaGiro> lisGiros = new List<LineaGiro>();
        private List<int> lisRefalbcli = new List<int>();
        private List<int> lisMovimientosCaja = new List<int>();
        private List<int> lisFacturasRectificadas = new List<int>();
        /// <summary>
        /// Hold the _DeleteNetID under which cash-movement and rectified-invoice deletes were last
        /// queued, so later saves under the same id skip them; the new id from the next qualifying
        /// _Load lets them run again.
        /// </summary>
        private string _oldDeleteNetIDMovCaja = string.Empty;
        private string _oldDeleteNetIDFactRectificada = string.Empty;

        /// <summary>
        /// Injected through the constructor; queries cash movements and rectified invoices and
        /// quotes values with SQLString in header-level filters.
        /// </summary>
        gardenix.offline.DataAccess.IExtensionDocAlbVentaDA _extensionDocAlbVentaDA;

        /// <summary>
        /// True only when the document was already in the control table while the control condition
        /// held; gates every delete-record path in this class.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// Set whenever the control condition held in _Load, even if the document had no
        /// control-table row; tells _Delete to remove that row.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Passed as the deletion type to every InsertDeleteNet call; _Delete sets it to 2 and
        /// resets it to 0 after queuing the header record, so other paths send whatever value it
        /// holds at that moment.
        /// </summary>
        protected internal int _TipoBorrado;
        /// <summary>
        /// Generated fresh by each _Load that meets the control condition and shared by every
        /// delete record queued afterwards, grouping them under one id.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        protected gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();

        /// <summary>
        /// Taken from the dependency container in the constructor; reads a line's lots and serials
        /// and quotes the values in their filters.
        /// </summary>
        gardenix.offline.DataAccess.IExtensionDocLineaDA _extensionDocVentaLineaDA;

        /// <summary>
        /// Line being deleted, stored by _Delete_Linea so that GestionarLotes and GestionarSeries
        /// can read it in both passes.
        /// </summary>
        private IDocumentLinea _LineaDocumento;
        /// <summary>
        /// Lots (lisPropiedades) and serials (lisSeries) of the line being deleted. They are read in the before pass, while the
        /// rows still exist, and written in the after pass.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        private List<string> lisSeries = new List<string>();


        public ExtensionDocAlbVenta(gardenix.offline.DataAccess.IExtensionDocAlbVentaDA extensionDocAlbVentaDA)
        {
            this.cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Tells the base which line extension type belongs to this document.
            this._ExtensionDocsDocumentoLineaType = typeof(ExtensionDocAlbVentaLinea);
            this._extensionDocAlbVentaDA = extensionDocAlbVentaDA;
            this._extensionDocVentaLineaDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.DataAccess.IExtensionDocLineaDA>();
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // When the base load fails, nothing below runs and the failure is returned unchanged.
            bool result = base._Load(tcEmpresa, tcNumero, tcLetra);

            if (result)
            {
                // All offline bookkeeping waits for the After pass, once the document is loaded.
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // When the document has a control-table row, its id decides through
                // CondicionPrioridadDocumentos whether it opens read-only; otherwise bSoloLectura
                // keeps its earlier value.
                if (this._offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, ref idTabrel, "Letra", tcLetra))
                {
                    bSoloLectura = _offlineConfig.CondicionPrioridadDocumentos(new List<string> { this._offlineConfig.SQLString(idTabrel) });
                }


                // Flags and snapshots are reset on every load so nothing carries over from a
                // previous document; if the control condition fails below, they stay false and
                // empty, and _Save, _Delete and _Delete_Linea queue nothing.
                _ControlBorradosTablaControl = false;
                this._ControlBorrados = false;

                this.lisEntregas = new List<string>();
                this.lisGiros = new List<LineaGiro>();
                this.lisRefalbcli = new List<int>();
                this.lisMovimientosCaja = new List<int>();
                this.lisFacturasRectificadas = new List<int>();

                if (this._offlineConfig.CondicionControlDocumentos(new List<string> { this._offlineConfig.SQLString(idTabrel) }))
                {
                    // Only a document already present in the control table arms _ControlBorrados,
                    // while the control-table cleanup in _Delete is armed in either case.
                    this._ControlBorrados = this._offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Letra", tcLetra);
                    _ControlBorradosTablaControl = true;
                    this._DeleteNetID = this._offlineConfig.GenerarRandomId();

                    foreach (brinoria.interficies.IEntregasDoc _EntregaDOC in (_Documento as obveVanTPV)._Entregas.ToList())
                    {
                        // The cast assumes every delivery is an EntregaAlbaran; its _Asi is the
                        // key that GestionarEntregas later uses in the ENTREGAS filter.
                        EntregaAlbaran _Entrega = (EntregaAlbaran)_EntregaDOC;
                        lisEntregas.Add(_Entrega._Asi);
                    }

                    this.lisGiros = (_Documento as obveVanTPV)._GirosPrc.ToList();

                    foreach (brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente _RefAlbCli in (_Documento as obveVanTPV)._ReferenciasCliente.ToList())
                    {
                        this.lisRefalbcli.Add(_RefAlbCli._Linia);
                    }

                    // Both lists are empty when the TPV or FACTUCERT module is inactive, which
                    // leaves nothing to diff on save.
                    this.lisMovimientosCaja = MovimientosDeCaja().ToList();

                    this.lisFacturasRectificadas = FacturasRectificadas().ToList();

                }
            }
            return result;
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // The read-only flag is cleared in both passes before anything else runs.
            this.bSoloLectura = false;
            if (base._eBeforeAfter == TipoExecute.After)
            {
                // Client risk is recalculated only in the After pass; base._Abandonar_Documento
                // still runs afterwards, and its result is returned.
                this._offlineConfig._RecalcularRiesgoClienteOffline((_Documento as obveVanTPV)._Empresa, (_Documento as obveVanTPV)._Cabecera._Cliente);
            }
            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }
        public override bool _Delete()
        {
            // Set before the base call so the value is already 2 during the base delete and is
            // still 2 for the header record queued below.
            this._TipoBorrado = 2;
            bool RETURN = base._Delete();

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            string num = (_Documento as obveVanTPV)._Numero;
            // After an invoice annulment the invoice number replaces the document number in the
            // filter; the same substitution recurs in the line, lot, serial, giro, reference, cash
            // and rectified-invoice paths.
            if (OFFLINE._VieneDeAnulacionFactura)
            {
                num = OFFLINE._NumeroFactura;
            }

            if (this._ControlBorrados)
            {
                // The number is formatted to a fixed 10-character space-padded form and the letra
                // to length 2, so the filter compares against those fixed-width values.
                string txtIn = " Where empresa = " + this._extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Empresa)
                       + " and numero = " + this._extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                       + " and letra = " + this._extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Letra, tnLongitud: 2);

                // A direct invoice queues the header delete under FACTURAS, plus TPVSINARQUEO and
                // TPVCONARQUEO when TPV is active; otherwise one record goes under C_ALBVEN. All
                // target C_ALBVEN.
                if (OFFLINE._VieneDeFacturaDirecta)
                {
                    this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "FACTURAS", "GESTION", "C_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                    if (EW_GLOBAL._ModuloActivo("TPV"))
                    {
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "TPVSINARQUEO", "GESTION", "C_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "TPVCONARQUEO", "GESTION", "C_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                    }
                }
                else
                {
                    this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "C_ALBVEN", "GESTION", "C_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                }
            }

            // Reset after the header record so later operations do not inherit deletion type 2.
            this._TipoBorrado = 0;

            if (this._ControlBorradosTablaControl)
            {
                // Filters by empresa, ejercicio, number and letra; unlike the delete filters
                // above, it uses the document's own number even after an annulment.
                List<OfflineConfig.CamposFiltro> lisFiltro = new List<OfflineConfig.CamposFiltro> {
                    new OfflineConfig.CamposFiltro {campo = "Empresa", valor=(_Documento as obveVanTPV)._Empresa},
                    new OfflineConfig.CamposFiltro {campo = "Ejercicio", valor=this.cEjercicio},
                    new OfflineConfig.CamposFiltro {campo = "Numero", valor=(_Documento as obveVanTPV)._Numero},
                    new OfflineConfig.CamposFiltro {campo = "Letra", valor=(_Documento as obveVanTPV)._Letra} };

                this._offlineConfig.DeleteTablaControlManten(tablaExtendida, lisFiltro);
            }

            // The static OFFLINE flags describe only the current deletion, so they are cleared
            // here; later readers see the plain document case.
            OFFLINE._VieneDeFacturaDirecta = false;
            OFFLINE._VieneDeAnulacionFactura = false;
            OFFLINE._NumeroFactura = "";

            _offlineConfig._RecalcularRiesgoClienteOffline((_Documento as obveVanTPV)._Empresa, (_Documento as obveVanTPV)._Cabecera._Cliente);

            return RETURN;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            // The lot and serial helpers below run in both passes, reading in Before and writing
            // in After, so they must stay ahead of the early return.
            bool RETURN = base._Delete_Linea(toLineaDocumento);

            _LineaDocumento = toLineaDocumento;

            if (_ControlBorrados && _LineaDocumento != null)
            {
                // The casts assume the line is an obveVanLinTPV.
                if ((_LineaDocumento as obveVanLinTPV)._UsaLotes)
                {
                    GestionarLotes();
                }

                if ((_LineaDocumento as obveVanLinTPV)._UsaSeries)
                {
                    GestionarSeries();
                }
            }

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }
            if (this._ControlBorrados)
            {

                string num = (_Documento as obveVanTPV)._Numero;
                if (OFFLINE._VieneDeAnulacionFactura)
                {
                    num = OFFLINE._NumeroFactura;
                }

                // Same filter as the header delete plus linia from _Linea, so only this line's row
                // is targeted.
                string txtIn = " Where empresa = " + this._extensionDocAlbVentaDA.SQLString(toLineaDocumento._Empresa)
                       + " and numero = " + this._extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                       + " and letra = " + this._extensionDocAlbVentaDA.SQLString(toLineaDocumento._Letra, tnLongitud: 2)
                       + " and linia = " + this._extensionDocAlbVentaDA.SQLString(toLineaDocumento._Linea);

                // Same routing as in _Delete, but the target table is D_ALBVEN.
                if (OFFLINE._VieneDeFacturaDirecta)
                {
                    this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "FACTURAS", "GESTION", "D_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);

                    if (EW_GLOBAL._ModuloActivo("TPV"))
                    {
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "TPVSINARQUEO", "GESTION", "D_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                        this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "TPVCONARQUEO", "GESTION", "D_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                    }
                }
                else
                {
                    this._offlineConfig.InsertDeleteNet(this._DeleteNetID, "C_ALBVEN", "GESTION", "D_ALBVEN", this._TipoBorrado, this.cEjercicio, txtIn);
                }
            }
            return RETURN;
        }

        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            bool result = base._Save(tbForzarGuardarLineas);

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }
            // Each helper compares a load-time snapshot with the current document and queues
            // deletes for removed entries; records are queued in this call order.
            if (_ControlBorrados)
            {
                GestionarEntregas();
                GestionarGiros();
                GestionarRefAlbCli();
                GestionarMovimientosCaja();
                GestionarFacturasRectificadas();
            }

            return result;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only is reported only in the After pass, so the Before pass is never blocked.
            return (_eBeforeAfter == TipoExecute.After && _bSoloLectura);
        }

        #region Gestión Series y Lotes

        /// <summary>
        /// Gestiona los lotes al borrar una línea de un documento
        /// </summary>
        private void GestionarLotes()
        {
            // Before pass: the line's lots are read while their rows still exist, looked up by
            // _LineaReal.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                this.lisPropiedades.Clear();
                foreach (DataRow drLotesLinea in this._extensionDocVentaLineaDA.GetLotes(this.cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranVenta).Rows)
                {
                    this.lisPropiedades.Add(drLotesLinea["lote"].ToString());
                }
            }
            else
            {
                // After pass: one LTALBVE record per captured lot, so an empty list queues
                // nothing.
                if (this.lisPropiedades.Count > 0)
                {
                    string txtTabla = "C_ALBVEN";

                    // Order numbers start at GetNewOrdenDeleteNet and rise by one per record; for
                    // example, a start of 5 with lots A and B gives 5 and 6.
                    int liOrden = _offlineConfig.GetNewOrdenDeleteNet(txtTabla);
                    string txtIn = string.Empty;

                    string num = this._LineaDocumento._Numero;
                    if(OFFLINE._VieneDeAnulacionFactura)
                    {
                        num = OFFLINE._NumeroFactura;
                    }

                    foreach (string lote in this.lisPropiedades)
                    {
                        // The filter uses _Linea where the lookup used _LineaReal, adds periodo
                        // from cEjercicio and pins the single lot.
                        txtIn = " Where empresa = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Empresa)
                       + " and numero = " + this._extensionDocVentaLineaDA.SQLString(num, 10, ' ', true)
                       + " and letra = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Letra, 2)
                       + " and linia = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Linea)
                       + " and periodo = " + this._extensionDocVentaLineaDA.SQLString(this.cEjercicio)
                       + " and lote = " + this._extensionDocVentaLineaDA.SQLString(lote);


                        _offlineConfig.InsertDeleteNet(this._DeleteNetID, txtTabla, "LOTES", "LTALBVE", this._TipoBorrado, liOrden, this.cEjercicio, txtIn);
                        liOrden++;
                    }
                }
            }
        }




        /// <summary>
        /// Gestiona las series al borrar una línea de un documento
        /// </summary>
        private void GestionarSeries()
        {
            // Same two-pass scheme as GestionarLotes, applied to serials.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                this.lisSeries.Clear();
                foreach (DataRow dr in this._extensionDocVentaLineaDA.GetSeries(this.cEjercicio, this._LineaDocumento._Empresa, this._LineaDocumento._Numero, this._LineaDocumento._Letra, this._LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranVenta).Rows)
                {
                    this.lisSeries.Add(dr["serie"].ToString());
                }
            }
            else
            {
                if (this.lisSeries.Count > 0)
                {
                    string txtTabla = "C_ALBVEN";

                    int liOrden = _offlineConfig.GetNewOrdenDeleteNet(txtTabla);
                    string txtIn = string.Empty;
                    string num = this._LineaDocumento._Numero;

                    if (OFFLINE._VieneDeAnulacionFactura)
                    {
                        num = OFFLINE._NumeroFactura;
                    }

                    foreach (string serie in this.lisSeries)
                    {
                        // Serial rows are keyed by albaran and linea rather than numero and linia,
                        // and carry no periodo; each goes to VENSER with consecutive order
                        // numbers.
                        txtIn = " Where empresa = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Empresa)
                       + " and albaran = " + this._extensionDocVentaLineaDA.SQLString(num, 10, ' ', true)
                       + " and letra = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Letra, 2)
                       + " and linea = " + this._extensionDocVentaLineaDA.SQLString(this._LineaDocumento._Linea)
                       + " and serie = " + this._extensionDocVentaLineaDA.SQLString(serie);

                        _offlineConfig.InsertDeleteNet(this._DeleteNetID, txtTabla, "GESTION", "VENSER", this._TipoBorrado, liOrden, this.cEjercicio, txtIn);
                        liOrden++;
                    }
                }
            }
        }
        #endregion

        #region "Movimiento de Caja"

        IList<int> FacturasRectificadas()
        {
            // An inactive FACTUCERT module yields an empty list, so snapshot and current state are
            // both empty and nothing is queued.
            return EW_GLOBAL._ModuloActivo("FACTUCERT") ?
            this._extensionDocAlbVentaDA.GetFacturasRectificadas(
                cEjercicio,
                _Documento._Empresa,
                _Documento._Numero)
            : new List<int>();
        }

        /// <summary>
        /// Al borrar la factura borra sus facturas rectificadas
        /// </summary>
        private void GestionarFacturasRectificadas()
        {
            if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
            {
                // Runs at most once per _DeleteNetID, because the snapshot is never refreshed and
                // repeated saves within one load would otherwise queue the same lines again.
                if (!string.IsNullOrWhiteSpace(this._oldDeleteNetIDFactRectificada) && this._oldDeleteNetIDFactRectificada.Equals(this._DeleteNetID))
                {
                    return;
                }
                // Except yields the distinct snapshot lines missing from the current query; for
                // example, snapshot 1, 2, 3 against current 2 gives 1 and 3.
                IEnumerable<int> linas = this.lisFacturasRectificadas.Except(FacturasRectificadas());
                if (linas.Any())
                {
                    List<string> tablas = new List<string> { "TPVSINARQUEO", "TPVCONARQUEO" };
                    string txtIn = string.Empty;
                    string txtEmpresa = (_Documento as obveVanTPV)._Empresa;
                    string num = (_Documento as obveVanTPV)._Numero;

                    if (OFFLINE._VieneDeAnulacionFactura)
                    {
                        num = OFFLINE._NumeroFactura;
                    }

                    // Each removed line is queued once per table, so two removed lines give four
                    // records, all without order numbers.
                    foreach (int linea in linas)
                    {
                        foreach (string tabla in tablas)
                        {
                            txtIn = " Where empresa = " + this._extensionDocAlbVentaDA.SQLString(txtEmpresa)
                                          + " and factura = " + this._extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                                          + " and ejercicio = " + this._extensionDocAlbVentaDA.SQLString(this.cEjercicio)
                                          + " and linea = " + this._extensionDocAlbVentaDA.SQLString(linea);

                            this._offlineConfig.InsertDeleteNet(this._DeleteNetID, tabla, "GESTION", "D_FACTURECT ", this._TipoBorrado, this.cEjercicio, txtIn);
                        }
                    }
                    // Stored only when something was queued; a save with no removals leaves the
                    // guard open for a later save.
                    this._oldDeleteNetIDFactRectificada = _DeleteNetID;
                }
            }
        }
        IList<int> MovimientosDeCaja()
        {
            // An inactive TPV module yields an empty list; otherwise the lines are looked up by
            // empresa, number and letra.
            return EW_GLOBAL._ModuloActivo("TPV") ?
            this._extensionDocAlbVentaDA.GetMovimientosDeCaja(
                cEjercicio,
                _Documento._Empresa,
                _Documento._Numero,
                _Documento._Letra)
            : new List<int>();
        }
        /// <summary>
        /// Al borrar la factura borra sus movimientos de caja
        /// </summary>
        private void GestionarMovimientosCaja()
        {
            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                // se jecuta solo una vez
                if (!string.IsNullOrWhiteSpace(this._oldDeleteNetIDMovCaja) && this._oldDeleteNetIDMovCaja.Equals(this._DeleteNetID))
                {
                    return;
                }
                // The same set difference as for rectified invoices: snapshot lines no longer
                // returned by the current query.
                IEnumerable<int> linas = this.lisMovimientosCaja.Except(MovimientosDeCaja());
                if (linas.Any())
                {
                    List<string> tablas = new List<string> { "TPVSINARQUEO", "TPVCONARQUEO" };
                    string txtIn = string.Empty;
                    string txtEmpresa = (_Documento as obveVanTPV)._Empresa;
                    string txtLetra = (_Documento as obveVanTPV)._Letra;
                    string num = (_Documento as obveVanTPV)._Numero;

                    if (OFFLINE._VieneDeAnulacionFactura)
                    {
                        num = OFFLINE._NumeroFactura;
                    }

                    foreach (int linea in linas)
                    {
                        foreach (string tabla in tablas)
                        {
                            // Adds letra and ejercicio to the filter; each record goes to TIKETS
                            // under the TPV source for both tables.
                            txtIn = " Where empresa = " + this._extensionDocAlbVentaDA.SQLString(txtEmpresa)
                                          + " and numero = " + this._extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                                          + " and letra = " + this._extensionDocAlbVentaDA.SQLString(txtLetra, tnLongitud: 2)
                                          + " and ejercicio = " + this._extensionDocAlbVentaDA.SQLString(this.cEjercicio)
                                          + " and linea = " + this._extensionDocAlbVentaDA.SQLString(linea);

                            this._offlineConfig.InsertDeleteNet(this._DeleteNetID, tabla, "TPV", "TIKETS", this._TipoBorrado, this.cEjercicio, txtIn);
                        }
                    }
                    // As with rectified invoices, the guard closes only after something was
                    // queued.
                    this._oldDeleteNetIDMovCaja = _DeleteNetID;
                }
            }
        }

        #endregion

        #region Entregas
        private void GestionarEntregas()
        {
            //Recuperamos los id de las entregas actuales
            List<IEntregasDoc> _EntregasActuales = (_Documento as obveVanTPV)._Entregas.ToList();
            // Current delivery keys, built the same way as the snapshot in _Load.
            List<string> lisEntregasActuales = new List<string>();

            foreach (IEntregasDoc _EntregaDOC in _EntregasActuales)
            {
                EntregaAlbaran _Entrega = (EntregaAlbaran)_EntregaDOC;
                lisEntregasActuales.Add(_Entrega._Asi);
            }

            string txtTabla = "C_ALBVEN";
            int liOrden = _offlineConfig.GetNewOrdenDeleteNet(txtTabla);
            string txtIn = string.Empty;

            // A delivery is identified only by empresa and asi, so the annulment number
            // substitution does not apply here.
            foreach (string asi in this.lisEntregas)
            {
                if (!lisEntregasActuales.Contains(asi))
                {
                    txtIn = " Where empresa = " + _extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Empresa)
                          + " and asi = " + _extensionDocAlbVentaDA.SQLString(asi);

                    _offlineConfig.InsertDeleteNet(this._DeleteNetID, txtTabla, "GESTION", "ENTREGAS", this._TipoBorrado, liOrden, this.cEjercicio, txtIn);
                    liOrden++;
                }
            }

            // The current keys become the new snapshot, so a second save queues only deliveries
            // removed since the first.
            lisEntregas = lisEntregasActuales;
        }
        #endregion

        #region Girospagos

        private void GestionarGiros()
        {
            List<LineaGiro> _GirosActuales = (_Documento as obveVanTPV)._GirosPrc.ToList();

            string txtTabla = "C_ALBVEN";

            int liOrden = _offlineConfig.GetNewOrdenDeleteNet(txtTabla);
            string txtIn = string.Empty;

            string num = (_Documento as obveVanTPV)._Numero;
            if (OFFLINE._VieneDeAnulacionFactura)
            {
                num = OFFLINE._NumeroFactura;
            }

            foreach (LineaGiro _Giro in lisGiros)
            {
                // Contains uses LineaGiro's equality, so a giro counts as kept only when an equal
                // entry is still in _GirosPrc.
                if (!_GirosActuales.Contains(_Giro))
                {
                    txtIn = " Where empresa = " + _extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Empresa)
                          + " and numero = " + _extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                          + " and letra = " + _extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Letra, tnLongitud: 2)
                          + " and giro = " + _extensionDocAlbVentaDA.SQLString(_Giro._Giro);

                    _offlineConfig.InsertDeleteNet(this._DeleteNetID, txtTabla, "GESTION", "ALB_FPAG", this._TipoBorrado, liOrden, this.cEjercicio, txtIn);
                    liOrden++;
                }
            }

            // The current giros replace the snapshot so later saves diff against this state.
            lisGiros = _GirosActuales;
        }

        #endregion

        #region Rerencias Cliente

        private void GestionarRefAlbCli()
        {
            //Recuperamos las líneas de las referencias de cliente actuales
            List<ILinTRel> _ReferenciasActuales = (_Documento as obveVanTPV)._ReferenciasCliente.ToList();
            // Current reference line numbers, built the same way as the snapshot in _Load.
            List<int> lisRefalbcliActuales = new List<int>();

            foreach (brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente _RefAlbCli in _ReferenciasActuales)
            {
                lisRefalbcliActuales.Add(_RefAlbCli._Linia);
            }

            string txtTabla = "C_ALBVEN";
            int liOrden = _offlineConfig.GetNewOrdenDeleteNet(txtTabla);
            string txtIn = string.Empty;
            string num = (_Documento as obveVanTPV)._Numero;

            if (OFFLINE._VieneDeAnulacionFactura)
            {
                num = OFFLINE._NumeroFactura;
            }

            foreach (int _IdRefAlbCli in this.lisRefalbcli)
            {
                if (!lisRefalbcliActuales.Contains(_IdRefAlbCli))
                {
                    txtIn = " Where empresa = " + _extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Empresa)
                          + " and numero = " + _extensionDocAlbVentaDA.SQLString(num, tnLongitud: 10, tcRelleno: ' ', tlIzquierda: true)
                          + " and letra = " + _extensionDocAlbVentaDA.SQLString((_Documento as obveVanTPV)._Letra, tnLongitud: 2)
                          + " and linia = " + _extensionDocAlbVentaDA.SQLString(_IdRefAlbCli);

                    _offlineConfig.InsertDeleteNet(this._DeleteNetID, txtTabla, "GESTION", "REFALBCLI", this._TipoBorrado, liOrden, this.cEjercicio, txtIn);
                    liOrden++;
                }
            }

            // The current lines become the new snapshot, so the same removal is not queued twice.
            lisRefalbcli = lisRefalbcliActuales;
        }
        #endregion
    }
}
