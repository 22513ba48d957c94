/*
 * Hooks into the purchase invoice document's events, each of which runs twice: once with
 * _eBeforeAfter at Before and once at After the standard process. On an After-phase load it asks
 * OfflineConfig, with key "289", whether to set the read-only flag and the delete-control flags,
 * and it draws a fresh _DeleteNetID. While delete control is on, deleting the invoice or one of
 * its lines queues records through InsertDeleteNet; lots and series are captured in the Before
 * phase of a line delete and written out in its After phase. ExtensionDocFactCompraLinea reads
 * _ControlBorrados, _DeleteNetID and _TipoBorrado from this class, so line saves see whatever the
 * last _Load and _Delete left there.
 */
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocFactCompra : brinoria.ewbase._ExtensionDocCompraDocumentoFactura
    {
        private bool bSoloLectura;
        /// <summary>
        /// Read-only flag. _Load sets it only when the priority condition holds and otherwise
        /// leaves the previous value; _Validar_Solo_Lectura reports it in the After phase.
        /// </summary>
        public bool _bSoloLectura
        {
            get
            {
                return bSoloLectura;
            }
            set
            {
                bSoloLectura = value;
            }
        }
        /// <summary>
        /// Result of the control-table check in _Load. It decides whether delete records are
        /// queued, both here and in the line extension.
        /// </summary>
        protected internal bool _ControlBorrados;
        /// <summary>
        /// True only when the control condition held on the last After-phase load. _Load resets it
        /// to false first, and _Delete then uses it to remove the control-table row.
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;
        /// <summary>
        /// Set to 2 while a whole-invoice delete runs and to 0 at the end of its After phase. The
        /// Before phase returns before that reset, so the value stays 2 between the two calls. It
        /// is passed with every delete record, including the ones the line extension queues.
        /// </summary>
        protected internal int _TipoBorrado;
        /// <summary>
        /// Value of the global "wc_any", read once in the constructor. It is used as the Ejercicio
        /// filter value and passed with every delete record.
        /// </summary>
        private readonly string cEjercicio = string.Empty;
        private readonly string tablaExtendida = "CTRL_FACC";
        /// <summary>
        /// Drawn from GenerarRandomId on each load that has delete control on. Line deletes and
        /// line saves pass it to InsertDeleteNet, so their records share one id.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;

       

        private readonly gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig;

        /// <summary>
        /// Data access handed to the constructor; here it is used only for SQLString when building
        /// filter clauses.
        /// </summary>
        private brinoria.interficies.IBaseDA _extensionDocFactCompra;

        /// <summary>
        /// Line being deleted, kept so GestionarLotes and GestionarSeries can read it. Each call to
        /// _Delete_Linea overwrites it with its own argument.
        /// </summary>
        private brinoria.interficies.IDocumentLinea _LineaDocumento;
        private gardenix.offline.DataAccess.IExtensionDocLineaDA _extensionDocCompraLineaDA;
        /// <summary>
        /// Lots captured in the Before phase of a line delete and consumed in the After
        /// phase of the same delete; series are kept apart in lisSeries.
        /// </summary>
        private List<string> lisPropiedades = new List<string>();
        /// <summary>
        /// Series counterpart of lisPropiedades, filled and consumed in the same way by
        /// GestionarSeries.
        /// </summary>
        private List<string> lisSeries = new List<string>();

        /// <summary>
        /// Registers ExtensionDocFactCompraLinea as the line extension type and resolves
        /// OfflineConfig and the line data access from the injector.
        /// </summary>
        public ExtensionDocFactCompra(brinoria.interficies.IBaseDA baseDA)
        {
            cEjercicio = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            this._extensionDocFactCompra = baseDA;
            _ExtensionDocsDocumentoLineaType = typeof(ExtensionDocFactCompraLinea);
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();
            _extensionDocCompraLineaDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.DataAccess.IExtensionDocLineaDA>();
        }

        /// <summary>
        /// Publishes the document in OFFLINE._Factura for the length of the invoicing process: it
        /// is set in Before, only when a document exists, and cleared in After. Both phases return
        /// true, so this never blocks marking or unmarking.
        /// </summary>
        public override bool _Facturar(bool tlRepeticion = false)
        {
            //- Este evento se ejecuta en el momento de marcar o desmarcar la factura como facturada.
            //- Permite validar el documento antes de facturarlo. Si el procediento del evento no retorna Cierto ( .t. ) el documento no se actualiza como facturado.
            //- El evento no se produce si el administrador marca o desmarca la factura como facturada al editar el documento.

            //✓ Parámetro de tipo entero con el valor 1 antes y 2 después del proceso estándar.
            //✓ Instancia del documento con los datos actualizados.

            if (_Documento != null && _eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                OFFLINE._Factura = _Documento;
            }

            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                OFFLINE._Factura = null;
            }
            return true;
        }

        /// <summary>
        /// Acts only in the After phase and only when the base load succeeded. A failed base load
        /// returns false and leaves every flag untouched.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            bool retorno = base._Load(tcEmpresa, tcNumero, tcProveedor);
            if (retorno)
            {
                if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
                {
                    return true;
                }
                List<string> lisConfigKey = new List<string>()
                {
                    "289"
                };
                // Both checks use the same key list but are independent, so a document can be
                // read-only without delete control, or the reverse.
                if (_offlineConfig.CondicionPrioridadDocumentos(lisConfigKey))
                {
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Proveedor", tcProveedor);
                }

                // Reset on every After-phase load, so a true value from an earlier load does not
                // make _Delete remove a control-table row while this load has control off.
                _ControlBorradosTablaControl = false;
                if (_offlineConfig.CondicionControlDocumentos(lisConfigKey))
                {
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, tcEmpresa, tcNumero, "Proveedor", tcProveedor);
                    _ControlBorradosTablaControl = true;
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                }
            }
            return retorno;
        }

        /// <summary>
        /// _TipoBorrado is set before the base call, so anything the base delete triggers already
        /// sees 2. In the Before phase this returns true whatever the base returned; in the After
        /// phase it returns the base result.
        /// </summary>
        public override bool _Delete()
        {
            _TipoBorrado = 2;
            bool retorno = base._Delete();
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                return true;
            }

            // Queues one header delete record filtered by empresa, numero and proveedor. It then
            // records in OFFLINE._VieneDeFacturaDirecta whether the header was a direct invoice.
            if (_ControlBorrados)
            {

                string cWhere = " Where empresa = " + _extensionDocFactCompra.SQLString((_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Empresa)
                                                 + "\r\n                               and numero = " + _extensionDocFactCompra.SQLString((_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Numero)
                                                 + "\r\n                               and proveedor = " + _extensionDocFactCompra.SQLString((_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Cabecera._Proveedor, 2);

                _offlineConfig.InsertDeleteNet("FACTURAC", "GESTION", "C_FACTUCOM", _TipoBorrado, cEjercicio, cWhere);

                OFFLINE._VieneDeFacturaDirecta = (_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Cabecera._FacturaDirecta;
            }

            // Reset before the control-table cleanup, so later line saves and line deletes pass 0.
            _TipoBorrado = 0;
            // Removes this invoice's row from the control table, matched on empresa, ejercicio,
            // proveedor and numero.
            if (_ControlBorradosTablaControl)
            {
                List<gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro> lisCamposFiltro = new List<gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro>()
                {
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){campo = "Empresa", valor = (_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Empresa },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){campo = "Ejercicio", valor = cEjercicio },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){campo = "Proveedor", valor = (_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Cabecera
                                                                                                                                                  ._Proveedor },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){campo = "Numero", valor = (_Documento as brinoria.docscompra.ewDocCompraFACTURA)._Numero }
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lisCamposFiltro);
            }

            return retorno;
        }

        /// <summary>
        /// Lots and series are handled before the Before-phase early return, so the Before call
        /// captures them and the After call queues their delete records; both calls must receive
        /// the same line. Example: a line with lots A and B yields the list [A, B] in Before, then
        /// two LOTES records in After with orders n and n+1.
        /// </summary>
        public override bool _Delete_Linea(brinoria.interficies.IDocumentLinea toLineaDocumento)
        {
            bool retorno = base._Delete_Linea(toLineaDocumento);
            _LineaDocumento = toLineaDocumento;
            if (_ControlBorrados && _LineaDocumento != null)
            {
                // Assumes the line is an ewDocCompraLinFACTURA.
                if ((_LineaDocumento as brinoria.docscompra.ewDocCompraLinFACTURA)._UsaLotes)
                {
                    GestionarLotes();
                }
                if ((_LineaDocumento as brinoria.docscompra.ewDocCompraLinFACTURA)._UsaSeries)
                {
                    GestionarSeries();
                }

            }
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                return true;
            }

            // Queues the delete record for the line itself under _DeleteNetID. Its filter uses
            // empresa, the padded numero, proveedor and linia.
            if (_ControlBorrados)
            {
                string originT = "FACTURAC";
                string cWhere = " Where empresa = " + _extensionDocFactCompra.SQLString(toLineaDocumento._Empresa)
                                             + " and numero = " + _extensionDocFactCompra.SQLString(toLineaDocumento._Numero, 10, ' ', true)
                                             + " and proveedor = " + _extensionDocFactCompra.SQLString((toLineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor)
                                             + " and linia = " + _extensionDocFactCompra.SQLString(toLineaDocumento._Linea);

                _offlineConfig.InsertDeleteNet(_DeleteNetID, originT, "GESTION", "D_ALBCOM", _TipoBorrado, cEjercicio, cWhere);
            }

            return retorno;
        }

        /// <summary>
        /// Read-only is reported only in the After phase; the Before phase always returns false.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            return _eBeforeAfter == brinoria.interficies.TipoExecute.After && _bSoloLectura;
        }

        /// <summary>
        /// In Before, replaces lisPropiedades with the line's current lots from GetLotes. In After,
        /// if any lots were captured, it queues one record per lot, each filtered by the line keys,
        /// the period and the lot.
        /// </summary>
        private void GestionarLotes()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                lisPropiedades.Clear();
                foreach (System.Data.DataRow rowLote in _extensionDocCompraLineaDA.GetLotes(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra).Rows)
                {
                    lisPropiedades.Add(rowLote["lote"].ToString());
                }
            }
            else
            {
                if (lisPropiedades.Count > 0)
                {
                    string originT = "C_ALBCOM";
                    // The order is fetched once per batch and then incremented locally, so the
                    // records of one line get consecutive orders.
                    int intOrd = _offlineConfig.GetNewOrdenDeleteNet(originT);
                    string sqlWhere = string.Empty;
                    //Recorremos la lista
                    foreach (string lote in lisPropiedades)
                    {
                        sqlWhere = " Where empresa = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Empresa)
                                                   + " and numero = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true)
                                                   + " and proveedor = " + _extensionDocCompraLineaDA.SQLString((_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor)
                                                   + " and linia = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Linea)
                                                   + " and periodo = " + _extensionDocCompraLineaDA.SQLString(cEjercicio)
                                                   + " and lote = " + _extensionDocCompraLineaDA.SQLString(lote);
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, originT, "LOTES", "LTALBCO", _TipoBorrado, intOrd, cEjercicio, sqlWhere);
                        intOrd++;
                    }
                }
            }
        }

        /// <summary>
        /// Same two-phase pattern as GestionarLotes, applied to series. Its filter uses the columns
        /// albaran and linea instead of numero and linia, and has no period.
        /// </summary>
        private void GestionarSeries()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                lisSeries.Clear();
                foreach (System.Data.DataRow rowSerie in _extensionDocCompraLineaDA.GetSeries(cEjercicio, _LineaDocumento._Empresa, _LineaDocumento._Numero, (_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor, _LineaDocumento._LineaReal, gardenix.offline.DataAccess.Documento.AlbaranCompra).Rows)
                {
                    lisSeries.Add(rowSerie["serie"].ToString());
                }
            }
            else
            {
                if (lisSeries.Count > 0)
                {
                    string originT = "C_ALBCOM";
                    int intOrd = _offlineConfig.GetNewOrdenDeleteNet(originT);
                    string sqlWhere = string.Empty;
                    //Recorremos la lista
                    foreach (string serie in lisSeries)
                    {
                        sqlWhere = " Where empresa = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Empresa)
                                                   + " and albaran = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Numero, 10, ' ', true)
                                                   + " and proveedor = " + _extensionDocCompraLineaDA.SQLString((_LineaDocumento as brinoria.interficies.IDocCompraLin)._Proveedor)
                                                   + " and linea = " + _extensionDocCompraLineaDA.SQLString(_LineaDocumento._Linea)
                                                   + " and serie = " + _extensionDocCompraLineaDA.SQLString(serie);
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, originT, "GESTION", "COMSER", _TipoBorrado, intOrd, cEjercicio, sqlWhere);
                        intOrd++;
                    }
                }
            }
        }
    }
}
