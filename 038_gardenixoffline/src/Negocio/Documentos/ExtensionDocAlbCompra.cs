/*
 * Records deletions on a purchase delivery note and its lines as entries written through
 * InsertDeleteNet, and marks the note read-only when the offline configuration and control table
 * say so. The document extension and its line extension override the base load, save and delete
 * calls, which run in a Before phase and an After phase (_eBeforeAfter). In the After phase of
 * load, the document extension decides whether deletions are tracked, creates one batch ID for
 * them and snapshots the current giro rows. Later, header, line and giro deletions, and the lots
 * and serials that disappear from a line, are written as restriction clauses under that shared ID.
 * The line extension reads the parent's flags, batch ID and deletion type, so the parent document
 * must have been loaded first.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using gardenix.offline.Negocio.Clases;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Document-level extension; the line type registered in the constructor makes each line get an
    /// ExtensionDocAlbCompraLinea, which relies on being parented by this class.
    /// </summary>
    public class ExtensionDocAlbCompra : _ExtensionDocCompraDocumentoAlbaran
    {
        /// <summary>
        /// Set by _Load from the control table when the priority condition holds; reported by
        /// _Validar_Solo_Lectura only in the After phase.
        /// </summary>
        private bool bSoloLectura;

        public bool _bSoloLectura
        {
            get { return bSoloLectura; }
            set { bSoloLectura = value; }
        }

        /// <summary>
        /// True when deletions of this note must be recorded; it gates the header, line, giro, lot
        /// and serial deletion records.
        /// </summary>
        protected   internal   bool _ControlBorrados = false;
        private readonly string tablaExtendida = "CTRL_ALBC";
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Giro rows as they were at load or at the last After-phase save; GestionarGiros compares
        /// it with the current rows to find removed ones.
        /// </summary>
        private List<LineaGiro> lisGiros = new List<LineaGiro>();
        /// <summary>
        /// Batch ID shared by every deletion record of this document and its lines; regenerated on
        /// each tracked load.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        protected internal bool _ControlBorradosTablaControl = false;
        /// <summary>
        /// Deletion type passed to InsertDeleteNet: 2 while _Delete runs, 0 otherwise, so line and
        /// giro records outside a full delete carry 0.
        /// </summary>
        protected internal int _TipoBorrado = 0;
        private IBaseDA _extensionDocAlbCompraDA;

        /// <summary>
        /// Offline configuration from the dependency injector; it answers the priority and control
        /// conditions and stores the deletion records.
        /// </summary>
        protected gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();

        public ExtensionDocAlbCompra(IBaseDA baseDA) : base()
        {
            // The global variable wc_any is read once here and used as the Ejercicio or periodo
            // value in every filter and deletion record.
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _extensionDocAlbCompraDA = baseDA;
            _ExtensionDocsDocumentoLineaType = typeof(ExtensionDocAlbCompraLinea);
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            // The extra logic runs only when the base load succeeded; a failed load returns false
            // with the flags left as they were.
            bool loadResult = base._Load(tcEmpresa, tcNumero, tcProveedor);

            if(loadResult)
            {
                // In the Before phase the document is not loaded yet, so the flags are left for
                // the After phase.
                if(_eBeforeAfter == TipoExecute.Before)
                {
                    return loadResult;
                }

                // A note with a non-blank invoice reference is checked under document type "76",
                // otherwise under "63"; both conditions below use this one-item list.
                bool bFactura = !string.IsNullOrWhiteSpace(((_Documento as ewDocCompraALBARAN)._Cabecera)._Factura);

                List<string> listDocTypes = new List<string>() { bFactura ? "76" : "63" };

                // Reset before each check so a previous load's read-only state does not carry over
                // when the priority condition is false.
                bSoloLectura = false;

                if(_offlineConfig.CondicionPrioridadDocumentos(listDocTypes))
                {
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Proveedor", tcProveedor);
                }

                // Both tracking flags and the giro snapshot are cleared first, so an untracked
                // load leaves nothing from an earlier document.
                _ControlBorradosTablaControl = false;
                _ControlBorrados = false;

                lisGiros = new List<LineaGiro>();

                if(_offlineConfig.CondicionControlDocumentos(listDocTypes))
                {
                    // _ControlBorrados depends on the control table row, while
                    // _ControlBorradosTablaControl only records that the control condition held;
                    // _Delete uses them separately.
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Proveedor", tcProveedor);
                    _ControlBorradosTablaControl = true;
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                    // Snapshot taken at load so that giros removed before the next save can be
                    // detected.
                    lisGiros = (_Documento as ewDocCompraALBARAN)._GirosPrc.ToList();
                }
            }
            return loadResult;
        }

        public override bool _Delete()
        {
            // Set before the base delete so anything reading it while that call runs, such as
            // _Delete_Linea, sees type 2; when the Before phase returns early it stays 2 until the
            // After phase resets it.
            _TipoBorrado = 2;

            bool bDelete = base._Delete();

            // The Before phase reports success without recording anything; deletion records are
            // written only after the base delete has run.
            if(_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if(_ControlBorrados)
            {
                string cRestricAux = string.Empty;

                // Restriction identifying the header row by company, number and supplier, built
                // with the data access layer's SQLString formatting.
                cRestricAux = " Where empresa = " + _extensionDocAlbCompraDA.SQLString(((ewDocCompraALBARAN)_Documento)._Empresa, 0, ' ', false) +
                              " and numero = " + _extensionDocAlbCompraDA.SQLString(((ewDocCompraALBARAN)_Documento)._Numero, 10, ' ', true) +
                              " and proveedor = " + _extensionDocAlbCompraDA.SQLString((((ewDocCompraALBARAN)_Documento)._Cabecera)._Proveedor, 2, ' ', false);

                // A global flag selects "FACTURAC" instead of "C_ALBCOM" as the source table of
                // the record; it is cleared at the end of the After phase.
                if(OFFLINE._VieneDeFacturaDirecta)
                {
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "FACTURAC", "GESTION", "C_ALBCOM", _TipoBorrado, cEjercicio, cRestricAux);
                }
                else
                {
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "C_ALBCOM", "GESTION", "C_ALBCOM", _TipoBorrado, cEjercicio, cRestricAux);
                }
            }

            _TipoBorrado = 0;

            // Removes this note's control table row when the control condition held at load, even
            // if no deletion record was written above.
            if(_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> camposFiltro = new List<OfflineConfig.CamposFiltro>()
                                                                {
                                                                    new OfflineConfig.CamposFiltro(){
                                                                        campo = "Empresa",
                                                                        valor = (_Documento as ewDocCompraALBARAN)._Empresa
                                                                    },
                                                                    new OfflineConfig.CamposFiltro(){
                                                                        campo = "Ejercicio",
                                                                        valor = cEjercicio
                                                                    },
                                                                    new OfflineConfig.CamposFiltro(){
                                                                        campo = "Numero",
                                                                        valor = (_Documento as ewDocCompraALBARAN)._Numero
                                                                    },
                                                                    new OfflineConfig.CamposFiltro()
                                                                    {
                                                                        campo = "Proveedor",
                                                                        valor = (_Documento as ewDocCompraALBARAN)._Cabecera._Proveedor
                                                                    }
                                                                };

                // The filter adds the Ejercicio value to company, number and supplier.
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, camposFiltro);
            }

            // Cleared after each After-phase delete so the direct-invoice choice does not leak
            // into later deletions.
            OFFLINE._VieneDeFacturaDirecta = false;
            return bDelete;
        }

        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            // Unlike _Delete, this leaves _TipoBorrado as it is, so a line deleted on its own is
            // recorded with type 0 and one deleted within _Delete with type 2.
            bool bDelete = base._Delete_Linea(toLineaDocumento);

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                // Same header restriction as in _Delete plus the line number, recorded against
                // D_ALBCOM.
                string cRestricAux = " Where empresa = " + _extensionDocAlbCompraDA.SQLString(toLineaDocumento._Empresa, 0, ' ', false) +
                            " and numero = " + _extensionDocAlbCompraDA.SQLString(toLineaDocumento._Numero, 10, ' ', true) +
                            " and proveedor = " + _extensionDocAlbCompraDA.SQLString(((IDocCompraLin)toLineaDocumento)._Proveedor, 2, ' ', false) +
                            " and linia = " + _extensionDocAlbCompraDA.SQLString(toLineaDocumento._Linea, 0, ' ', false);

                if(OFFLINE._VieneDeFacturaDirecta)
                {
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "FACTURAC", "GESTION", "D_ALBCOM", _TipoBorrado, cEjercicio, cRestricAux);
                }
                else
                {
                    _offlineConfig.InsertDeleteNet(_DeleteNetID, "C_ALBCOM", "GESTION", "D_ALBCOM", _TipoBorrado, cEjercicio, cRestricAux);
                }
            }

            return bDelete;
        }

        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            // Giro comparison runs only in the After phase, once the base save has stored the
            // current giros.
            bool bSave = base._Save(tbForzarGuardarLineas);

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (_ControlBorrados)
            {
                GestionarGiros();
            }

            return bSave;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only is reported only in the After phase, when _Load has set bSoloLectura; in
            // the Before phase this always returns false.
            return _eBeforeAfter == TipoExecute.After && bSoloLectura;
        }

        private void GestionarGiros()
        {
            // Current giro rows; they become the new snapshot at the end.
            List<LineaGiro> lineaGiroAux = (_Documento as ewDocCompraALBARAN)._GirosPrc.ToList();

            string cRestricAux = string.Empty;

            string tabla = "C_ALBCOM";

            // Each record gets a consecutive order number starting from a fresh one for C_ALBCOM;
            // with three removed giros and a starting order of 5, they are written as 5, 6 and 7.
            int orden = _offlineConfig.GetNewOrdenDeleteNet(tabla);

            foreach(LineaGiro item in lisGiros)
            {
                // Only giros in the old snapshot and missing now are recorded; for an old list 1,
                // 2, 3 and a current list 1, 3, one ALB_FPA2 record is written for giro 2. New
                // giros produce nothing. The match uses LineaGiro's Equals.
                if(!lineaGiroAux.Contains(item))
                {
                    cRestricAux = " Where empresa = " + _extensionDocAlbCompraDA.SQLString((string)_Documento._Empresa, 0, ' ', false) +
                        " and numero = " + _extensionDocAlbCompraDA.SQLString((string)_Documento._Numero, 10, ' ', true) +
                        " and proveedor = " + _extensionDocAlbCompraDA.SQLString((string)_Documento._Cabecera._Proveedor, 2, ' ', false) +
                        " and giro = " + _extensionDocAlbCompraDA.SQLString(item._Giro, 0, ' ', false);

                    _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "ALB_FPA2", _TipoBorrado, orden, cEjercicio, cRestricAux);
                    orden++;
                }
            }

            // Replacing the snapshot keeps a later save from writing the same removal twice.
            lisGiros = lineaGiroAux;
        }
    }

    /// <summary>
    /// Line-level extension; it tracks lots and serials of one note line and writes records for
    /// those removed, using its parent's batch ID and deletion type.
    /// </summary>
    public class ExtensionDocAlbCompraLinea : _ExtensionDocCompraDocumentoAlbaranLinea
    {
        private DataAccess.IExtensionDocLineaDA _extensionDonAlbCompraLineaDA;
        private readonly string cEjercicio = string.Empty;
        /// <summary>
        /// Lot codes captured after the last save of this line.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        /// <summary>
        /// Serial codes captured after the last save of this line.
        /// </summary>
        private List<string> lisSeries = new List<string>();

        private gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();

        public ExtensionDocAlbCompraLinea() : base()
        {
            _extensionDonAlbCompraLineaDA = DependencyInjector.Instance.Retrieve<DataAccess.IExtensionDocLineaDA>();
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        }

        public override bool _Save()
        {
            // The base save runs first in both phases; GestionarLotes and GestionarSeries then
            // branch on the phase themselves.
            bool bSave = base._Save();

            // The cast assumes the parent is an ExtensionDocAlbCompra; tracking follows the
            // parent's _ControlBorrados, and lot and serial handling follows the line's own flags.
            if (((ExtensionDocAlbCompra)_Parent)._ControlBorrados)
            {
                if (((ewDocCompraLinALBARAN)_LineaDocumento)._UsaLotes)
                {
                    GestionarLotes();
                }

                if (((ewDocCompraLinALBARAN)_LineaDocumento)._UsaSeries)
                {
                    GestionarSeries();
                }
            }

            return bSave;
        }

        private void GestionarLotes()
        {
            DataTable tablaLotes;

            // Before the save, captured lots are compared with the stored ones; after the save,
            // the capture is refreshed. Nothing is compared until one After-phase save has filled
            // the list.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                if (lisPropiedades.Count > 0)
                {
                    // Lots currently stored for this line, looked up by Ejercicio, company,
                    // number, supplier and real line number.
                    tablaLotes = _extensionDonAlbCompraLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, ((IDocCompraLin)_LineaDocumento)._Proveedor, _LineaDocumento._LineaReal, DataAccess.Documento.AlbaranCompra);

                    string cRestricAux = string.Empty;

                    string tabla = "C_ALBCOM";

                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    foreach(string prop in lisPropiedades)
                    {
                        // Single quotes are doubled because the lot is embedded in a
                        // DataTable.Select expression; a lot named O'K becomes 'O''K'.
                        if(tablaLotes.Select("LOTE = '" + prop.Replace("'", "''") + "'").Length == 0)
                        {
                            cRestricAux = " Where empresa = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Empresa, 0, ' ', false) +
                                 " and numero = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) +
                                 " and proveedor = "+ _extensionDonAlbCompraLineaDA.SQLString(((IDocCompraLin)_LineaDocumento)._Proveedor, 2, ' ', false) +
                                 " and linia = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Linea, 0, ' ', false) + 
                                 " and periodo = " + _extensionDonAlbCompraLineaDA.SQLString(cEjercicio, 0, ' ', false) +
                                 " and lote = " + _extensionDonAlbCompraLineaDA.SQLString(prop, 0, ' ', false);

                            // First record removes the lot from this line's lot table, keyed by
                            // line and periodo.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocAlbCompra)_Parent)._DeleteNetID, tabla, "LOTES", "LTALBCO", ((ExtensionDocAlbCompra)_Parent)._TipoBorrado, orden, cEjercicio, cRestricAux);
                            orden++;

                            cRestricAux = " Where empresa = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Empresa, 0, ' ', false) +
                                " and articulo = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Articulo, 0, ' ', false) +
                                " and ejercicio = " + _extensionDonAlbCompraLineaDA.SQLString(cEjercicio, 0, ' ', false) +
                                " and lote = " + _extensionDonAlbCompraLineaDA.SQLString(prop, 0, ' ', false);

                            // Second record removes the lot's entry in STOCKS/COSTELOT, keyed by
                            // article and Ejercicio rather than by the note, so each missing lot
                            // uses two consecutive order numbers.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocAlbCompra)_Parent)._DeleteNetID, "STOCKS", "LOTES", "COSTELOT", ((ExtensionDocAlbCompra)_Parent)._TipoBorrado, orden, cEjercicio, cRestricAux);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // After the save the list is rebuilt from the stored rows, so it always holds
                // exactly what the last save left in the database.
                lisPropiedades.Clear();

                tablaLotes = _extensionDonAlbCompraLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, ((IDocCompraLin)_LineaDocumento)._Proveedor, _LineaDocumento._LineaReal, DataAccess.Documento.AlbaranCompra);

                foreach (DataRow row in tablaLotes.Rows)
                {
                    lisPropiedades.Add(row["lote"].ToString());
                }
            }
        }

        private void GestionarSeries()
        {
            DataTable tablaSeries;

            // Same Before/After pattern as GestionarLotes, for serial numbers.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                if (lisSeries.Count > 0)
                {
                    tablaSeries = _extensionDonAlbCompraLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, ((IDocCompraLin)_LineaDocumento)._Proveedor, _LineaDocumento._LineaReal, DataAccess.Documento.AlbaranCompra);

                    string cRestricAux = string.Empty;

                    string tabla = "C_ALBCOM";

                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    foreach (string prop in lisSeries)
                    {
                        // Quotes are doubled for the DataTable expression as with lots; the
                        // restriction below uses the columns albaran and linea instead of numero
                        // and linia.
                        if (tablaSeries.Select("SERIE = '" + prop.Replace("'", "''") + "'").Length == 0)
                        {
                            cRestricAux = " Where empresa = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Empresa, 0, ' ', false) +
                                 " and albaran = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true) +
                                 " and proveedor = " + _extensionDonAlbCompraLineaDA.SQLString(((IDocCompraLin)_LineaDocumento)._Proveedor, 2, ' ', false) +
                                 " and linea = " + _extensionDonAlbCompraLineaDA.SQLString(_LineaDocumento._Linea, 0, ' ', false) +
                                 " and serie = " + _extensionDonAlbCompraLineaDA.SQLString(prop, 0, ' ', false);

                            // Each missing serial gets one COMSER record under the parent's batch
                            // ID and deletion type.
                            _offlineConfig.InsertDeleteNet(((ExtensionDocAlbCompra)_Parent)._DeleteNetID, tabla, "GESTION", "COMSER", ((ExtensionDocAlbCompra)_Parent)._TipoBorrado, orden, cEjercicio, cRestricAux);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // Serials are recaptured after each save so the next Before phase compares against
                // the latest stored set.
                lisSeries.Clear();

                tablaSeries = _extensionDonAlbCompraLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, ((IDocCompraLin)_LineaDocumento)._Proveedor, _LineaDocumento._LineaReal, DataAccess.Documento.AlbaranCompra);

                foreach (DataRow row in tablaSeries.Rows)
                {
                    lisSeries.Add(row["serie"].ToString());
                }
            }
        }
    }
}
