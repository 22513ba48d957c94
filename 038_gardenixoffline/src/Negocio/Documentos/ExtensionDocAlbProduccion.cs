/*
 * Extends the production delivery note maintenance so that, when offline deletion control is
 * active, removed data is recorded as delete-net entries through _offlineConfig. In its After
 * phase, _Load runs the base offline read-only and deletion-control checks against the CTRL_PROD
 * control table, subscribes to the detail's delete events and takes a first snapshot of lots and
 * series. On save, the Before phase compares the stored lot and series snapshots with what the
 * data layer now returns, and the After phase refreshes them. On a whole delete or a single line
 * removal, the Before phase snapshots line numbers and the After phase records the lines that
 * vanished. The snapshot fields carry state between each Before call and its After call.
 */
using gardenix.offline.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocAlbProduccion : Mantes.ManteExtGenerico, IDisposable
    {
        /// <summary>
        /// Control table name passed to the read-only and deletion-control checks in _Load and to
        /// the control-row removal in _Delete.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_PROD";
        /// <summary>
        /// Data access for lots and series. It is only resolved by the two-argument constructor,
        /// and every lot and series method depends on it.
        /// </summary>
        private DataAccess.IExtensionDocLineaDA _extensionDocLineaDA;
        protected internal bool _ControlBorrados;
        /// <summary>
        /// Set to true only after ControlBorradosOffline has run in _Load; _Delete uses it to
        /// decide whether to remove the control-table row.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Deletion type written into each line and line-lot or line-series delete-net record: 2
        /// while a whole note is being deleted, otherwise 0.
        /// </summary>
        protected internal int _TipoBorrado;

        /// <summary>
        /// Snapshot of _LineaReal values taken in a Before phase and compared in the following
        /// After phase to find removed lines.
        /// </summary>
        private List<int> listaLineas = new List<int>();
        /// <summary>
        /// Starts as an unattached instance, so the unsubscribe in _Load is harmless before the
        /// real detail is assigned there.
        /// </summary>
        private CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle detalle = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle();

        //LOTES Y SERIES
        private Dictionary<int, List<string>> DicPropiedades = new Dictionary<int, List<string>>();
        /// <summary>
        /// Per-line series snapshot keyed by _LineaReal, filled in After phases and compared in
        /// Before phases, like DicPropiedades for lots.
        /// </summary>
        private Dictionary<int, List<string>> DicPropiedadesSeries = new Dictionary<int, List<string>>();
        /// <summary>
        /// Header-level series and lot snapshots, kept separate from the per-line dictionaries.
        /// </summary>
        private List<string> LisCabeceraSeries = new List<string>();
        private List<string> LisCabeceraLotes = new List<string>();
        /// <summary>
        /// Random id generated in each _Load and shared by all lot and series delete-net records
        /// until the next load.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        /// <summary>
        /// Lets Dispose run its cleanup once, whether it is called directly or from the finalizer.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Exposes the base bSoloLectura flag for read and write.
        /// </summary>
        public bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }

        /// <summary>
        /// Chains to the other constructor for the exercise value, then binds the main maintenance
        /// and resolves the line data access from the dependency injector.
        /// </summary>
        public ExtensionDocAlbProduccion(brinoria.interficies.IMante _mantePrincipal, DataAccess.IManteExtGenericoDA _manteExtGenericoDA)
            : this(_manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
            _extensionDocLineaDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Reads the current exercise from the global variable store; every filter and delete-net
        /// record below uses cEjercicio.
        /// </summary>
        public ExtensionDocAlbProduccion(DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            cEjercicio = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();
        }

        /// <summary>
        /// Finalizer falls back to Dispose so that the handler subscribed to the detail is removed
        /// even when Dispose was never called.
        /// </summary>
        ~ExtensionDocAlbProduccion()
        {
            Dispose();
        }

        /// <summary>
        /// Returns the base load result unchanged; the offline setup only runs when that result is
        /// true and the call is in the After phase.
        /// </summary>
        public override bool _Load()
        {
            bool devol = base._Load();

            if (devol && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // Values are passed through SQLString before being handed to the offline checks as
                // default filters.
                Dictionary<string, string> FiltrosDefecto = new Dictionary<string, string>
                {
                    { "numero", _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, 0, ' ', false) },
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) },
                    { "empresa", _manteExtGenericoDA.SQLString(cEmpresa, 0, ' ', false) }
                };

                List<string> TiposDocControl = new List<string> { "159" }; //albaran de produccion = 159

                // Unsubscribe first so that repeated loads do not attach Detalle__onDeleteItem
                // more than once.
                if (detalle != null)
                { detalle._onDeleteItem -= Detalle__onDeleteItem; }

                // A note without a number is skipped, so a new, unsaved note gets no read-only or
                // deletion-control setup.
                if (!string.IsNullOrEmpty(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero))
                {
                    if (_offlineConfig.CondicionPrioridadDocumentos(TiposDocControl))
                    { SoloLecturaOffline(new List<string> { "159" }, tablaExtendida, FiltrosDefecto); }

                    // Reset on every load so that a previous load cannot leave control-row cleanup
                    // switched on.
                    _ControlBorradosTablaControl = false;
                    if (_offlineConfig.CondicionControlMantenimiento(159))
                    {
                        ControlBorradosOffline(new List<string> { "159" }, tablaExtendida, FiltrosDefecto);
                        _ControlBorradosTablaControl = true;

                        // A fresh id per load groups the lot and series records of this editing
                        // session.
                        _DeleteNetID = _offlineConfig.GenerarRandomId();
                        // bControlBorrados is checked after ControlBorradosOffline has run, so
                        // that call's outcome decides whether line and lot tracking starts.
                        if (bControlBorrados)
                        {
                            detalle = (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle)((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Detalle;
                            detalle._onDeleteItem += Detalle__onDeleteItem;

                            // Header lists are cleared before GestionarLotesSeries refills them,
                            // because _eBeforeAfter is After here.
                            LisCabeceraSeries.Clear(); LisCabeceraLotes.Clear();
                            GestionarLotesSeries();
                        }
                    }
                }
            }

            return devol;
        }

        /// <summary>
        /// In the Before phase it only snapshots line numbers and returns true whatever the base
        /// returned. In the After phase it records the header deletion, the removed lines and the
        /// control-row cleanup.
        /// </summary>
        public override bool _Delete()
        {
            // Set before base._Delete so that the whole delete is recorded with type 2 until it is
            // reset below.
            _TipoBorrado = 2;

            Boolean devol = base._Delete();

            // Returning here keeps _TipoBorrado at 2 for the After call that follows.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                RegistrosIniciales();
                return true;
            }

            if (bControlBorrados)
            {
                string filtros = string.Empty;
                // The header record is filtered only by empresa and numero and written with the
                // four-argument InsertDeleteNet overload, without an id or ordering number.
                filtros = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, 0, ' ', false)
                + " AND numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, 0, ' ', false) + " ";
                this._offlineConfig.InsertDeleteNet("C_PROD", "GESTION", "C_PROD", _TipoBorrado, cEjercicio, filtros);

                // Every line is gone after a whole delete, so each line in the Before snapshot
                // with a number above zero gets a D_PROD record of type 2.
                GestionarLineasBorradas();
            }
            // Reset before the control-row cleanup so that later single-line removals record type
            // 0.
            _TipoBorrado = 0;

            if (_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> FiltroUpdate = new List<OfflineConfig.CamposFiltro>
                {
                    new OfflineConfig.CamposFiltro { campo = "Empresa", valor = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa },
                    new OfflineConfig.CamposFiltro { campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro { campo = "Numero", valor = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero },
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, FiltroUpdate);
            }

            return devol;
        }

        /// <summary>
        /// GestionarLotesSeries reads _eBeforeAfter, so the Before call of a save records lots and
        /// series that disappeared and the After call refreshes the snapshots.
        /// </summary>
        public override bool _Save()
        {
            bool devol = base._Save();

            if (bControlBorrados)
            {
                GestionarLotesSeries();
            }

            return devol;
        }

        /// <summary>
        /// Unsubscribes from the detail and drops the reference; the disposed flag makes later
        /// calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
                return;

            if (detalle != null)
            {
                detalle._onDeleteItem -= Detalle__onDeleteItem;
                this.detalle = null;
            }

            disposed = true;
        }

        #region Gestion Lotes y Series

        /// <summary>
        /// Finds the production detail among the related maintenances, loading it first if it has
        /// no items. It then handles lots and series for each line that uses them, followed by the
        /// header lists. If several details match, the last one wins; if none match, only the
        /// header is processed.
        /// </summary>
        private void GestionarLotesSeries()
        {
            System.ComponentModel.BindingList<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia> oLin = new System.ComponentModel.BindingList<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia>();

            foreach (brinoria.interficies.IManteTRel item in ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._ListewManteTRel)
            {
                if (item is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle)
                {
                    if (((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle)item)._Items.Count == 0) { item._Load(); }
                    oLin = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle)item)._Items;
                }
            }

            foreach (var item in oLin)
            {
                if (item._UsaLotes) { GestionarLotes(item); }
                if (item._UsaSeries) { GestionarSeries(item); }
            }

            GestionarCabecera();
        }

        /// <summary>
        /// Before phase: for the line's stored lots, fetches the current lots and records each one
        /// no longer present. After phase: replaces the line's stored list with the current lots.
        /// </summary>
        private void GestionarLotes(CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia toLinia)
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                List<string> lista = new List<string>();
                // A line with no snapshot, for example one added after the last After phase,
                // yields an empty list and produces no records.
                if (DicPropiedades.ContainsKey(toLinia._LineaReal))
                { lista = DicPropiedades[toLinia._LineaReal]; }

                if (lista.Count > 0)
                {
                    System.Data.DataTable dtLotes = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranProduccion);
                    string tabla = "C_PROD";
                    int ordenEliminacion = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    string filtros = string.Empty;
                    foreach (string item in lista)
                    {
                        if (dtLotes.Select("LOTE = '" + item + "'").Length == 0)
                        {
                            // numero is passed to SQLString with 10, ' ' and true here, while
                            // empresa, linia, periodo and lote use 0, ' ' and false.
                            filtros = " Where empresa = " + _manteExtGenericoDA.SQLString(toLinia._Empresa, 0, ' ', false) +
                                    " and numero = " + _manteExtGenericoDA.SQLString(toLinia._Numero, 10, ' ', true) +
                                    " and linia = " + _manteExtGenericoDA.SQLString(toLinia._LineaReal, 0, ' ', false) +
                                    " and periodo = " + _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) +
                                    " and lote = " + _manteExtGenericoDA.SQLString(item, 0, ' ', false);

                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "LOTES", "LTDPROD", _TipoBorrado, ordenEliminacion, cEjercicio, filtros);
                            ordenEliminacion++;
                        }
                    }
                }
            }
            else
            {
                // Clearing an existing list instead of creating a new one keeps the dictionary
                // key, so every line processed in an After phase has an entry.
                if (DicPropiedades.ContainsKey(toLinia._LineaReal))
                { DicPropiedades[toLinia._LineaReal].Clear(); }
                else { DicPropiedades.Add(toLinia._LineaReal, new List<string>()); }

                System.Data.DataTable dtLotes = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranProduccion);
                foreach (System.Data.DataRow oRowRes in dtLotes.Rows)
                {
                    DicPropiedades[toLinia._LineaReal].Add(oRowRes["lote"].ToString());
                }
            }
        }

        /// <summary>
        /// Same snapshot-and-compare logic as GestionarLotes, but for series: it uses GetSeries,
        /// the SERIE and serie columns and PRODUSER records filtered by albaran and linea.
        /// </summary>
        private void GestionarSeries(CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia toLinia)
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                List<string> lista = new List<string>();
                if (DicPropiedadesSeries.ContainsKey(toLinia._LineaReal))
                { lista = DicPropiedadesSeries[toLinia._LineaReal]; }

                if (lista.Count > 0)
                {
                    // GetSeries is called with an empty first argument where GetLotes receives
                    // cEjercicio.
                    System.Data.DataTable dtLotes = _extensionDocLineaDA.GetSeries("", toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranProduccion);
                    string tabla = "C_PROD";
                    int ordenEliminacion = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    string filtros = string.Empty;
                    foreach (string item in lista)
                    {
                        if (dtLotes.Select("SERIE = '" + item + "'").Length == 0)
                        {
                            filtros = " Where empresa = " + _manteExtGenericoDA.SQLString(toLinia._Empresa, 0, ' ', false) +
                                   " and albaran = " + _manteExtGenericoDA.SQLString(toLinia._Numero, 10, ' ', true) +
                                   " and linea = " + _manteExtGenericoDA.SQLString(toLinia._LineaReal, 0, ' ', false) +
                                   " and serie = " + _manteExtGenericoDA.SQLString(item, 0, ' ', false);
                            // Series records use GESTION and PRODUSER with the shared _DeleteNetID
                            // and the current _TipoBorrado.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "PRODUSER", _TipoBorrado, ordenEliminacion, cEjercicio, filtros);
                            ordenEliminacion++;
                        }
                    }
                }
            }
            else
            {
                if (DicPropiedadesSeries.ContainsKey(toLinia._LineaReal))
                { DicPropiedadesSeries[toLinia._LineaReal].Clear(); }
                else { DicPropiedadesSeries.Add(toLinia._LineaReal, new List<string>()); }

                System.Data.DataTable dtLotes = _extensionDocLineaDA.GetSeries("", toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranProduccion);
                foreach (System.Data.DataRow oRowRes in dtLotes.Rows)
                {
                    DicPropiedadesSeries[toLinia._LineaReal].Add(oRowRes["serie"].ToString());
                }
            }
        }

        /// <summary>
        /// Series are processed before lots, each with its own ordering counter taken from the
        /// configuration.
        /// </summary>
        private void GestionarCabecera()
        {
            GestionarCabeceraSeries();
            GestionarCabeceraLotes();
        }

        /// <summary>
        /// Header-level lots: the Before phase records stored lots that are no longer returned by
        /// GetLotesCabecera, and the After phase reloads the list.
        /// </summary>
        private void GestionarCabeceraLotes()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                // An empty snapshot skips the data query entirely, so nothing is recorded.
                if (LisCabeceraLotes.Count > 0)
                {
                    System.Data.DataTable dtLotes = _extensionDocLineaDA.GetLotesCabecera(cEjercicio, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa,
                                ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, DataAccess.Documento.AlbaranProduccion);
                    string tabla = "C_PROD";
                    int ordenEliminacion = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    string filtros = string.Empty;
                    foreach (string item in LisCabeceraLotes)
                    {
                        if (dtLotes.Select("LOTE = '" + item + "'").Length == 0)
                        {
                            filtros = " Where empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, 0, ' ', false) +
                                " and numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, 10, ' ', true) +
                                " and periodo = " + _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) +
                                " and lote = " + _manteExtGenericoDA.SQLString(item, 0, ' ', false);
                            // Header lot records always pass 0 as the deletion type, regardless of
                            // _TipoBorrado.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "LOTES", "LTCPROD", 0, ordenEliminacion, cEjercicio, filtros);
                            ordenEliminacion++;
                        }
                    }
                }
            }
            else
            {
                // The list is rebuilt from scratch, so a lot removed in the data is dropped from
                // the snapshot here.
                LisCabeceraLotes.Clear();

                System.Data.DataTable dtLotes = _extensionDocLineaDA.GetLotesCabecera(cEjercicio, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa,
                            ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, DataAccess.Documento.AlbaranProduccion);
                foreach (System.Data.DataRow oRowRes in dtLotes.Rows)
                {
                    LisCabeceraLotes.Add(oRowRes["lote"].ToString());
                }
            }
        }

        /// <summary>
        /// Header-level series, mirroring GestionarCabeceraLotes with GetSeriesCabecera and filters
        /// on albaran and serie.
        /// </summary>
        private void GestionarCabeceraSeries()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                if (LisCabeceraSeries.Count > 0)
                {
                    System.Data.DataTable dtLotes = _extensionDocLineaDA.GetSeriesCabecera(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, DataAccess.Documento.AlbaranProduccion);
                    string tabla = "C_PROD";
                    int ordenEliminacion = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                    string filtros = string.Empty;
                    foreach (string item in LisCabeceraSeries)
                    {
                        if (dtLotes.Select("SERIE = '" + item + "'").Length == 0)
                        {
                            filtros = " Where empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, 0, ' ', false) +
                                " and albaran = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, 10, ' ', true) +
                                " and serie = " + _manteExtGenericoDA.SQLString(item, 0, ' ', false);
                            // Header series records, like header lots, always pass deletion type
                            // 0.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tabla, "GESTION", "PRODUSERC", 0, ordenEliminacion, cEjercicio, filtros);
                            ordenEliminacion++;
                        }
                    }
                }
            }
            else
            {
                // Cleared before refilling so that the snapshot matches GetSeriesCabecera exactly.
                LisCabeceraSeries.Clear();

                System.Data.DataTable dtLotes = _extensionDocLineaDA.GetSeriesCabecera(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, DataAccess.Documento.AlbaranProduccion);
                foreach (System.Data.DataRow oRowRes in dtLotes.Rows)
                {
                    LisCabeceraSeries.Add(oRowRes["serie"].ToString());
                }
            }
        }

        #endregion Gestion Lotes y Series

        /// <summary>
        /// Handler for the detail's delete events. The Before event snapshots line numbers, and the
        /// After event records the lines that disappeared.
        /// </summary>
        private void Detalle__onDeleteItem(ref brinoria.ewbase.EventArgDeleteItem e)
        {
            // Lines removed from a note without a number are not tracked.
            if (!string.IsNullOrEmpty(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero))
            {
                if (e.BeforeAfter == brinoria.interficies.TipoExecute.After)
                {
                    // _TipoBorrado is set to 0 only while a single removed line is recorded, then
                    // set back to its previous value. _Delete writes 2 for a whole-note removal, so
                    // the records can be told apart.
                    int tipoPrevio = _TipoBorrado;
                    _TipoBorrado = 0;
                    GestionarLineasBorradas();
                    _TipoBorrado = tipoPrevio;
                }
                else
                {
                    RegistrosIniciales();
                }
            }
        }

        /// <summary>
        /// Snapshot only when deletion control is on; otherwise listaLineas keeps its previous
        /// contents.
        /// </summary>
        private void RegistrosIniciales()
        {
            if (bControlBorrados)
            {
                listaLineas = GetLineasFinales();
            }
        }

        private void GestionarLineasBorradas()
        {
            if (bControlBorrados)
            {
                List<int> lineasdespres = GetLineasFinales();

                string tabla = "C_PROD";
                string filtros = string.Empty;
                // Each call gets its own random id instead of _DeleteNetID, so the line records of
                // one removal form their own group.
                string ID = _offlineConfig.GenerarRandomId();
                int ordenEliminacion = _offlineConfig.GetNewOrdenDeleteNet(tabla);

                foreach (int item in listaLineas)
                {
                    // Line numbers of zero or below are never recorded.
                    if (!lineasdespres.Contains(item) && item > 0)
                    {
                        filtros = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Empresa, 0, ' ', false)
                            + " AND numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Numero, 0, ' ', false)
                            + " AND linea = " + _manteExtGenericoDA.SQLString(item, 0, ' ', false) + " ";

                        _offlineConfig.InsertDeleteNet(ID, tabla, "GESTION", "D_PROD", _TipoBorrado, ordenEliminacion, cEjercicio, filtros);
                        ordenEliminacion++;
                    }
                }

                // Replacing the snapshot stops a later removal from recording the same line again.
                listaLineas.Clear();
                foreach (int item in lineasdespres)
                {
                    listaLineas.Add(item);
                }
            }
        }

        /// <summary>
        /// Reads _LineaReal from every item of the main maintenance's detail in item order, keeping
        /// duplicates; an empty detail gives an empty list.
        /// </summary>
        private List<int> GetLineasFinales()
        {
            List<int> listaLineasFinales = new List<int>();
            foreach (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia l in ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle)((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)_Mante)._Detalle)._Items)
            {
                listaLineasFinales.Add(l._LineaReal);
            }

            return listaLineasFinales;
        }
    }
}
