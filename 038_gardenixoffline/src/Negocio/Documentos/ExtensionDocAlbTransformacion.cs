/*
 * Records deletions made to a transformation delivery note as DELETENET entries through
 * _offlineConfig, when offline deletion control is enabled for document type 160. Each hook runs
 * once per _eBeforeAfter phase. The After phase of a load or save snapshots the document's line
 * numbers and its lots and series, per line and per header. A later Before phase compares those
 * snapshots with what the data access returns now and logs the values that are gone. Single-line
 * deletions arrive through the detail collection's _onDeleteItem event, which _Load subscribes to,
 * and _Delete logs the header and its remaining lines, then clears the control table rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using gardenix.offline.Negocio.Mantes;
using static gardenix.offline.Negocio.Clases.OfflineConfig;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Wraps the main document in _Mante and casts it to AlbaranTransformacion everywhere, so it
    /// must only be attached to that document type.
    /// </summary>
    public class ExtensionDocAlbTransformacion : ManteExtGenerico, IDisposable
    {
        /// <summary>
        /// Control table that SoloLecturaOffline, ControlBorradosOffline and
        /// DeleteTablaControlManten work on for this document.
        /// </summary>
        readonly string tablaExtendida = "CTRL_TRANS";
        /// <summary>
        /// Snapshot of the line numbers (_LineaReal) the document held at the last
        /// RegistrosIniciales or GestionarLineasBorradas call, used to work out which lines were
        /// removed.
        /// </summary>
        List<int> listaLineas = new List<int>();
        /// <summary>
        /// Starts as a standalone instance so the unsubscribe in _Load has an object to act on;
        /// once control is active it is replaced by the document's own detail collection, whose
        /// delete event is then handled here.
        /// </summary>
        CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle detalle = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle();

        //Gestionar lotes/series
        Dictionary<int, List<string>> DicPropiedades = new Dictionary<int, List<string>>();
        /// <summary>
        /// Series snapshot keyed by line number, kept like DicPropiedades, which does the same for
        /// lots.
        /// </summary>
        Dictionary<int, List<string>> DicPropiedadesSeries = new Dictionary<int, List<string>>();
        /// <summary>
        /// Header-level series and lots, not tied to a line, refreshed in the After phase and
        /// checked in the Before phase.
        /// </summary>
        List<string> LisCabeceraSeries = new List<string>();
        List<string> LisCabeceraLotes = new List<string>();

        /// <summary>
        /// Only the two-argument constructor sets this reader, and every lot and series method
        /// calls it.
        /// </summary>
        private DataAccess.IExtensionDocLineaDA _extensionDocLineaDA;

        /// <summary>
        /// Set to true only when _Load finds maintenance control active for type 160 and calls
        /// ControlBorradosOffline; _Delete then clears the matching control table rows.
        /// </summary>
        protected internal bool _ControlBorrados;
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Deletion type written with each DELETENET entry: 2 while _Delete removes the whole
        /// document, 0 the rest of the time, including single-line deletes.
        /// </summary>
        protected internal int _TipoBorrado;

        /// <summary>
        /// New id generated on each qualifying load, shared by all lot and series entries logged
        /// until the next load, so they form one group.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

        private bool disposed;

        /// <summary>
        /// Exposes the inherited read-only flag, which SoloLecturaOffline may set.
        /// </summary>
        public bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }

        /// <summary>
        /// Chains to the other constructor first, so cEjercicio is already set when _Mante and the
        /// line data access are assigned.
        /// </summary>
        public ExtensionDocAlbTransformacion(brinoria.interficies.IMante _mantePrincipal, DataAccess.IManteExtGenericoDA _manteExtGenericoDA)
            : this(_manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
            _extensionDocLineaDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Reads the current fiscal year once from a global variable; every filter and DELETENET
        /// entry built later uses this value.
        /// </summary>
        public ExtensionDocAlbTransformacion(DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA) =>
            cEjercicio = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString();

        /// <summary>
        /// Unhooks the delete handler on finalization too; the disposed flag makes a second call
        /// return at once.
        /// </summary>
        ~ExtensionDocAlbTransformacion() => Dispose();

        public override bool _Load()
        {
            // Everything below runs only when the base load succeeded and in the After phase, when
            // the document's number and line are already filled in.
            bool loaded = base._Load();

            if (loaded && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // Filter values are formatted by SQLString so the control table lookups match the
                // stored key of this document.
                Dictionary<string, string> camposFiltro = new Dictionary<string, string>()
                {
                    { "numero", _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, 0, ' ', false) },
                    { "linia", _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Linea, 0, ' ', false) },
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) },
                    { "empresa", _manteExtGenericoDA.SQLString(cEmpresa, 0, ' ', false) }
                };

                // Comprobamos la prioridad de docs
                List<string> idsCondicion = new List<string>() { "160" };
                if (detalle != null)
                {
                    // Removes any handler attached by an earlier load before a new one may be
                    // attached, so one delete never runs the handler twice.
                    detalle._onDeleteItem -= new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Delegar_DeleteItem(Detalle__onDeleteItem);
                }
                // A new document with no number has no stored rows to protect or log, so the
                // controls are skipped.
                if (!string.IsNullOrEmpty(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero))
                {
                    if (_offlineConfig.CondicionPrioridadDocumentos(idsCondicion))
                    {
                        SoloLecturaOffline(new List<string>() { "160" }, tablaExtendida, camposFiltro);
                    }

                    // Reset on every load so a document loaded without maintenance control does
                    // not keep the flag from a previous document.
                    _ControlBorradosTablaControl = false;

                    if (_offlineConfig.CondicionControlMantenimiento(160))
                    {
                        ControlBorradosOffline(new List<string>() { "160" }, tablaExtendida, camposFiltro);

                        _ControlBorradosTablaControl = true;

                        _DeleteNetID = _offlineConfig.GenerarRandomId();

                        // bControlBorrados is inherited and checked after ControlBorradosOffline
                        // runs; without it no snapshots are taken and no deletions are logged.
                        if (bControlBorrados)
                        {
                            // Switches the field to the live detail collection so both the event
                            // subscription and Dispose act on the same object.
                            detalle = (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle)((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Detalle;
                            detalle._onDeleteItem += new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Delegar_DeleteItem(Detalle__onDeleteItem);

                            // Header lists are emptied before the snapshot so values from a
                            // previously loaded document cannot be compared against this one.
                            LisCabeceraSeries.Clear();
                            LisCabeceraLotes.Clear();
                            // Runs in the After phase here, so it only refreshes the lot and
                            // series snapshots of every line and of the header.
                            GestionarLotesSeries();
                        }
                    }
                }
            }
            return loaded;
        }

        public override bool _Delete()
        {
            // Set before the base delete so that lines logged while the whole document is deleted
            // carry type 2.
            _TipoBorrado = 2;

            bool loaded = base._Delete();

            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                // In the Before phase the lines still exist, so their numbers are stored and true
                // is returned whatever the base returned; the logging happens in the After phase.
                RegistrosIniciales();
                return true;
            }

            if (bControlBorrados)
            {
                string filtro = string.Empty;
                // Header key is company, number and line; SQLString is called with width 0, unlike
                // the lot and series filters below, which pass width 10 for the number.
                filtro = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, 0, ' ', false) + " AND numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, 0, ' ', false) + " AND linia = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Linea, 0, ' ', false);
                // Uses the overload without an explicit id or order, logging one header entry of
                // type 2 for the whole document.
                _offlineConfig.InsertDeleteNet("C_TRANS", "GESTION", "C_TRANS", _TipoBorrado, cEjercicio, filtro);

                // Compares the Before snapshot with the lines left after the delete; with all
                // lines gone, every positive line number in the snapshot gets a D_TRANS entry of
                // type 2.
                GestionarLineasBorradas();
            }
            // Restored to 0 so later single-line deletes on a reused instance are not logged as
            // whole-document deletes.
            _TipoBorrado = 0;

            if (_ControlBorradosTablaControl)
            {
                // Field names here are Empresa, Ejercicio, Numero and linia, the same key as the
                // filter built in _Load.
                List<CamposFiltro> listaFiltros = new List<CamposFiltro>() { new CamposFiltro() { campo = "Empresa", valor = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa }, new CamposFiltro() { campo = "Ejercicio", valor = cEjercicio }, new CamposFiltro() { campo = "Numero", valor = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero }, new CamposFiltro() { campo = "linia", valor = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Linea } };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, listaFiltros);
            }
            return loaded;
        }

        public override bool _Save()
        {
            bool loaded = base._Save();

            // On save the phase decides the work: the Before phase logs lots and series that are
            // no longer returned, and the After phase takes new snapshots for the next save.
            if (bControlBorrados)
            {
                GestionarLotesSeries();
            }

            return loaded;
        }

        private void GestionarLotesSeries()
        {
            // Starts empty, so if no detail relation is found the per-line loop does nothing and
            // only the header is processed.
            BindingList<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia> LineasDocumento = new BindingList<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia>();
            foreach (brinoria.interficies.IManteTRel function in ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._ListewManteTRel)
            {
                if (function is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle)
                {
                    // Loads the detail only when it holds no lines yet; a detail that is already
                    // loaded keeps the user's unsaved edits.
                    if (((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle)function)._Items.Count == 0)
                    {
                        function._Load();
                    }

                    // If more than one detail relation matched, the last one wins.
                    LineasDocumento = ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle)function)._Items;
                }
            }

            foreach (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia item in LineasDocumento)
            {
                if (item._UsaLotes)
                {
                    GestionarLotes(item);
                }
                if (item._UsaSeries)
                {
                    GestionarSeries(item);
                }
            }

            // Header lots and series are handled after all lines, in the same phase as the line
            // work.
            GestionarCabecera();
        }

        /// <summary>
        /// Detectar los lotes que se han borrado o no se utilizan para actualizar los DELETENET
        /// </summary>
        private void GestionarLotes(CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia toLinia)
        {
            // Before phase: every lot in this line's snapshot that GetLotes no longer returns is
            // logged. Example: snapshot {L1, L2, L3}, database {L1}, first order 7, so L2 is
            // logged with order 7 and L3 with order 8.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                List<string> lisNuevosLotes = new List<string>();
                if (DicPropiedades.ContainsKey(toLinia._LineaReal))
                {
                    lisNuevosLotes = DicPropiedades[toLinia._LineaReal];
                }

                // A line with no snapshot, such as one added since the last After phase, is
                // skipped.
                if (lisNuevosLotes.Count > 0)
                {
                    DataTable dtLotes = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranTransformacion);
                    string tablaDelete = "C_TRANS";
                    // One new order per call, increased only when an entry is written, so the
                    // entries of this line keep their sequence.
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tablaDelete);

                    string sWhere = string.Empty;
                    foreach (var lote in lisNuevosLotes)
                    {
                        // Quotes are doubled for the DataTable filter expression, so a lot A'1
                        // becomes LOTE = 'A''1' and does not break Select.
                        if (dtLotes.Select("LOTE = '" + lote.Replace("'", "''") + "'").Length == 0)
                        {
                            sWhere = " Where empresa = " + _manteExtGenericoDA.SQLString(toLinia._Empresa, 0, ' ', false) + " and numero = " + _manteExtGenericoDA.SQLString(toLinia._Numero, 10, ' ', true) + " and linia = " + _manteExtGenericoDA.SQLString(toLinia._LineaReal, 0, ' ', false) + " and periodo = " + _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) + " and lote = " + _manteExtGenericoDA.SQLString(lote, 0, ' ', false);
                            // Line lots use the current _TipoBorrado and the id of the last
                            // qualifying load, so they join the same group as other edits made
                            // since then.
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tablaDelete, "LOTES", "LTDTRAN", _TipoBorrado, orden, cEjercicio, sWhere);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // After phase: the line's list is reused or created and refilled from the lot
                // column, so it holds exactly what the database returns now.
                if (DicPropiedades.ContainsKey(toLinia._LineaReal))
                {
                    DicPropiedades[toLinia._LineaReal].Clear();
                }
                else
                {
                    DicPropiedades.Add(toLinia._LineaReal, new List<string>());
                }

                DataTable dtLotes = _extensionDocLineaDA.GetLotes(cEjercicio, toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranTransformacion);
                foreach (DataRow drLotes in dtLotes.Rows)
                {
                    DicPropiedades[toLinia._LineaReal].Add(drLotes["lote"].ToString());
                }
            }
        }

        private void GestionarSeries(CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia toLinia)
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                List<string> lisNuevasSeries = new List<string>();
                if (DicPropiedadesSeries.ContainsKey(toLinia._LineaReal))
                {
                    lisNuevasSeries = DicPropiedadesSeries[toLinia._LineaReal];
                }

                if (lisNuevasSeries.Count > 0)
                {
                    // Unlike GetLotes, the year argument is passed as an empty string, and the
                    // filter below uses albaran and linea instead of numero and linia.
                    DataTable dtSeries = _extensionDocLineaDA.GetSeries("", toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranTransformacion);
                    string tablaDelete = "C_TRANS";
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tablaDelete);

                    string sWhere = string.Empty;
                    foreach (var serie in lisNuevasSeries)
                    {
                        // Same quote doubling as for lots, so a serie with an apostrophe still
                        // matches in the DataTable filter.
                        if (dtSeries.Select("SERIE = '" + serie.Replace("'", "''") + "'").Length == 0)
                        {
                            sWhere = " Where empresa = " + _manteExtGenericoDA.SQLString(toLinia._Empresa, 0, ' ', false) + " and albaran = " + _manteExtGenericoDA.SQLString(toLinia._Numero, 10, ' ', true) + " and linea = " + _manteExtGenericoDA.SQLString(toLinia._LineaReal, 0, ' ', false) + " and serie = " + _manteExtGenericoDA.SQLString(serie, 0, ' ', false);
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tablaDelete, "GESTION", "TRANSER", _TipoBorrado, orden, cEjercicio, sWhere);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // After phase: replaces this line's series snapshot with the rows GetSeries
                // returns now.
                if (DicPropiedadesSeries.ContainsKey(toLinia._LineaReal))
                {
                    DicPropiedadesSeries[toLinia._LineaReal].Clear();
                }
                else
                {
                    DicPropiedadesSeries.Add(toLinia._LineaReal, new List<string>());
                }

                DataTable dtSeries = _extensionDocLineaDA.GetSeries("", toLinia._Empresa, toLinia._Numero, "", toLinia._LineaReal, DataAccess.Documento.AlbaranTransformacion);
                foreach (DataRow drSeries in dtSeries.Rows)
                {
                    DicPropiedadesSeries[toLinia._LineaReal].Add(drSeries["serie"].ToString());
                }
            }
        }

        private void GestionarCabecera()
        {
            // Series are handled before lots; each method checks the phase itself, so the order
            // only affects the sequence of DELETENET entries.
            GestionarCabeceraSeries();
            GestionarCabeceraLotes();
        }

        private void GestionarCabeceraLotes()
        {
            // Before phase: header lots missing from GetLotesCabecera are logged with deletion
            // type 0 written as a literal, not _TipoBorrado.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                if (LisCabeceraLotes.Count > 0)
                {
                    DataTable dtLotes = _extensionDocLineaDA.GetLotesCabecera(cEjercicio, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, DataAccess.Documento.AlbaranTransformacion);
                    string tablaDelete = "C_TRANS";
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tablaDelete);

                    string sWhere = string.Empty;
                    foreach (var lote in LisCabeceraLotes)
                    {
                        // Header lot filter has no line column, since these lots belong to the
                        // whole document.
                        if (dtLotes.Select("LOTE = '" + lote.Replace("'", "''") + "'").Length == 0)
                        {
                            sWhere = " Where empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, 0, ' ', false) + " and numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, 10, ' ', true) + " and periodo = " + _manteExtGenericoDA.SQLString(cEjercicio, 0, ' ', false) + " and lote = " + _manteExtGenericoDA.SQLString(lote, 0, ' ', false);
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tablaDelete, "LOTES", "LTCTRAN", 0, orden, cEjercicio, sWhere);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // After phase: the header lot snapshot is rebuilt from the current rows of the
                // lote column.
                LisCabeceraLotes.Clear();
                DataTable dtLotes = _extensionDocLineaDA.GetLotesCabecera(cEjercicio, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, DataAccess.Documento.AlbaranTransformacion);
                foreach (DataRow drLotes in dtLotes.Rows)
                {
                    LisCabeceraLotes.Add(drLotes["lote"].ToString());
                }
            }
        }

        private void GestionarCabeceraSeries()
        {
            // Before phase: header series no longer returned are logged with type 0, keyed by
            // company, albaran and serie.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                if (LisCabeceraSeries.Count > 0)
                {
                    DataTable dtSeries = _extensionDocLineaDA.GetSeriesCabecera(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, DataAccess.Documento.AlbaranTransformacion);
                    string tablaDelete = "C_TRANS";
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(tablaDelete);

                    string sWhere = string.Empty;
                    foreach (var serie in LisCabeceraSeries)
                    {
                        // Quotes in the serie are doubled before the DataTable lookup, as in the
                        // other comparisons.
                        if (dtSeries.Select("SERIE = '" + serie.Replace("'", "''") + "'").Length == 0)
                        {
                            sWhere = " Where empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, 0, ' ', false) + " and albaran = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, 10, ' ', true) + " and serie = " + _manteExtGenericoDA.SQLString(serie, 0, ' ', false);
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, tablaDelete, "GESTION", "TRANSSER", 0, orden, cEjercicio, sWhere);
                            orden++;
                        }
                    }
                }
            }
            else
            {
                // After phase: rebuilds the header series snapshot from the serie column.
                LisCabeceraSeries.Clear();
                DataTable dtSeries = _extensionDocLineaDA.GetSeriesCabecera(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, DataAccess.Documento.AlbaranTransformacion);
                foreach (DataRow drSeries in dtSeries.Rows)
                {
                    LisCabeceraSeries.Add(drSeries["serie"].ToString());
                }
            }
        }

        /// <summary>
        /// The line collection raises this twice per deleted line. Before the delete it takes a
        /// snapshot of the current line numbers. After the delete it logs the lines missing from
        /// that snapshot. _TipoBorrado is set to 0 only while single lines are logged, then
        /// restored to the value it held before, which is 2 while _Delete removes the whole document.
        /// </summary>
        private void Detalle__onDeleteItem(ref brinoria.ewbase.EventArgDeleteItem e)
        {
            // A document with no number has nothing stored, so no snapshot is taken and nothing is
            // logged.
            if (!string.IsNullOrEmpty(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero))
                if (e.BeforeAfter == brinoria.interficies.TipoExecute.After)
                {
                    int tipoBorradoPrevio = _TipoBorrado;
                    _TipoBorrado = 0;
                    GestionarLineasBorradas();
                    _TipoBorrado = tipoBorradoPrevio;
                }
                else
                {
                    RegistrosIniciales();
                }
        }

        private void RegistrosIniciales()
        {
            // Without deletion control the snapshot is left as is, so GestionarLineasBorradas also
            // does nothing.
            if (bControlBorrados)
            {
                listaLineas = GetLineasFinales();
            }
        }

        private void GestionarLineasBorradas()
        {
            if (bControlBorrados)
            {
                List<int> lineasFinal = GetLineasFinales();

                string tablaDelete = "C_TRANS";
                string sWhere = string.Empty;
                // Each call makes its own id, separate from _DeleteNetID, so each group of deleted
                // lines forms its own batch.
                string idRandom = _offlineConfig.GenerarRandomId();
                int orden = _offlineConfig.GetNewOrdenDeleteNet(tablaDelete);

                foreach (int numeroLinea in listaLineas)
                {
                    // Line numbers of 0 or below are skipped, so lines that never received a real
                    // number are not logged.
                    if (!lineasFinal.Contains(numeroLinea) && numeroLinea > 0)
                    {
                        sWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Empresa, 0, ' ', false) + " AND numero = " + _manteExtGenericoDA.SQLString(((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Numero, 0, ' ', false) + " AND linea = " + _manteExtGenericoDA.SQLString(numeroLinea, 0, ' ', false) + " ";
                        _offlineConfig.InsertDeleteNet(idRandom, tablaDelete, "GESTION", "D_TRANS", _TipoBorrado, orden, cEjercicio, sWhere);

                        orden++;
                    }
                }

                // The snapshot becomes the current set, {1, 3} in the example, so a later delete
                // in the same session only logs lines removed after this one.
                listaLineas.Clear();
                foreach (int linea in lineasFinal)
                {
                    listaLineas.Add(linea);
                }
            }
        }

        /// <summary>
        /// Reads _Detalle from the document directly rather than the detalle field, so it works
        /// even when no handler was attached.
        /// </summary>
        private List<int> GetLineasFinales()
        {
            List<int> lisLineas = new List<int>();

            // Gives the real line number of each item in the current collection order; an empty
            // detail gives an empty list.
            foreach (CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia item in ((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle)((CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)_Mante)._Detalle)._Items)
            {
                lisLineas.Add(item._LineaReal);
            }
            return lisLineas;
        }

        /// <summary>
        /// Stops the detail collection from calling into this instance and drops the reference; the
        /// flag makes later calls, including the one from the finalizer, return at once.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            detalle._onDeleteItem -= new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Delegar_DeleteItem(Detalle__onDeleteItem);
            if (detalle != null)
            {
                detalle = null;
            }

            disposed = true;
        }
    }
}
