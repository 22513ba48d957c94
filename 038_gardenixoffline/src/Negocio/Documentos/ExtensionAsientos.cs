/*
 * Adds offline control-table bookkeeping to the load, delete, save and read-only hooks of an
 * Asientos document. `_Load` looks up the document's row in the CTRL_ASIEN control table and
 * caches the results in fields: the relation id, the read-only flag, the target table name and a
 * snapshot of the lines and their `_Asi` values. Later `_Delete` and `_Save` calls on the same
 * instance read those cached fields. So `_Load` must run first, or both calls work from empty or
 * stale values. Deletions are queued through `InsertDeleteNet`, and control rows are removed with
 * `DeleteTablaControlManten`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.contabilidad;
using System.Windows.Forms;
using brinoria.images;
using brinoria.db;
using System.Windows;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionAsientos : _ExtensionAsientos
    {
        /// <summary>
        /// Filled by reference from `RevisarTablaControl` in `_Load`. It keeps its previous value
        /// when no control row is found. It is the key into the `GetTabrelsIDDelete` map and is
        /// passed to the data-access insert.
        /// </summary>
        int idTabrel = 0;
        /// <summary>
        /// Set only in `_Load`, from the priority condition on `idTabrel`. When true, `_Delete`
        /// refuses to delete and `_Validar_Solo_Lectura` reports the document as read-only.
        /// </summary>
        bool bSoloLectura = false;
        bool esRevisarTablaControlOk = false;

        readonly string tablaExtendida = "CTRL_ASIEN";
        /// <summary>
        /// Read from the global variable "wc_any" in both constructors. It is used as the Ejercicio
        /// value for every queued delete and every control-row filter.
        /// </summary>
        readonly string cEjercicio = string.Empty;

        /// <summary>
        /// Holds the `_Asi` values of the lines seen at load. `_Save` keeps it in step with the
        /// lines, so a removed line is recorded once and a new one is inserted once.
        /// </summary>
        private List<string> listaAsi = new List<string>();
        /// <summary>
        /// Snapshot of the lines as loaded. It stays unchanged while the user edits, so
        /// `BorradoTablaControl` and `GestionarApuntesBorrados` still reach lines that are no
        /// longer in the document.
        /// </summary>
        private List<IAsientosLinea> asientosLineas = new List<IAsientosLinea>();
        /// <summary>
        /// Table name picked from `GetTabrelsIDDelete` by `idTabrel`. It stays unchanged when the
        /// id has no entry in the map.
        /// </summary>
        private string claveTab = string.Empty;

        private IExtensionAsientosDA _extensionAsientosDA;

        protected internal ProcesosEnEjecucion _TipoProceso;
        /// <summary>
        /// Tracks deletions at document level (invoice tables, or the control row of the entry). It
        /// is decided in `_Load` and cleared by `_Delete` once acted on.
        /// </summary>
        protected internal bool _ControlBorradosDocumentos = false;
        /// <summary>
        /// Tracks deletions at entry level against `claveTab`. It is true only for a writable entry
        /// with a control row, a number and lines.
        /// </summary>
        protected internal bool _ControlBorradosAsientos = false;

        private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        public ExtensionAsientos(IExtensionAsientosDA extensionAsientosDA)
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _extensionAsientosDA = extensionAsientosDA;
        }

        /// <summary>
        /// Resolves the data-access object from the dependency injector instead of taking it as a
        /// parameter.
        /// </summary>
        public ExtensionAsientos(ProcesosEnEjecucion tipoProceso)
        {
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            _TipoProceso = tipoProceso;

            _extensionAsientosDA = DependencyInjector.Instance.Retrieve<IExtensionAsientosDA>();
        }
        public override bool _Load()
        {
            bool bResultado = base._Load();

            if (bResultado)
            {
                // The Before phase returns without computing anything. All control state below is
                // filled only after the base load succeeds.
                if (_eBeforeAfter == TipoExecute.Before)
                    return true;

                //borrado de documentos
                if (_offlineConfig.RevisarTablaControl(tablaExtendida, _Documento._Empresa, Convert.ToString(_Documento._Numero), ref idTabrel))
                {
                    // Obtenter si es de solo lectura o no
                    bSoloLectura = _offlineConfig.CondicionPrioridadDocumentos(new List<string>() { _offlineConfig.SQLString(idTabrel) });

                    // A control row exists, so document deletions are tracked by default. The
                    // type-specific checks below can still switch this off.
                    _ControlBorradosDocumentos = true;
                    esRevisarTablaControlOk = true;
                }
                else
                {
                    // Resetting here stops a reload without a control row from keeping the
                    // read-only or tracking values of an earlier load.
                    bSoloLectura = false;
                    esRevisarTablaControlOk = false;
                    _ControlBorradosDocumentos = false;
                }

                // Control en caso de asientos de venta, compra
                if (((Asientos)_Documento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                {
                    // For a sales-invoice entry, tracking depends only on the condition for code
                    // 288 and on whether CTRL_FACV has a row for the invoice number.
                    _ControlBorradosDocumentos = false;
                    if (_offlineConfig.CondicionControlDocumentos(new List<string>() { _offlineConfig.SQLString(288) }))
                        _ControlBorradosDocumentos = _offlineConfig.RevisarTablaControl("CTRL_FACV", _Documento._Empresa, _Documento._Factura);
                }

                // For a purchase-invoice entry, the CTRL_FACC lookup is also filtered by
                // Proveedor. The same invoice number from two suppliers therefore gives two
                // separate checks.
                if (((Asientos)_Documento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    _ControlBorradosDocumentos = false;
                    if (_offlineConfig.CondicionControlDocumentos(new List<string>() { _offlineConfig.SQLString(289) }))
                        _ControlBorradosDocumentos = _offlineConfig.RevisarTablaControl("CTRL_FACC", _Documento._Empresa, _Documento._Factura, "Proveedor", _Documento._Proveedor);
                }

                // For every other entry type, the flag set by the control-row lookup is kept only
                // if the control condition on `idTabrel` also holds.
                if (((Asientos)_Documento)._TipoAsiento != eTipoAsiento.AsientoFacturaCompra 
                    && ((Asientos)_Documento)._TipoAsiento != eTipoAsiento.AsientoFacturaVenta)
                {
                    if (!_offlineConfig.CondicionControlDocumentos(new List<string>() { _offlineConfig.SQLString(idTabrel) }))
                        _ControlBorradosDocumentos = false;
                }

                // Control borrado asientos
                _ControlBorradosAsientos = false;
                // Entry-level tracking needs a number and at least one line. Otherwise the flag
                // stays false, while `asientosLineas`, `listaAsi` and `claveTab` keep whatever an
                // earlier load left in them.
                if (!string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
                {
                    asientosLineas.Clear();
                    asientosLineas = _Documento._Lineas.ToList();

                    // Only writable entries with a found control row and a positive id are tracked
                    // at entry level.
                    if (!bSoloLectura && esRevisarTablaControlOk && idTabrel > 0)
                    {
                        _ControlBorradosAsientos = true;

                        // Example: with a purchase invoice open, id 216 gives "FACTURAC". With a
                        // sales invoice open, id 5 has no entry, so `claveTab` is not changed.
                        var dictTablarels = GetTabrelsIDDelete();

                        if (dictTablarels.ContainsKey(idTabrel))
                            claveTab = dictTablarels[idTabrel];

                        // The list is rebuilt from the snapshot. Duplicate `_Asi` values are kept
                        // as they appear.
                        listaAsi.Clear();

                        foreach (AsientosLinea asientosLinea in asientosLineas)
                            listaAsi.Add(asientosLinea._Asi);
                    }
                }
            }


            // The base result is returned whatever the control checks decided.
            return bResultado;
        }

        /// <summary>
        /// Only the Before phase does anything. It returns false only for read-only documents,
        /// which stops the delete; every other path returns true.
        /// </summary>
        public override bool _Delete()
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                if (bSoloLectura)
                {
                    FUNCTIONS._MessageBox("El asiento es de sólo lectura, no se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // In the document-level path, invoice entries queue deletes against FACTURAS or
                // FACTURAC. Other entries go through `ControlBorradoAsientos`, which queues
                // nothing unless entry-level tracking is on.
                if (_ControlBorradosDocumentos && _Documento != null && !string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
                {
                    if (((Asientos)_Documento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || ((Asientos)_Documento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        if (((Asientos)_Documento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                            ControlBorradoFacturasVenta();
                        else
                            ControlBorradoFacturasCompra();
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
                        ControlBorradoAsientos(claveTab);

                    // Control rows for the loaded lines are removed even when no delete record was
                    // queued.
                    BorradoTablaControl();

                    // Both flags are cleared, so the entry-level block below cannot queue the same
                    // deletes a second time.
                    _ControlBorradosDocumentos = false;
                    _ControlBorradosAsientos = false;
                }
                // Reached when entry-level tracking is on but document-level tracking was off from
                // the start, for example when the document condition failed in `_Load`.
                if (!_ControlBorradosDocumentos && _ControlBorradosAsientos)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
                        ControlBorradoAsientos(claveTab);
                    BorradoTablaControl();
                    _ControlBorradosAsientos = false;
                }

            }
            return true;
        }
        /// <summary>
        /// The base save runs in both phases, but the Before phase returns true without using the
        /// base result.
        /// </summary>
        public override bool _Save()
        {
            bool bResultado = base._Save();
            if (_eBeforeAfter == TipoExecute.Before)
                return true;

            if (!string.IsNullOrEmpty(Convert.ToString(_Documento._Numero)) && _Documento._Lineas.Count > 0)
            {

                // Runs before inserting. It compares the loaded lines with the current ones and
                // drops control rows for removed lines even when tracking is off.
                GestionarApuntesBorrados();

                if (_ControlBorradosAsientos)
                {
                    // New lines are inserted only under entry-level tracking. This is also what
                    // keeps `listaAsi` current for a later save.
                    InsertarApuntesNuevos();
                }
            }

            return bResultado;
        }

        public override bool _Validar_Solo_Lectura()
        {
            // Read-only is reported only in the After phase. In every other phase the document
            // counts as editable.
            if (_eBeforeAfter != TipoExecute.After)
                return false;

            return bSoloLectura;
        }
        /// <summary>
        /// Maps relation ids to table names. The map depends on the document type of the open
        /// `OFFLINE._Factura`, which is read through dynamic binding at run time. A sales invoice
        /// gets 4 entries, a purchase invoice 1, and any other case, or no open invoice, gets the
        /// full 22. Several ids share one table name, but every key is distinct, so no `Add`
        /// throws.
        /// </summary>
        private Dictionary<int, string> GetTabrelsIDDelete()
        {
            Dictionary<int, string> dicTablarel = new Dictionary<int, string>();

            if (OFFLINE._Factura != null)
            {
                switch ((eTipoDocumento)((dynamic)OFFLINE._Factura)._TipoDocumento)
                {
                    case eTipoDocumento.FacturaVenta: { dicTablarel.Add(68, "FACTURAS"); dicTablarel.Add(113, "CLIENTES"); dicTablarel.Add(301, "TPVCONARQUEO"); dicTablarel.Add(326, "TPVSINARQUEO"); break; }
                    case eTipoDocumento.FacturaCompra: { dicTablarel.Add(216, "FACTURAC"); break; }
                    default:
                        dicTablarel.Add(5, "C_ALBVEN");
                        dicTablarel.Add(68, "FACTURAS");
                        dicTablarel.Add(72, "C_PEDIVE");
                        dicTablarel.Add(113, "CLIENTES");
                        dicTablarel.Add(216, "FACTURAC");
                        dicTablarel.Add(285, "C_TRANSDUA");
                        dicTablarel.Add(286, "C_TRANSDUA");
                        dicTablarel.Add(301, "TPVCONARQUEO");
                        dicTablarel.Add(318, "PROVEED");
                        dicTablarel.Add(326, "TPVSINARQUEO");
                        dicTablarel.Add(336, "C_PRESUV");
                        dicTablarel.Add(325, "TPVSINARQUEO");
                        dicTablarel.Add(300, "TPVCONARQUEO");
                        dicTablarel.Add(67, "FACTURAS");
                        dicTablarel.Add(360, "CLIENTES");
                        dicTablarel.Add(245, "FACTURAC");
                        dicTablarel.Add(361, "PROVEED");
                        dicTablarel.Add(387, "C_TRANSDUA");
                        dicTablarel.Add(9, "TPVCONARQUEO");
                        dicTablarel.Add(98, "TPVSINARQUEO");
                        dicTablarel.Add(74, "TPVCONARQUEO");
                        dicTablarel.Add(99, "TPVSINARQUEO");
                        break;
                }
            }
            else
            {
                dicTablarel.Add(5, "C_ALBVEN");
                dicTablarel.Add(68, "FACTURAS");
                dicTablarel.Add(72, "C_PEDIVE");
                dicTablarel.Add(113, "CLIENTES");
                dicTablarel.Add(216, "FACTURAC");
                dicTablarel.Add(285, "C_TRANSDUA");
                dicTablarel.Add(286, "C_TRANSDUA");
                dicTablarel.Add(301, "TPVCONARQUEO");
                dicTablarel.Add(318, "PROVEED");
                dicTablarel.Add(326, "TPVSINARQUEO");
                dicTablarel.Add(336, "C_PRESUV");
                dicTablarel.Add(325, "TPVSINARQUEO");
                dicTablarel.Add(300, "TPVCONARQUEO");
                dicTablarel.Add(67, "FACTURAS");
                dicTablarel.Add(360, "CLIENTES");
                dicTablarel.Add(245, "FACTURAC");
                dicTablarel.Add(361, "PROVEED");
                dicTablarel.Add(387, "C_TRANSDUA");
                dicTablarel.Add(9, "TPVCONARQUEO");
                dicTablarel.Add(98, "TPVSINARQUEO");
                dicTablarel.Add(74, "TPVCONARQUEO");
                dicTablarel.Add(99, "TPVSINARQUEO");
            }

            return dicTablarel;
        }

        //Documentos de ventas
        private void ControlBorradoFacturasVenta()
        {
            // Queues one FACTURAS delete record with key 0 for each current line, matched by
            // empresa and asi. Two lines with the same `_Asi` produce two identical records.
            string cNombreTabla = "FACTURAS";
            int nClave = 0;
            string cCondicion = string.Empty;

            if (_Documento._Lineas.Count > 0)
            {
                foreach (AsientosLinea asientosLinea in _Documento._Lineas)
                {
                    cCondicion = " Where empresa = " + _extensionAsientosDA.SQLString(_Documento._Empresa) + " and asi = " + _extensionAsientosDA.SQLString(asientosLinea._Asi);
                    _offlineConfig.InsertDeleteNet(cNombreTabla, "GESTION", "ASIENTOS", nClave, cEjercicio, cCondicion);
                }
            }
        }

        //Documentos de contabilidad de compras
        private void ControlBorradoFacturasCompra()
        {
            // Same as the sales case, but against FACTURAC.
            string cNombreTabla = "FACTURAC";
            int nClave = 0;
            string cCondicion = string.Empty;

            if (_Documento._Lineas.Count > 0)
            {
                foreach (AsientosLinea asientosLinea in _Documento._Lineas)
                {
                    cCondicion = " Where empresa = " + _extensionAsientosDA.SQLString(_Documento._Empresa) + " and asi = " + _extensionAsientosDA.SQLString(asientosLinea._Asi);
                    _offlineConfig.InsertDeleteNet(cNombreTabla, "GESTION", "ASIENTOS", nClave, cEjercicio, cCondicion);
                }
            }
        }
        //Otros documentos
        private void ControlBorradoAsientos(string claveTab)
        {
            // Does nothing without entry-level tracking. The key passed is 0 while an invoice is
            // open and 2 otherwise.
            if (_ControlBorradosAsientos)
            {
                int nClave = OFFLINE._Factura != null ? 0 : 2;
                string cCondicion = string.Empty;

                if (_Documento._Lineas.Count > 0)
                {
                    foreach (AsientosLinea asientosLinea in _Documento._Lineas)
                    {
                        cCondicion = " WHERE empresa = " + _extensionAsientosDA.SQLString(_Documento._Empresa) + " and asi = " + _extensionAsientosDA.SQLString(asientosLinea._Asi);
                        _offlineConfig.InsertDeleteNet(claveTab, "GESTION", "ASIENTOS", nClave, cEjercicio, cCondicion);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one control row per loaded line, matched on Empresa, Ejercicio, Numero and
        /// Linea. It then clears the snapshot, so a repeated call removes nothing.
        /// </summary>
        private void BorradoTablaControl()
        {
            foreach (AsientosLinea asientosLinea in asientosLineas)
            {
                List<OfflineConfig.CamposFiltro> listaCampos = new List<OfflineConfig.CamposFiltro>() { new OfflineConfig.CamposFiltro(){campo = "Empresa", valor = asientosLinea._Empresa},
                    new OfflineConfig.CamposFiltro(){campo = "Ejercicio", valor = cEjercicio},
                    new OfflineConfig.CamposFiltro(){campo = "Numero", valor = asientosLinea._Numero},
                    new OfflineConfig.CamposFiltro(){campo = "Linea", valor = asientosLinea._Linea}
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, listaCampos);
            }

            asientosLineas.Clear();
        }

        #region Control borrado asientos de ventas, compras y otros

        /// <summary>
        /// Example: lines loaded with asi A, B and C, and saved with A and C. Under tracking, B is
        /// queued for deletion in `claveTab` and removed from `listaAsi`. Then the control row of
        /// B's loaded line is deleted whether or not tracking is on.
        /// </summary>
        private void GestionarApuntesBorrados()
        {
            List<string> apuntesFinales = GetApuntesFinales();

            if (_ControlBorradosAsientos)
            {
                string cCondicion = string.Empty;
                // Removals are collected first because `listaAsi` cannot be modified while it is
                // being enumerated.
                List<string> toRemove = new List<string>();

                foreach (string asi in listaAsi)
                {
                    if (!apuntesFinales.Contains(asi))
                    {
                        cCondicion = " WHERE asi = " + _extensionAsientosDA.SQLString(asi) + " AND empresa = " + _extensionAsientosDA.SQLString(_Documento._Empresa);
                        _offlineConfig.InsertDeleteNet(claveTab, "GESTION", "ASIENTOS", 0, cEjercicio, cCondicion);
                        toRemove.Add(asi);
                    }
                }
                // `RemoveAll` drops every occurrence, including duplicates of the same asi.
                listaAsi.RemoveAll(x => toRemove.Contains(x));
            }

            foreach (AsientosLinea asientosLinea in asientosLineas)
            {
                if (!apuntesFinales.Contains(asientosLinea._Asi))
                {
                    List<OfflineConfig.CamposFiltro> listaCampos = new List<OfflineConfig.CamposFiltro>()
                    {
                        new OfflineConfig.CamposFiltro() { campo = "Empresa", valor = asientosLinea._Empresa },
                        new OfflineConfig.CamposFiltro() { campo = "Ejercicio", valor = cEjercicio },
                        new OfflineConfig.CamposFiltro() { campo = "Numero", valor = asientosLinea._Numero },
                        new OfflineConfig.CamposFiltro() { campo = "Linea", valor = asientosLinea._Linea }
                    };
                    _offlineConfig.DeleteTablaControlManten(tablaExtendida, listaCampos);
                }
            }
        }
        /// <summary>
        /// Continuing the example: saving A, C and D inserts only D, with the fiscal-year value and
        /// `idTabrel`. After that, `listaAsi` holds A, C and D.
        /// </summary>
        private void InsertarApuntesNuevos()
        {
            List<IAsientosLinea> asientosLinea = _Documento._Lineas.ToList();

            foreach (IAsientosLinea asiLinea in asientosLinea)
            {
                if (!listaAsi.Contains(asiLinea._Asi))
                {
                    _extensionAsientosDA.InsertarApuntesNuevos(asiLinea, cEjercicio, idTabrel);

                    // Adding the asi at once means a second line with the same asi in this save,
                    // or any later save, is not inserted again.
                    listaAsi.Add(asiLinea._Asi); // Añadimos a la lista control 
                }
            }
        }

        /// <summary>
        /// Collects the current `_Asi` values in line order, duplicates included. The cast requires
        /// each line to be the concrete `AsientosLinea` type.
        /// </summary>
        private List<string> GetApuntesFinales()
        {
            List<IAsientosLinea> asiLineas = _Documento._Lineas.ToList();
            List<string> apuntesFinales = new List<string>();

            foreach (IAsientosLinea linea in asiLineas)
            {
                AsientosLinea aslinea = (AsientosLinea)linea;
                apuntesFinales.Add(aslinea._Asi);
            }

            return apuntesFinales;
        }

        #endregion
    }
}
