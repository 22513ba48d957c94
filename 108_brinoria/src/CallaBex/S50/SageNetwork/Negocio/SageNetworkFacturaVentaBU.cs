/*
 * Builds the batches that send one sales invoice to the connector, and records which IDs each
 * batch touched. A normal send assembles, in this order, an InvoiceSync header, one
 * InvoiceLineSync per line, attachments when requested, one PaymentSync per collection forecast
 * and one PaymentAppliedSync per forecast that has a collection date. A cancellation send carries
 * only a REMOVE header and REMOVE lines. Header values come from customer, salesperson, currency,
 * postal-code and forecast queries; bill-to and ship-to fields fall back to the customer's own
 * address. During a normal send two dictionaries cache each forecast's collection GUID and entry
 * number, and GetCacheGUIDsCobros exposes the GUID cache for building sync-log IDs.
 */
using Microsoft.VisualBasic;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Interficies;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.cliente;
using brinoria.empresa;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using WelreVo.NetStandard20.Models;
using InvoiceSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.InvoiceSync;
using InvoiceLineSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.InvoiceLineSync;
using PaymentAppliedSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.PaymentAppliedSync;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkFacturaVentaBU : SageNetworkDocumentoVentaBaseBU
    {
        /// <summary>
        /// Forecasts for this invoice. addInvoicePaymentsToBulkSyncObjectNormalSend reloads them on
        /// each normal send, and GetListaDatosPrevis exposes them. The field stays null until such
        /// a send has run on this instance.
        /// </summary>
        private List<SincroPreviClDTO> listaDatosPrevis;

        /// <summary>
        /// GUIDs guardados para los cobros (se usará para envio de cobros modificados)
        /// </summary>
        private Dictionary<string, string> cacheGUIDsCobros = new Dictionary<string, string>();

        /// <summary>
        /// Contadores de EntryNum para los cobros (se usará para envio de cobros modificados)
        /// </summary>
        private Dictionary<string, int> cacheEntryNumsCobros = new Dictionary<string, int>();

        // 01/06/2022. Inicio.
        //qa-10272
        private obveVanFRA oFactura
        {
            get
            {
                // Returns null when no document is loaded or when the loaded document is not an
                // obveVanFRA.
                if (oDocumento != null)
                {
                    return oDocumento as obveVanFRA;
                }

                return null;
            }
        }
        // 01/06/2022. Fin.
        #region "Propiedades internas"
        /// <summary>
        /// Lista de previsiones (se usará en carga de FacturasVenta)
        /// </summary>
        internal List<SincroPreviClDTO> GetListaDatosPrevis
        {
            get
            {
                // Returns the field itself, not a copy. Callers get the list from the most recent
                // normal send, or null before one.
                return this.listaDatosPrevis;
            }
        }

        /// <summary>
        /// GUIDs guardados para los cobros (se usará para envio de cobros modificados)
        /// </summary>
        internal Dictionary<string, string> GetCacheGUIDsCobros
        {
            get
            {
                // Keys are trimmed forecast GUIDs and values are collection GUIDs. The dictionary
                // is cleared at the start of every payment build, so it only describes the latest
                // send.
                return this.cacheGUIDsCobros;
            }
        }

        /// <summary>
        /// Contadores de EntryNum para los cobros (se usará para envio de cobros modificados)
        /// </summary>
        internal Dictionary<string, int> GetCacheEntryNumsCobros
        {
            get
            {
                // Keys are collection GUIDs and values are their entry numbers. It is cleared
                // together with the GUID cache at the start of each payment build.
                return this.cacheEntryNumsCobros;
            }
        }

        #endregion

        #region "Constructores públicos"
        /// <summary>
        /// NO USAR EN AC. Constructor con parámetros de la clase <c>SageNetworkFacturaVentaBU</c>.
        /// </summary>
        /// <param name="tcEmpresa">Código de empresa contable de la factura de venta integrar.</param>
        /// <param name="tcNumero">Código de factura de venta integrar.</param>
        /// <param name="tcLetra">Código de serie de la factura de venta integrar.</param>
        /// <param name="tcErpKeyDoc">Guid único del documento de venta en Sage 50 (el que ha de mandar a la Automatizar cobros).</param>
        public SageNetworkFacturaVentaBU(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKeyDoc)
        {
            // The identifying fields are set before calling _Load, which receives the same
            // company, number and series. erpKeyDoc keeps a trimmed copy of the key, later sent as
            // the InvoiceSync ErpKey.
            tipoDocumento = eTipoDocumento.FacturaVenta;
            empresa = tcEmpresa;
            numero = tcNumero;
            letra = tcLetra;
            erpKeyDoc = tcErpKeyDoc.Trim();
            _Load(empresa, numero, letra, tcErpKeyDoc);
            // The navigation URL starts empty. _VerPaginaDocumentoSageNetwork refuses to open a
            // page while it is blank.
            urlNavegacionSN = "";
        }

        /// <summary>
        /// NO USAR. Constructor con parámetros de la clase <c>SageNetworkFacturaVentaBU</c>.
        /// </summary>
        /// <param name="toFactura">Objeto con datos de la factura de venta a recuperar. </param>
        public SageNetworkFacturaVentaBU(obveVanFRA toFactura)
            : base(eTipoDocumento.FacturaVenta, toFactura)
        {
            // The base constructor receives the document object directly; only the navigation URL
            // is reset here.
            urlNavegacionSN = "";
        }


        /// <summary>
        /// NO USAR. Constructor sin parámetros de la clase <c>SageNetworkFacturaVentaBU</c>.
        /// </summary>
        internal SageNetworkFacturaVentaBU()
        {
        }
        #endregion

        /// <summary>
        /// Envío documento normal.
        /// </summary>
        /// <param name="toDocumento">Objeto documento.</param>
        /// <param name="tlstFicherosAdjuntar">Lista de ficheros adjuntos.</param>
        /// <param name="bulkSync">BulkSync.</param>
        /// <returns>BulkSync</returns>
        override protected BulkSync createBulkSyncObjectNormalSend(object toDocumento, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null, BulkSync bulkSync = null)
        {
            // A caller may pass an existing BulkSync to append this invoice to it; otherwise a new
            // one is created. Either way the same instance is returned, filled in this order:
            // invoice header, lines, attachments, forecasts and applied collections.
            if (bulkSync == null) { bulkSync = new BulkSync(); }

            obveVanFRA toFactura = toDocumento as obveVanFRA;

            List<InvoiceSync> lsinvoicesync = new List<InvoiceSync>();
            #region cabecera
            InvoiceSync invoicesync = getObjInvoiceSyncHeaderNormalSend(toFactura);
            lsinvoicesync.Add(invoicesync);
            #endregion

            #region lineas
            List<InvoiceLineSync> lsinvoicelinesync = new List<InvoiceLineSync>();
            // Each line, virtual or not, becomes one InvoiceLineSync. The line builder chooses the
            // ErpKey for virtual lines.
            foreach (obveVanLinFRA ln in toFactura._Lineas)
            {
                InvoiceLineSync invoicelinesync = getObjInvoiceSyncLineNormalSend(toFactura, ln);
                lsinvoicelinesync.Add(invoicelinesync);
            }
            #endregion

            #region ficheros adjuntos
            List<AttachmentSync> lsAttachment = null;
            // The parameter list only decides whether attachments are sent. The entries themselves
            // are read from oDatosSincSageNetwork._FicherosAdjuntos, and
            // getObjAttachmentSyncNormalSend returns null for null entries, which are then
            // dropped.
            if (tlstFicherosAdjuntar != null && tlstFicherosAdjuntar.Count > 0)
            {
                lsAttachment = new List<AttachmentSync>();
                foreach (ISageNetworkDocumentoVentaFicheroAdjuntoDTO lnFichAdjunto in oDatosSincSageNetwork._FicherosAdjuntos)
                {
                    AttachmentSync oAttachment = getObjAttachmentSyncNormalSend(lnFichAdjunto);

                    if (oAttachment != null)
                    {
                        lsAttachment.Add(oAttachment);
                    }
                }
            }
            #endregion

            bulkSync.Add(lsinvoicesync);
            bulkSync.Add(lsinvoicelinesync);
            // An empty attachment list is not added to the batch. The header and line lists are
            // added even when empty.
            if (lsAttachment != null && lsAttachment.Count > 0) bulkSync.Add(lsAttachment);
            // Forecasts and applied collections go last. This call also refreshes listaDatosPrevis
            // and both collection caches.
            addInvoicePaymentsToBulkSyncObjectNormalSend(bulkSync, toFactura);
            return bulkSync;
        }

        /// <summary>
        /// Reloads the invoice's forecasts and adds one PaymentSync per forecast. It then adds one
        /// PaymentAppliedSync per forecast that has a collection date. Both lists are added to the
        /// batch even when they are empty.
        /// </summary>
        private void addInvoicePaymentsToBulkSyncObjectNormalSend(BulkSync bulkSync, obveVanFRA toFactura)
        {
            List<PaymentSync> lspaymentsync = new List<PaymentSync>();
            
            // Stored in the field so that GetListaDatosPrevis returns exactly the forecasts that
            // were sent in this batch.
            listaDatosPrevis = GetPreviClDtoObject();

            #region previsiones
            foreach (SincroPreviClDTO oPrevis in listaDatosPrevis)
            {
                PaymentSync paymentSync = GetObjInvoicePaymentSyncNormalSend(oPrevis);
                lspaymentsync.Add(paymentSync);
            }
            #endregion

            bulkSync.Add(lspaymentsync);

            #region cobros
            List<PaymentAppliedSync> lspaymentappliedsync = new List<PaymentAppliedSync>();

            // Both caches are cleared before the loop so they reflect only this invoice's
            // collections. Entries left from an earlier send of the same instance would otherwise
            // mix into the sync-log IDs.
            cacheGUIDsCobros.Clear();
            cacheEntryNumsCobros.Clear();

            int contadorEntryNumber = 0;

            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                // New collections get entry numbers counting up from the highest stored one. For
                // example, a stored maximum of 7 makes the first new collection 8 and the next 9.
                // This data-access object is disposed before the loop; each helper below creates
                // its own.
                contadorEntryNumber = oAccesoDatos.GetMaxEntryNumCobros() + 1;
            }

            foreach (SincroPreviClDTO oPrevis in listaDatosPrevis)
            {
                // Invoice key in the stored padded format. With series enabled, the series is
                // padded to 2 characters and the number to 8, so letra "A" and numero "123" give "
                // A     123". Without series the number is padded to 10. GetPreviClDtoObject
                // builds the same format.
                string numFra = (_llSer_Fact) ? letra.PadLeft(2) + numero.PadLeft(8) : numero.PadLeft(10);

                // A forecast with no collection date (DateTime.MinValue) produces no applied
                // collection. If its stored collection is flagged deleted,
                // CreateSimulatedPaymentAppliedInfo still updates the GUID cache and the stored
                // state.
                if (oPrevis.Cobro == DateTime.MinValue)
                {
                    if (InvoicePaymentAppliedDeleted(oPrevis))
                    {
                        CreateSimulatedPaymentAppliedInfo(oPrevis, empresa, numFra);
                    }
                    continue;
                }

                // The counter is passed by ref, so each collection without a stored GUID consumes
                // the next entry number.
                PaymentAppliedSync paymentappliedSync = GetObjInvoicePaymentAppliedSyncNormalSend(oPrevis, empresa, numFra, ref contadorEntryNumber);
                lspaymentappliedsync.Add(paymentappliedSync);
            }

            bulkSync.Add(lspaymentappliedsync);
            #endregion
        }

        /// <summary>
        /// Envío documento anulación.
        /// </summary>
        /// <returns>BulkSync</returns>
        override protected BulkSync createBulkSyncObjectCancellationSend()
        {
            // Lines come from the stored sync data in oDatosSincSageNetwork, not from a loaded
            // document. No attachments or payments are sent on cancellation.
            BulkSync bulkSync = new BulkSync();


            List<InvoiceSync> lsinvoicesync = new List<InvoiceSync>();
            #region cabecera
            InvoiceSync invoicesync = getObjInvoiceSyncHeaderCancellationSend();
            lsinvoicesync.Add(invoicesync);
            #endregion

            #region lineas
            List<InvoiceLineSync> lsinvoicelinesync = new List<InvoiceLineSync>();

            foreach (ISageNetworkDocumentoVentaLineaDTO ln in oDatosSincSageNetwork._Lineas)
            {
                InvoiceLineSync invoicelinesync = getObjInvoiceSyncLineCancellationSend(ln);
                lsinvoicelinesync.Add(invoicelinesync);
            }
            #endregion

            bulkSync.Add(lsinvoicesync);
            bulkSync.Add(lsinvoicelinesync);

            return bulkSync;
        }

        override protected string obtenerUrlNavegacionAdaptada()
        {
            // Returns the stored URL trimmed; no further adaptation happens in this class.
            return urlNavegacionSN.Trim();
        }

        public override BulkSync _CreateBulkSyncObjectNormalSend(object toFactura, List<SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null, BulkSync bulkSync = null)
        {
            // Public entry point that only delegates to the protected builder, which sets the
            // batch order.
            bulkSync = createBulkSyncObjectNormalSend(toFactura, tlstFicherosAdjuntar, bulkSync);

            return bulkSync;
        }

        /// <summary>
        /// Envío documento anulación.
        /// </summary>
        /// <returns>BulkSync</returns>
        public override BulkSync _CreateBulkSyncObjectCancellationSend()
        {
            // Delegates to the protected cancellation builder, which sends REMOVE header and lines
            // only.
            return createBulkSyncObjectCancellationSend();
        }

        public override List<SageNetworkSincroMethodManager.TablaIds> _ObtenerListaIdsParaSincLog(object toDocumento, List<SageNetworkSincroMethodManager.TablaIds> toListaIdsVariosDocumentos = null, bool tlEsAnulacion = false)
        {
            SageNetworkDocumentoVentaDTO oDocVenta = null;
            if (tlEsAnulacion)
            {
                // Only a cancellation needs the stored sync data. For a normal send oDocVenta
                // stays null and is never read.
                oDocVenta = _GetObjDatosSincSageNetwork();
            }


            List<SageNetworkSincroMethodManager.TablaIds> lst = null;
            if (toListaIdsVariosDocumentos == null)
            {
                lst = new List<SageNetworkSincroMethodManager.TablaIds>();
            }
            else
            {
                lst = toListaIdsVariosDocumentos;
            }

            string guid_factura = tlEsAnulacion ? oDocVenta._ErpKey.Trim() : ((dynamic)toDocumento)._Cabecera._Guid_Id.Trim();

            // If an SN_CFACVEN entry already exists, its IDS is replaced by a new list with this
            // GUID appended, rather than changed in place.
            SageNetworkSincroMethodManager.TablaIds listaFra = lst.Where(x => x.Tabla == "SN_CFACVEN").FirstOrDefault();
            if (listaFra == null)
            {
                // The cast to List<string> two lines below works because IDS has just been
                // assigned a new List<string>.
                SageNetworkSincroMethodManager.TablaIds listaNueva = new SageNetworkSincroMethodManager.TablaIds();
                listaNueva.Tabla = "SN_CFACVEN";
                listaNueva.IDS = new List<string>();
                ((List<string>)listaNueva.IDS).Add(guid_factura);
                lst.Add(listaNueva);
            }
            else
            {
                // IDS is copied with ToList, extended and reassigned. This works whatever
                // enumerable type IDS currently holds.
                List<string> idsNueva = listaFra.IDS.ToList();
                idsNueva.Add(guid_factura);
                listaFra.IDS = idsNueva;
            }

            List<string> lstGuidsLineas = new List<string>();
            if (!tlEsAnulacion)
            {
                // Lines are read by reflection. The document type must have a _Lineas property,
                // and each line a string _Guid_Id, unless the line is a virtual obveVanLinFRA.
                foreach (var item in toDocumento.GetType().GetProperty("_Lineas").GetValue(toDocumento, null) as System.Collections.IEnumerable)
                {
                    bool EsLineaVirtual = false;
                    if (item is obveVanLinFRA)
                    {
                        EsLineaVirtual = ((obveVanLinFRA)item)._LineaVirtual;
                    }
                    if (EsLineaVirtual)
                    {
                        // Virtual lines have no stored GUID, so the composite key also sent as
                        // their InvoiceLineSync ErpKey is logged. This keeps logged and sent keys
                        // matching.
                        lstGuidsLineas.Add(_Construir_Guid_Id_Virtual((obveVanLinFRA)item));
                    }
                    else
                    {
                        // Non-virtual lines must expose a string _Guid_Id. It is trimmed in the
                        // same way as the ErpKey sent for the line.
                        lstGuidsLineas.Add((item.GetType().GetProperty("_Guid_Id").GetValue(item, null) as string).Trim());
                    }
                }
            }
            else
            {
                foreach (var item in oDocVenta._Lineas)
                {
                    // For a cancellation, the logged line keys are the stored ErpKeys, the same
                    // ones sent in the REMOVE lines.
                    lstGuidsLineas.Add(item._ErpKey.Trim());
                }
            }

            SageNetworkSincroMethodManager.TablaIds listaFraLin = lst.Where(x => x.Tabla == "SN_DFACVEN").FirstOrDefault();
            if (listaFra == null)
            {
                SageNetworkSincroMethodManager.TablaIds listaNuevaLin = new SageNetworkSincroMethodManager.TablaIds();
                listaNuevaLin.Tabla = "SN_DFACVEN";
                listaNuevaLin.IDS = new List<string>();
                if (lstGuidsLineas.Count > 0)
                {
                    listaNuevaLin.IDS = lstGuidsLineas.ToList();
                }
                lst.Add(listaNuevaLin);
            }
            else
            {
                if (lstGuidsLineas.Count > 0)
                {
                    List<string> idsNuevaLin = listaFraLin.IDS.ToList();
                    idsNuevaLin.AddRange(lstGuidsLineas);
                    listaFraLin.IDS = idsNuevaLin;
                }
            }

            #region ficheros adjuntos
            if (!tlEsAnulacion)
            {
                // Attachments are logged under the invoice GUID, not under each attachment's key.
                // Nothing is added to SN_ATTACH on cancellation.
                SageNetworkSincroMethodManager.TablaIds listaAdj = lst.Where(x => x.Tabla == "SN_ATTACH").FirstOrDefault();
                if (listaAdj == null)
                {
                    SageNetworkSincroMethodManager.TablaIds listaNueva = new SageNetworkSincroMethodManager.TablaIds();
                    listaNueva.Tabla = "SN_ATTACH";
                    listaNueva.IDS = new List<string>();
                    ((List<string>)listaNueva.IDS).Add(guid_factura);
                    lst.Add(listaNueva);
                }
                else
                {
                    List<string> idsNuevaAdj = listaAdj.IDS.ToList();
                    idsNuevaAdj.Add(guid_factura);
                    listaAdj.IDS = idsNuevaAdj;
                }
            }
            #endregion

            return lst;
        }

        /// <summary>
        /// Adds forecast GUIDs under SN_PREVICL and their collection GUIDs under SN_COBROS.
        /// toListaCobros maps trimmed forecast GUIDs to collection GUIDs, the same shape as
        /// GetCacheGUIDsCobros; forecasts missing from it contribute only to SN_PREVICL. Example:
        /// forecasts P1 and P2, with only P1 mapped to C1, add P1 and P2 to SN_PREVICL and C1 to
        /// SN_COBROS.
        /// </summary>
        public List<SageNetworkSincroMethodManager.TablaIds> _ObtenerListaIdsPrevisionesCobrosParaSincLog(List<SincroPreviClDTO> toListaPrevis, Dictionary<string, string> toListaCobros, List<SageNetworkSincroMethodManager.TablaIds> toListaIdsPreexistente)
        {
            List<SageNetworkSincroMethodManager.TablaIds> lst = null;
            if (toListaIdsPreexistente == null)
            {
                lst = new List<SageNetworkSincroMethodManager.TablaIds>();
            }
            else
            {
                lst = toListaIdsPreexistente;
            }

            List<string> lstGuidsPrevis = new List<string>();
            List<string> lstGuidsCobros = new List<string>();

            foreach (var previ in toListaPrevis)
            {
                // Keys are trimmed here because both collection caches store trimmed forecast
                // GUIDs.
                lstGuidsPrevis.Add(previ.GUID_ID.Trim());
                // Comprobar si existe el GUID del cobro en la cache
                if (toListaCobros.ContainsKey(previ.GUID_ID.Trim()))
                {
                    lstGuidsCobros.Add(toListaCobros[previ.GUID_ID.Trim()]);
                }
            }

            // A null preexisting list was replaced by a new one above.
            // AddGuidsToExistingListByTabla skips a table whose GUID list is empty, so no empty
            // SN_COBROS entry is created.
            lst = AddGuidsToExistingListByTabla("SN_PREVICL", lstGuidsPrevis, lst);
            lst = AddGuidsToExistingListByTabla("SN_COBROS", lstGuidsCobros, lst);

            return lst;
        }

        /// <summary>
        /// Appends nuevosGuids to the entry for tabla, creating the entry when absent, and returns
        /// the same list object it received. A null or empty GUID list, or an empty table name,
        /// leaves the list unchanged.
        /// </summary>
        private List<SageNetworkSincroMethodManager.TablaIds> AddGuidsToExistingListByTabla(String tabla, List<String> nuevosGuids, List<SageNetworkSincroMethodManager.TablaIds> listaExistente)
        {
            if (nuevosGuids == null || nuevosGuids.Count < 1 || string.IsNullOrEmpty(tabla))
            {
                return listaExistente;
            }

            SageNetworkSincroMethodManager.TablaIds listaPreviExistente = listaExistente.Where(x => x.Tabla == tabla).FirstOrDefault();
            if (listaPreviExistente != null)
            {
                // The existing IDS is copied before appending and then reassigned, as in
                // _ObtenerListaIdsParaSincLog.
                List<string> tmpIdsPreviSincro = listaPreviExistente.IDS.ToList();
                tmpIdsPreviSincro.AddRange(nuevosGuids);
                listaPreviExistente.IDS = tmpIdsPreviSincro;
            }
            else
            {
                // Crear tabla para líneas
                listaPreviExistente = new SageNetworkSincroMethodManager.TablaIds();
                listaPreviExistente.Tabla = tabla;
                // A new entry keeps the caller's list object itself as its IDS, so later changes
                // to that list show through.
                listaPreviExistente.IDS = nuevosGuids;

                listaExistente.Add(listaPreviExistente);
            }

            return listaExistente;
        }

        /// <summary>
        /// Navegar a página web de la factura.
        /// </summary>
        public override void _VerPaginaDocumentoSageNetwork()
        {
            // Checks run in this order: identifying data, posted state, sync state, configured URL
            // and internet access. Each failure shows a message and stops. The one exception is a
            // failed last sync, which only warns and then continues.
            if (string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(numero) || string.IsNullOrWhiteSpace(erpKeyDoc))
            {
                FUNCTIONS._MessageBox("No se han hallado los datos identificativos de la factura que se pretende consultar.", "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Comprobar si la factura está contabilizada previamente
            if (oDocumento != null)
            {
                // _Asi is read dynamically, and a blank value means the invoice has no accounting
                // entry. When no document is loaded, this check is skipped.
                if (string.IsNullOrWhiteSpace(((dynamic)oDocumento)._Asi))
                {
                    FUNCTIONS._MessageBox("La factura actual no ha sido aún contabilizada." + System.Environment.NewLine + System.Environment.NewLine + "Solo se puede consultar facturas en Automatizar cobros si están contabilizadas.", "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Comprobar si la factura se ha sincronizado o está en ello.
            if (!this._EstadoSinc.HasValue || this._EstadoSinc == TipoEstadoSincronizacion.No_Sincronizado)
            {
                // A null sync state is treated like not synchronised.
                FUNCTIONS._MessageBox("La factura aún no ha sido enviada a la Automatizar cobros." + System.Environment.NewLine + System.Environment.NewLine + "Imposible navegar a la página de la factura en la Automatizar cobros.", "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (this._EstadoSinc == TipoEstadoSincronizacion.Sincronizando)
            {
                FUNCTIONS._MessageBox("La factura se está sincronizando en estos momentos en la Automatizar cobros." + System.Environment.NewLine + System.Environment.NewLine + "Imposible navegar en estos momentos a la página de la factura en la Automatizar cobros, vuelva a probar más tarde.", "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (this._EstadoSinc == TipoEstadoSincronizacion.Error_Sincronizando)
            {
                // Unlike the other states, a failed sync only shows a warning; execution falls
                // through to the URL checks.
                FUNCTIONS._MessageBox("La última sincronización de la factura en Automatizar cobros finalizó con incidencias, es posible que los datos de la factura en la Automatizar cobros no sean correctos.", "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (string.IsNullOrWhiteSpace(urlNavegacionSN))
            {
                FUNCTIONS._MessageBox("Pendiente definir la URL para mostrar la página de la factura en la Automatizar cobros.", "En fase de desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!FUNCTIONS.InternetOk())
            {
                FUNCTIONS._MessageBox("No se ha detectado conexión a internet." + System.Environment.NewLine + System.Environment.NewLine + "Reinténtelo más tarde.", "Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            Process.Start(obtenerUrlNavegacionAdaptada());
        }

        /// <summary>
        /// Método que indica si la factura cargada en la clase ya ha sido enviada via SAGE NETWORK. Si el docuento no está cargado, devolverá: false.
        /// </summary>
        /// <returns>TRUE si el documento está cargado y ha sido enviado. FALSE si no está enviado o no está cargado.</returns>
        [ExcludeFromCodeCoverage]
        public bool FacturaEnviada()
        {
            // Opens and disposes its own data-access object. The answer comes from querying by
            // company, number and document key.
            bool llRetorno = false;
            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                llRetorno = oAccesoDatos.FacturaEnviada(empresa, numero, erpKeyDoc);
            }
            return llRetorno;
        }

        public bool FacturaEnviada(ISageNetworkDocumentoVentaDA accesoDatos)
        {
            // Runs the same query through a caller-supplied ISageNetworkDocumentoVentaDA. The
            // caller keeps ownership of it and disposes it.
            bool llRetorno = accesoDatos.FacturaEnviada(empresa, numero, erpKeyDoc);
            return llRetorno;
        }
        #region "Rellenado Objetos"

        #region "Normal"

        /// <summary>
        /// Obtener objeto a de cabecera de envío.
        /// </summary>
        /// <param name="toFactura"></param>
        private InvoiceSync getObjInvoiceSyncHeaderNormalSend(obveVanFRA toFactura)
        {
            #region variables
            string lcPONumber = string.Empty;

            string lcCiaNetworkID;
            string lcCliNetworkID;

            string lcNumeroRefe = string.Empty;


            string Cliente = string.Empty;

            bool llCobrada = false;

            bool llPrevisionesRefundidas;
            bool llPrevisionesEnPagares;

            decimal lnImportePendienteCobroDiv = 0;
            decimal lnTotalIva = 0;
            decimal lnTotalImpuestos = 0;
            decimal lnTotalRecargo = 0;
            decimal lnImportePortesPesetas = 0;

            DateTime? ldFechaMaxCobro = null;
            DateTime? ldFechaMaxVencim = null;

            SageNetworkEmpresaBU oEmpresaSN;
            SageNetworkClienteBU oClienteSN;
            Cliente oCliente;
            Vendedor oVendedor;
            Divisa oDivisa;
            Asientos oAsiento = null;
            Paises oPaisCliOri = null, oPaisCliFac = null, oPaisCliEnv = null;
            CPostal oCodPostalOrigen = null, oCodPostalFacturacion = null, oCodPostalEnvio = null;
            #endregion

            #region "Obtener información varia previa"

            // When series are enabled, the reference is series and number joined by plain
            // concatenation, unlike the padded numFra format. It feeds the forecast query, the
            // customer reference lookup, the collected check and ReferenceCode.
            if (_llSer_Fact)
            {
                lcNumeroRefe = toFactura._Letra + toFactura._Numero;
            }
            else
            {
                lcNumeroRefe = toFactura._Numero;
            }

            // 07/04/2021 Inicio. Si apunta a cliente final lo reemplazamos
            //qa-6934
            Cliente = (!string.IsNullOrWhiteSpace(toFactura._Cabecera._CliFinal)) ? toFactura._Cabecera._CliFinal : toFactura._Cabecera._Cliente;
            // 07/04/2021 Fin. Si apunta a cliente final lo reemplazamos

            oCliente = new Cliente(Cliente); //07/04/2021. Si apunta a cliente final lo reemplazamos. //qa-6934
            oVendedor = new Vendedor(toFactura._Cabecera._Vendedor);
            oDivisa = new Divisa(toFactura._Cabecera._Divisa);
            if (!string.IsNullOrWhiteSpace(toFactura._Asi))
            {
                // oAsiento stays null for an invoice without an accounting entry, which later
                // leaves PostedDate null.
                oAsiento = new Asientos(toFactura._Asi, eTipoOrigenAsiento.Defecto);
            }

            // The country and postal code of the customer record feed the origin address and its
            // coordinates.
            oPaisCliOri = new Paises(oCliente._Pais);
            oCodPostalOrigen = new CPostal(oCliente._CodPost);

            // Fills the latest collection and due dates, the outstanding amount in invoice
            // currency and two flags; this method does not use the flags. _cAny must hold a
            // numeric year, or Convert.ToInt32 throws.
            fechaMaximaPrevisionesCobroFacturaVenta(toFactura._Empresa, lcNumeroRefe, Convert.ToInt32(_cAny.Trim()), Cliente,
                                                    out ldFechaMaxCobro, out ldFechaMaxVencim, out lnImportePendienteCobroDiv, out llPrevisionesRefundidas, out llPrevisionesEnPagares);

            oEmpresaSN = new SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
            oClienteSN = new SageNetworkClienteBU(_cEmpresa, oCliente);
            #endregion

            #region "Cabecera de Factura Venta"

            // Network IDs may be blank, in which case the matching Guid fields below are sent as
            // null. Non-blank values must be valid GUID strings, or the Guid constructor throws.
            lcCiaNetworkID = oEmpresaSN.NetworkId();
            lcCliNetworkID = oClienteSN.NetworkId();

            #endregion

            #region SDK Sage Network ---------------------------------------------------------------
            InvoiceSync oInvoiceSync = new InvoiceSync();
            oInvoiceSync.ErpKey = erpKeyDoc.Trim(); // 15-03-2023 CORRECCIÓN FUENTE: ---> ERROR -> BARRA, CORTA EL TEXTO -> MODIFICADO.
            oInvoiceSync.CompanyErpKey = EW_GLOBAL._Empresa._Guid_Id.Trim();
            oInvoiceSync.CustomerErpKey = oCliente._Guid_Id.Trim();
            oInvoiceSync.CurrencyRate = toFactura._Cabecera._Cambio;

            oInvoiceSync.OnMatchAction = WelreVo.NetStandard20.Models.MatchAction.CREATE_UPDATE;
            oInvoiceSync.NetworkId = (string.IsNullOrWhiteSpace(_NetworkId)) ? null : new Guid(_NetworkId.Trim());
            oInvoiceSync.CompanyNetworkId = (string.IsNullOrWhiteSpace(lcCiaNetworkID)) ? null : new Guid(lcCiaNetworkID);
            oInvoiceSync.CustomerNetworkId = (string.IsNullOrWhiteSpace(lcCliNetworkID)) ? null : new Guid(lcCliNetworkID);

            oInvoiceSync.SalespersonName = (!string.IsNullOrWhiteSpace(oVendedor._Codigo)) ? oVendedor._Nombre.Trim() : null;
            // PurchaseOrderCode carries the customer reference, or null when it is blank.
            lcPONumber = FUNCTIONS._ReferenciaCliente(toFactura._Empresa, lcNumeroRefe);
            oInvoiceSync.PurchaseOrderCode = (!string.IsNullOrWhiteSpace(lcPONumber)) ? lcPONumber : null;
            oInvoiceSync.ReferenceCode = lcNumeroRefe.Trim();
            oInvoiceSync.SalespersonCode = (!string.IsNullOrWhiteSpace(oVendedor._Codigo)) ? oVendedor._Codigo.Trim() : null;
            oInvoiceSync.InvoiceTypeCode = "AR Invoice";
            // The status is "Closed" only when the invoice is fully collected. InvoiceClosedDate
            // below uses the same flag.
            llCobrada = CONTABILIDAD._FacturaVentaTotalmenteCobrada(toFactura._Empresa, lcNumeroRefe, Convert.ToInt32(_cAny.Trim()), Cliente);
            oInvoiceSync.InvoiceStatusCode = (llCobrada) ? "Closed" : "Open";
            oInvoiceSync.TermsCode = null;
            oInvoiceSync.SpecialTerms = null;
            oInvoiceSync.CurrencyCode = (!string.IsNullOrWhiteSpace(oDivisa._ISO)) ? oDivisa._ISO.Trim() : null;
            // A zero total is sent as null rather than 0. The same pattern applies to tax,
            // discount and the base-currency totals below.
            oInvoiceSync.TotalAmount = (toFactura._Pie._TotalImporteDivisa != decimal.Zero) ? toFactura._Pie._TotalImporteDivisa : null;

            if (toFactura._Pie._Iva != null)
            {
                // Tax is summed from the VAT breakdown table: impiva for VAT and imprec for the
                // surcharge. An empty table gives 0, and a null table leaves both at 0. Example:
                // rows with VAT 21 and 10 and surcharges 0 and 1 give 31 + 1 = 32 as
                // SalesTaxAmount.
                lnTotalIva = Convert.ToDecimal((toFactura._Pie._Iva.Rows.Count > 0) ? toFactura._Pie._Iva.Compute("SUM(impiva)", string.Empty) : 0);
                lnTotalRecargo = Convert.ToDecimal((toFactura._Pie._Iva.Rows.Count > 0) ? toFactura._Pie._Iva.Compute("SUM(imprec)", string.Empty) : 0);
            }

            // qa-10173 el montante del impuesto debe sumarse una sola vez, no dos. 24/05/2021.
            lnTotalImpuestos = lnTotalIva + lnTotalRecargo;

            // 27/05/2021 Inicio.
            oInvoiceSync.SalesTaxAmount = (lnTotalImpuestos != decimal.Zero) ? lnTotalImpuestos : null;
            // 27/05/2021 Fin.

            lnImportePortesPesetas = toFactura._Pie._TotalPP;

            // DiscountAmount is taken from _TotalPP, with zero sent as null.
            oInvoiceSync.DiscountAmount = (lnImportePortesPesetas != decimal.Zero) ? lnImportePortesPesetas : null;
            // Unlike the totals, the outstanding amount is sent as 0 instead of null.
            oInvoiceSync.OutstandingBalanceAmount = lnImportePendienteCobroDiv;

            oInvoiceSync.InvoiceDate = toFactura._Cabecera._FechaFac;
            oInvoiceSync.DiscountDate = null;
            oInvoiceSync.PostedDate = (oAsiento != null) ? oAsiento._Fecha : null;
            // The closed date is the latest collection date across the invoice's own and merged
            // forecasts, and it is set only for fully collected invoices.
            oInvoiceSync.InvoiceClosedDate = (llCobrada) ? ldFechaMaxCobro : null;
            // The due date is the latest due date found, or null when there are no forecasts.
            oInvoiceSync.PaymentDueDate = ldFechaMaxVencim;
            oInvoiceSync.ImportedDate = System.DateTime.Now;

            // DIRECCIONES -----------------------------------------------------------------


            oInvoiceSync.OriginAddressLine1 = (!string.IsNullOrWhiteSpace(oCliente._Direccion)) ? oCliente._Direccion.Trim() : null;
            oInvoiceSync.OriginAddressLine2 = null;
            oInvoiceSync.OriginAddressLine3 = null;
            oInvoiceSync.OriginAddressCity = (!string.IsNullOrWhiteSpace(oCliente._Poblacion)) ? oCliente._Poblacion.Trim() : null;
            oInvoiceSync.OriginAddressRegion = (!string.IsNullOrWhiteSpace(oCliente._Provincia)) ? oCliente._Provincia.Trim() : null;
            oInvoiceSync.OriginAddressPostalCode = (!string.IsNullOrWhiteSpace(oCliente._CodPost)) ? oCliente._CodPost.Trim() : null;
            oInvoiceSync.OriginAddressCountry = (!string.IsNullOrWhiteSpace(oPaisCliOri._Letra)) ? oPaisCliOri._Letra.Trim() : null;

            decimal lnOriLatitud = 0;
            decimal lnOriLongitud = 0;
            bool llOriLatitudDefinida = false;
            bool llOriLongitudDefinida = false;
            // Coordinates are read only when the postal code record was found. The dot is replaced
            // by a comma before decimal.TryParse, which uses the current culture, so "41.38"
            // becomes "41,38". A value that does not parse leaves that coordinate null.
            if (!string.IsNullOrWhiteSpace(oCodPostalOrigen._Codigo))
            {
                if (!string.IsNullOrWhiteSpace(oCodPostalOrigen._Longi) && decimal.TryParse(oCodPostalOrigen._Longi.Trim().Replace(".", ","), out lnOriLongitud))
                {
                    llOriLongitudDefinida = true;
                }

                if (!string.IsNullOrWhiteSpace(oCodPostalOrigen._Lati) && decimal.TryParse(oCodPostalOrigen._Lati.Trim().Replace(".", ","), out lnOriLatitud))
                {
                    llOriLatitudDefinida = true;
                }
            }

            oInvoiceSync.OriginAddressLatitude = (!llOriLatitudDefinida) ? null : lnOriLatitud;
            oInvoiceSync.OriginAddressLongitude = (!llOriLongitudDefinida) ? null : lnOriLongitud;


            // Bill-to data comes from the address selected by _Env_cli. A null result becomes an
            // empty dictionary, so every field falls back to the origin value. Each field falls
            // back on its own, so a bill-to address can mix stored and origin parts.
            Dictionary<string, object> lodireccionFacturacion = oCliente._Direccion_Predeterminada(toFactura._Cabecera._Env_cli);
            if (lodireccionFacturacion == null)
            {
                lodireccionFacturacion = new Dictionary<string, object>();
            }
            oInvoiceSync.BillToAddressLine1 = (lodireccionFacturacion.ContainsKey("direccion") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["direccion"]))) ? Convert.ToString(lodireccionFacturacion["direccion"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.BillToAddressLine1))
            {
                oInvoiceSync.BillToAddressLine1 = oInvoiceSync.OriginAddressLine1;
            }

            oInvoiceSync.BillToAddressLine2 = null;
            oInvoiceSync.BillToAddressLine3 = null;
            oInvoiceSync.BillToAddressCity = (lodireccionFacturacion.ContainsKey("poblacion") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["poblacion"]))) ? Convert.ToString(lodireccionFacturacion["poblacion"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.BillToAddressCity))
            {
                oInvoiceSync.BillToAddressCity = oInvoiceSync.OriginAddressCity;
            }

            oInvoiceSync.BillToAddressRegion = (lodireccionFacturacion.ContainsKey("provincia") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["provincia"]))) ? Convert.ToString(lodireccionFacturacion["provincia"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.BillToAddressRegion))
            {
                oInvoiceSync.BillToAddressRegion = oInvoiceSync.OriginAddressRegion;
            }

            oInvoiceSync.BillToAddressPostalCode = (lodireccionFacturacion.ContainsKey("codpos") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["codpos"]))) ? Convert.ToString(lodireccionFacturacion["codpos"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.BillToAddressPostalCode))
            {
                oInvoiceSync.BillToAddressPostalCode = oInvoiceSync.OriginAddressPostalCode;
            }

            // The country code is looked up in Paises to send its _Letra. A missing or blank
            // country leaves oPaisCliFac null, and the origin country is used instead.
            if (lodireccionFacturacion.ContainsKey("pais") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["pais"])))
            {
                oPaisCliFac = new Paises(Convert.ToString(lodireccionFacturacion["pais"]).Trim());
            }
            oInvoiceSync.BillToAddressCountry = (oPaisCliFac != null && !string.IsNullOrWhiteSpace(oPaisCliFac._Letra)) ? oPaisCliFac._Letra.Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.BillToAddressCountry))
            {
                oInvoiceSync.BillToAddressCountry = oInvoiceSync.OriginAddressCountry;
            }


            decimal lnFacLatitud = 0;
            decimal lnFacLongitud = 0;
            bool llFacLatitudDefinida = false;
            bool llFacLongitudDefinida = false;
            // Bill-to coordinates come from the bill-to postal code. Without one, or when parsing
            // fails, each coordinate falls back to the origin value.
            if (lodireccionFacturacion.ContainsKey("codpos") && !string.IsNullOrWhiteSpace(Convert.ToString(lodireccionFacturacion["codpos"])))
            {
                oCodPostalFacturacion = new CPostal(Convert.ToString(lodireccionFacturacion["codpos"]).Trim());
                if (!string.IsNullOrWhiteSpace(oCodPostalFacturacion._Longi) && decimal.TryParse(oCodPostalFacturacion._Longi.Trim().Replace(".", ","), out lnFacLongitud))
                {
                    llFacLongitudDefinida = true;
                }

                if (!string.IsNullOrWhiteSpace(oCodPostalFacturacion._Lati) && decimal.TryParse(oCodPostalFacturacion._Lati.Trim().Replace(".", ","), out lnFacLatitud))
                {
                    llFacLatitudDefinida = true;
                }
            }

            oInvoiceSync.BillToAddressLatitude = (!llFacLatitudDefinida) ? null : lnFacLatitud;
            if (oInvoiceSync.BillToAddressLatitude == null)
            {
                oInvoiceSync.BillToAddressLatitude = oInvoiceSync.OriginAddressLatitude;
            }

            oInvoiceSync.BillToAddressLongitude = (!llFacLongitudDefinida) ? null : lnFacLongitud;
            if (oInvoiceSync.BillToAddressLongitude == null)
            {
                oInvoiceSync.BillToAddressLongitude = oInvoiceSync.OriginAddressLongitude;
            }



            // Ship-to data comes from the customer's shipping address, with the same per-field
            // fallback to the origin address.
            Dictionary<string, object> loDireccionEnvio = oCliente._Direccion_Envios();
            if (loDireccionEnvio == null)
            {
                loDireccionEnvio = new Dictionary<string, object>();
            }
            oInvoiceSync.ShipToAddressLine1 = (loDireccionEnvio.ContainsKey("direccion") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["direccion"]))) ? Convert.ToString(loDireccionEnvio["direccion"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.ShipToAddressLine1))
            {
                oInvoiceSync.ShipToAddressLine1 = oInvoiceSync.OriginAddressLine1;
            }

            oInvoiceSync.ShipToAddressLine2 = oInvoiceSync.OriginAddressLine2;
            oInvoiceSync.ShipToAddressLine3 = oInvoiceSync.OriginAddressLine3;
            oInvoiceSync.ShipToAddressCity = (loDireccionEnvio.ContainsKey("poblacion") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["poblacion"]))) ? Convert.ToString(loDireccionEnvio["poblacion"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.ShipToAddressCity))
            {
                oInvoiceSync.ShipToAddressCity = oInvoiceSync.OriginAddressCity;
            }

            oInvoiceSync.ShipToAddressRegion = (loDireccionEnvio.ContainsKey("provincia") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["provincia"]))) ? Convert.ToString(loDireccionEnvio["provincia"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.ShipToAddressRegion))
            {
                oInvoiceSync.ShipToAddressRegion = oInvoiceSync.OriginAddressRegion;
            }

            oInvoiceSync.ShipToAddressPostalCode = (loDireccionEnvio.ContainsKey("codpos") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["codpos"]))) ? Convert.ToString(loDireccionEnvio["codpos"]).Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.ShipToAddressPostalCode))
            {
                oInvoiceSync.ShipToAddressPostalCode = oInvoiceSync.OriginAddressPostalCode;
            }

            if (loDireccionEnvio.ContainsKey("pais") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["pais"])))
            {
                oPaisCliEnv = new Paises(Convert.ToString(loDireccionEnvio["pais"]).Trim());
            }
            oInvoiceSync.ShipToAddressCountry = (oPaisCliEnv != null && !string.IsNullOrWhiteSpace(oPaisCliEnv._Letra)) ? oPaisCliEnv._Letra.Trim() : null;
            if (string.IsNullOrWhiteSpace(oInvoiceSync.ShipToAddressCountry))
            {
                oInvoiceSync.ShipToAddressCountry = oInvoiceSync.OriginAddressCountry;
            }

            decimal lnEnvLatitud = 0;
            decimal lnEnvLongitud = 0;
            bool llEnvLatitudDefinida = false;
            bool llEnvLongitudDefinida = false;
            // Same coordinate lookup as for bill-to, using the ship-to postal code and falling
            // back to the origin coordinates.
            if (loDireccionEnvio.ContainsKey("codpos") && !string.IsNullOrWhiteSpace(Convert.ToString(loDireccionEnvio["codpos"])))
            {
                oCodPostalEnvio = new CPostal(Convert.ToString(loDireccionEnvio["codpos"]).Trim());
                if (!string.IsNullOrWhiteSpace(oCodPostalEnvio._Longi) && decimal.TryParse(oCodPostalEnvio._Longi.Trim().Replace(".", ","), out lnEnvLongitud))
                {
                    llEnvLongitudDefinida = true;
                }

                if (!string.IsNullOrWhiteSpace(oCodPostalEnvio._Lati) && decimal.TryParse(oCodPostalEnvio._Lati.Trim().Replace(".", ","), out lnEnvLatitud))
                {
                    llEnvLatitudDefinida = true;
                }
            }

            oInvoiceSync.ShipToAddressLatitude = (!llEnvLatitudDefinida) ? null : lnEnvLatitud;
            if (oInvoiceSync.ShipToAddressLatitude == null)
            {
                oInvoiceSync.ShipToAddressLatitude = oInvoiceSync.OriginAddressLatitude;
            }

            oInvoiceSync.ShipToAddressLongitude = (!llEnvLongitudDefinida) ? null : lnEnvLongitud;
            if (oInvoiceSync.ShipToAddressLongitude == null)
            {
                oInvoiceSync.ShipToAddressLongitude = oInvoiceSync.OriginAddressLongitude;
            }

            // FIN DIRECCIONES -----------------------------------------------------------------

            oInvoiceSync.Created = toFactura._Cabecera._Created;
            oInvoiceSync.Modified = toFactura._Cabecera._Modified;
            // True only when _Deleted is true; false and null both give false.
            oInvoiceSync.IsVoided = _Deleted == true ? true : _Deleted.HasValue && !_Deleted.Value ? false : false;
            oInvoiceSync.InDispute = false;
            oInvoiceSync.PreferredDeliveryMethod = null;
            oInvoiceSync.BaseCurrencyTotalAmount = (toFactura._Pie._TotalImporte != decimal.Zero) ? toFactura._Pie._TotalImporte : null;

            // 20/09/2021 Inicio. Error conversión divisas.
            //qa-7576
            decimal lnTotalBaseImpuestos = lnTotalImpuestos;
            // Invoice-currency amounts are converted to the company currency (_cMoneda) with the
            // invoice's exchange rate, but only when the two currencies differ; otherwise the
            // value is reused as is. The same rule applies to the discount and outstanding amounts
            // below.
            if (toFactura._Cabecera._Divisa != _cMoneda)
            {
                lnTotalBaseImpuestos = Divisa._Conversion_En_Divisa(lnTotalImpuestos, toFactura._Cabecera._Divisa, _cMoneda, String.Empty, toFactura._Cabecera._Cambio);
            }
            oInvoiceSync.BaseCurrencySalesTaxAmount = (lnTotalBaseImpuestos != decimal.Zero) ? lnTotalBaseImpuestos : null;

            decimal lnTotalBaseDto = lnImportePortesPesetas;
            if (toFactura._Cabecera._Divisa != _cMoneda)
            {
                lnTotalBaseDto = Divisa._Conversion_En_Divisa(lnImportePortesPesetas, toFactura._Cabecera._Divisa, _cMoneda, String.Empty, toFactura._Cabecera._Cambio);
            }
            oInvoiceSync.BaseCurrencyDiscountAmount = (lnTotalBaseDto != decimal.Zero) ? lnTotalBaseDto : null;

            decimal lnTotalBaseRestCobro = lnImportePendienteCobroDiv;
            if (toFactura._Cabecera._Divisa != _cMoneda)
            {
                lnTotalBaseRestCobro = Divisa._Conversion_En_Divisa(lnImportePendienteCobroDiv, toFactura._Cabecera._Divisa, _cMoneda, String.Empty, toFactura._Cabecera._Cambio);
            }
            oInvoiceSync.BaseCurrencyOutstandingBalanceAmount = lnTotalBaseRestCobro;
            // 20/09/2021 Fin.

            oInvoiceSync.IsEInvoice = (!string.IsNullOrWhiteSpace(toFactura._Asi)) ? esFrae(toFactura._Empresa, toFactura._Asi) : null;
            oInvoiceSync.SendImmediately = oClienteSN.Avisar();
            oInvoiceSync.WorkflowStatusId = null;
            oInvoiceSync.WorkflowStatusNotes = null;
            oInvoiceSync.WorkflowStatusCode = null;
            oInvoiceSync.WorkflowStatusReasonCode = null;
            oInvoiceSync.TaxAnalysisSummary = null;
            decimal lnImporteShipping = decimal.Zero;
            decimal lnBaseImono_ImporteShipping = decimal.Zero;

            // 23/07/2021 Inicio. Error Shipping exportado no correcto.
            //qa-7215
            if (toFactura._Pie._Portes._Incluir_EnFactura)
            {
                // Shipping counts only when it is included in the invoice: _ImporteDivisa goes to
                // ShippingAmount and _Importe to BaseCurrencyShippingAmount. Otherwise both are
                // sent as 0, not null.
                lnImporteShipping += toFactura._Pie._Portes._Importe;
                lnBaseImono_ImporteShipping += toFactura._Pie._Portes._ImporteDivisa;
            }
            // 23/07/2021 Fin.

            oInvoiceSync.ShippingAmount = lnBaseImono_ImporteShipping;
            oInvoiceSync.BaseCurrencyShippingAmount = lnImporteShipping;
            #endregion
            oCliente = null;
            oVendedor = null;
            oDivisa = null;
            oPaisCliEnv = null;
            oPaisCliFac = null;
            oPaisCliOri = null;
            oCodPostalEnvio = null;
            oCodPostalFacturacion = null;
            oCodPostalOrigen = null;
            oEmpresaSN = null;
            oClienteSN = null;
            oAsiento = null;

            return oInvoiceSync;
        }

        /// <summary>
        /// Obtener objeto a de cabecera de anulación.
        /// </summary>
        private InvoiceSync getObjInvoiceSyncHeaderCancellationSend()
        {
            #region cabecera
            // A cancellation header carries only keys, the exchange rate and REMOVE.
            // CustomerErpKey is taken from _CompErpKey of the stored sync data, or is empty when
            // none is loaded.
            InvoiceSync oInvoiceSync = new InvoiceSync();
            oInvoiceSync.ErpKey = erpKeyDoc.Trim();
            oInvoiceSync.CompanyErpKey = EW_GLOBAL._Empresa._Guid_Id.Trim();
            oInvoiceSync.CustomerErpKey = (oDatosSincSageNetwork != null) ? oDatosSincSageNetwork._CompErpKey : string.Empty;
            oInvoiceSync.CurrencyRate = _CurrenRate;
            oInvoiceSync.OnMatchAction = WelreVo.NetStandard20.Models.MatchAction.REMOVE;
            #endregion

            return oInvoiceSync;
        }


        /// <summary>
        /// Obtener obleto de línea para envío.
        /// </summary>
        /// <param name="toLiniaFra"></param>
        private InvoiceLineSync getObjInvoiceSyncLineNormalSend(obveVanFRA toFactura, obveVanLinFRA toLiniaFra)
        {
            #region Variables
            string lcUnidad = string.Empty;
            decimal lnImporteIva = 0;
            decimal lnImporteIvaBase = 0;
            decimal lnCantidad = 0;

            TipoIVA oTipoIVA = null;

            // para controlar la denominacion de las divisas
            int nLiDecimales = 0;
            #endregion

            #region Carga Previa

            // The invoice currency supplies the number of decimals used to round the line tax.
            Divisa oDivisa = new Divisa(toFactura._Cabecera._Divisa);

            // Only the VAT code is set on this object. The rate sent in TaxRate and used for the
            // line tax is read from its _IVA.
            oTipoIVA = new TipoIVA();
            oTipoIVA._Codigo = toLiniaFra._TipoIva;
            #endregion
            #region SDK Sage Network ---------------------------------------------------------------
            InvoiceLineSync oInvoiceLineSync = new InvoiceLineSync();


            bool EsLineaVirtual = false;
            if (toLiniaFra != null)
            {
                EsLineaVirtual = toLiniaFra._LineaVirtual;
            }
            // Virtual lines get the composite key from _Construir_Guid_Id_Virtual; other lines use
            // their trimmed _Guid_Id. _ObtenerListaIdsParaSincLog logs the same key for each line.
            if (EsLineaVirtual)
            {
                oInvoiceLineSync.ErpKey = _Construir_Guid_Id_Virtual(toLiniaFra);
            }
            else
            {
                oInvoiceLineSync.ErpKey = toLiniaFra._Guid_Id.Trim();
            }



            oInvoiceLineSync.InvoiceErpKey = toFactura._Cabecera._Guid_Id.Trim();
            // LineNumber is the line's _Linea rendered as text.
            oInvoiceLineSync.LineNumber = toLiniaFra._Linea.ToString().Trim();




            oInvoiceLineSync.OnMatchAction = WelreVo.NetStandard20.Models.MatchAction.CREATE_UPDATE;
            // The line network ID is looked up by the line's ErpKey.
            string lcLinNetworkId = oDatosSincSageNetwork._GetNetworkIdLin(oInvoiceLineSync.ErpKey);
            // The line network ID is set only when the stored sync data has one for this ErpKey;
            // otherwise it is null.
            oInvoiceLineSync.NetworkId = (string.IsNullOrWhiteSpace(lcLinNetworkId)) ? null : new Guid(lcLinNetworkId);
            oInvoiceLineSync.InvoiceNetworkId = (string.IsNullOrWhiteSpace(_NetworkId)) ? null : new Guid(_NetworkId.Trim());
            oInvoiceLineSync.ProductCode = toLiniaFra._Articulo.Trim();
            oInvoiceLineSync.Description = toLiniaFra._Definicion.Trim();

            // 27/05/2021 Inicio. El codigo de unidad de medida debe ir sin null.
            lcUnidad = tipoCantidad(toLiniaFra);
            // tipoCantidad and Cantidad supply the unit and the quantity. The quantity is sent
            // unchanged as ordered, shipped and received.
            oInvoiceLineSync.UnitMeasureCode = lcUnidad;
            // 27/05/2021 Fin.

            // 05/08/2021 Inicio. Error cálculo precio en documentos exportados.
            //qa-7320
            oInvoiceLineSync.UnitPrice = toLiniaFra._PrecioDivisa;
            // 05/08/2021 Fin.

            lnCantidad = Cantidad(toLiniaFra);
            oInvoiceLineSync.Quantity = lnCantidad;
            oInvoiceLineSync.QuantityShipped = lnCantidad;
            oInvoiceLineSync.QuantityReceived = lnCantidad;
            oInvoiceLineSync.TotalAmount = toLiniaFra._ImporteDivisa;
            oInvoiceLineSync.ExemptionCode = null;
            oInvoiceLineSync.ReportingDate = null;
            // Line-level addresses are all sent empty; only the header carries addresses.
            oInvoiceLineSync.OriginAddressLine1 = null;
            oInvoiceLineSync.OriginAddressLine2 = null;
            oInvoiceLineSync.OriginAddressLine3 = null;
            oInvoiceLineSync.OriginAddressCity = null;
            oInvoiceLineSync.OriginAddressRegion = null;
            oInvoiceLineSync.OriginAddressPostalCode = null;
            oInvoiceLineSync.OriginAddressCountry = null;
            oInvoiceLineSync.OriginAddressLatitude = null;
            oInvoiceLineSync.OriginAddressLongitude = null;
            oInvoiceLineSync.BillToAddressLine1 = null;
            oInvoiceLineSync.BillToAddressLine2 = null;
            oInvoiceLineSync.BillToAddressLine3 = null;
            oInvoiceLineSync.BillToAddressCity = null;
            oInvoiceLineSync.BillToAddressRegion = null;
            oInvoiceLineSync.BillToAddressPostalCode = null;
            oInvoiceLineSync.BillToAddressCountry = null;
            oInvoiceLineSync.BillToAddressLatitude = null;
            oInvoiceLineSync.BillToAddressLongitude = null;
            oInvoiceLineSync.ShipToAddressLine1 = null;
            oInvoiceLineSync.ShipToAddressLine2 = null;
            oInvoiceLineSync.ShipToAddressLine3 = null;
            oInvoiceLineSync.ShipToAddressCity = null;
            oInvoiceLineSync.ShipToAddressRegion = null;
            oInvoiceLineSync.ShipToAddressPostalCode = null;
            oInvoiceLineSync.ShipToAddressCountry = null;
            oInvoiceLineSync.ShipToAddressLatitude = null;
            oInvoiceLineSync.ShipToAddressLongitude = null;
            oInvoiceLineSync.Created = toLiniaFra._Created;
            oInvoiceLineSync.Modified = toLiniaFra._Modified;
            oInvoiceLineSync.TaxCode = toLiniaFra._TipoIva;
            oInvoiceLineSync.TaxRate = oTipoIVA._IVA;
            oInvoiceLineSync.Location = null;

            // 20/04/2021 Inicio. Cambios cálculo importes línea.
            //qa-6195
            nLiDecimales = oDivisa._Decimales;
            // Line tax is TotalAmount times the VAT rate divided by 100, rounded to the currency's
            // decimals; for example, 200.00 at 21 gives 42.00. This invoice-currency value goes to
            // SalesTaxAmount. BaseCurrencySalesTaxAmount gets it converted to the company currency
            // when the currencies differ. A null TotalAmount counts as 0.
            lnImporteIvaBase = FUNCTIONS._Round(oInvoiceLineSync.TotalAmount.GetValueOrDefault() * oTipoIVA._IVA / 100, nLiDecimales);
            lnImporteIva = lnImporteIvaBase;
            // 30/04/2021 Fin. Corrección impuesto de línea en base divisa.
            if (toFactura._Cabecera._Divisa != _cMoneda)
            {
                lnImporteIva = Divisa._Conversion_En_Divisa(lnImporteIvaBase, toFactura._Cabecera._Divisa, _cMoneda, String.Empty, toFactura._Cabecera._Cambio);
            }
            oInvoiceLineSync.BaseCurrencySalesTaxAmount = lnImporteIva;
            oInvoiceLineSync.SalesTaxAmount = lnImporteIvaBase;
            // 20/04/2021 Fin. Cambios cálculo importes línea.


            oInvoiceLineSync.FinancialAccountErpKey = null;

            #endregion
            oTipoIVA = null;
            oDivisa = null;
            return oInvoiceLineSync;
        }

        /// <summary>
        /// Obtener objeto a de cabecera de anulación.
        /// </summary>
        private InvoiceLineSync getObjInvoiceSyncLineCancellationSend(ISageNetworkDocumentoVentaLineaDTO toLiniaAnulacion)
        {
            #region SDK Sage Network ---------------------------------------------------------------
            // A removal line needs only its keys, its line number and REMOVE. InvoiceErpKey is
            // sent as stored, without trimming.
            return new InvoiceLineSync()
            {
                ErpKey = toLiniaAnulacion._ErpKey.Trim(),
                InvoiceErpKey = toLiniaAnulacion._DocuErpKey,
                LineNumber = toLiniaAnulacion._LineNumber.Trim(),
                OnMatchAction = WelreVo.NetStandard20.Models.MatchAction.REMOVE
            };
            #endregion
        }

        /// <summary>
        /// Each attachment is sent as an ObjectPDF linked to the invoice through erpKeyDoc. A null
        /// entry returns null, and the caller skips it.
        /// </summary>
        private AttachmentSync getObjAttachmentSyncNormalSend(ISageNetworkDocumentoVentaFicheroAdjuntoDTO toRegSincFicheroAdjunto)
        {
            // 06/06/2022. Inicio. Qa-10296. 
            if (toRegSincFicheroAdjunto == null)
            {
                return null;
            }
            // 06/06/2022. Fin.

            #region SDK Sage Network ---------------------------------------------------------------
            return new AttachmentSync()
            {
                TableKey = "invoice",
                ObjectErpKey = erpKeyDoc,
                ErpKey = toRegSincFicheroAdjunto._ErpKey.Trim(),
                AttachmentType = "ObjectPDF",
                FileName = toRegSincFicheroAdjunto._Fichero.Trim(),
                OnMatchAction = WelreVo.NetStandard20.Models.MatchAction.CREATE_UPDATE
            };
            #endregion
        }


        #endregion
        #endregion

        #region "Métodos internos"
        /// <summary>
        /// Reads the invoice's forecasts by the padded invoice number, in the same format as
        /// addInvoicePaymentsToBulkSyncObjectNormalSend.
        /// </summary>
        internal List<SincroPreviClDTO> GetPreviClDtoObject()
        {

            List<SincroPreviClDTO> previsSeleccionadas = null;


            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                string numFra = (_llSer_Fact) ? letra.PadLeft(2) + numero.PadLeft(8) : numero.PadLeft(10);
                previsSeleccionadas = oAccesoDatos.GetPreviClDtoObject(empresa, numFra);
            }

            return previsSeleccionadas;
        }


        /// <summary>
        /// Builds one PaymentSync from a forecast. A forecast that is part of a grouped forecast is
        /// sent with REMOVE; otherwise with CREATE_UPDATE. Without a collection date the payment is
        /// open and its whole amount is unapplied. With a date, payment and post dates and a tender
        /// type are set, and the unapplied amounts stay unset.
        /// </summary>
        internal PaymentSync GetObjInvoicePaymentSyncNormalSend(SincroPreviClDTO toPrevis)
        {

            bool existsPrevisionAgrupada = false;


            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                existsPrevisionAgrupada = oAccesoDatos.GetGroupedPrevision(toPrevis.GUID_ID.Trim());
            }


            PaymentSync oPaymentSync = new PaymentSync();
            oPaymentSync.OnMatchAction = (existsPrevisionAgrupada ? WelreVo.NetStandard20.Models.MatchAction.REMOVE : WelreVo.NetStandard20.Models.MatchAction.CREATE_UPDATE);
            oPaymentSync.ErpKey = toPrevis.GUID_ID.Trim();
            oPaymentSync.CompanyErpKey = EW_GLOBAL._Empresa._Guid_Id.Trim();
            oPaymentSync.PaymentType = "AR Payment";
            oPaymentSync.IsOpen = toPrevis.Cobro == DateTime.MinValue;

            if (toPrevis.Cobro != DateTime.MinValue)
            {
                oPaymentSync.PaymentDate = toPrevis.Cobro;
                oPaymentSync.PostDate = toPrevis.Cobro;
            }

            // PaymentAmount uses ImporteDiv, and the base-currency fields use Importe.
            oPaymentSync.PaymentAmount = toPrevis.ImporteDiv;

            if (toPrevis.Cobro == DateTime.MinValue)
            {
                oPaymentSync.UnappliedAmount = toPrevis.ImporteDiv;
            }

            oPaymentSync.CurrencyRate = toPrevis.Cambio;
            oPaymentSync.BaseCurrencyPaymentAmount = toPrevis.Importe;

            if (toPrevis.Cobro == DateTime.MinValue)
            {
                oPaymentSync.BaseCurrencyUnappliedAmount = toPrevis.Importe;
            }

            if (toPrevis.Cobro != DateTime.MinValue)
            {
                string tenderType = "";
                // The tender type takes the first matching rule: the Efectivo flag, then the
                // listed FraeFPag codes or CSB34 values with Domibanc false. Example: Efectivo
                // false, FraeFPag "00", CSB34 1 and Domibanc false give "Wire Transfer"; the same
                // forecast with Domibanc true gives "Other".
                if (toPrevis.Efectivo)
                {
                    tenderType = "Cash";
                }
                else if (toPrevis.FraeFPag == "11" || toPrevis.FraeFPag == "16" || toPrevis.FraeFPag == "17" || (toPrevis.CSB34 == 2 && toPrevis.Domibanc == false))
                {
                    tenderType = "Check";
                }
                else if (toPrevis.FraeFPag == "19")
                {
                    tenderType = "Credit Card";
                }
                else if (toPrevis.FraeFPag == "04" || (toPrevis.CSB34 == 1 && toPrevis.Domibanc == false))
                {
                    tenderType = "Wire Transfer";
                }
                else
                {
                    tenderType = "Other";
                }

                oPaymentSync.TenderType = tenderType;
            }


            oPaymentSync.MemoText = toPrevis.Concepto.Trim();

            Divisa oDivisa = new Divisa(toPrevis.Divisa);
            oPaymentSync.CurrencyCode = (!string.IsNullOrWhiteSpace(oDivisa._ISO)) ? oDivisa._ISO.Trim() : null;
            oPaymentSync.Created = toPrevis.Created;
            oPaymentSync.Modified = toPrevis.Modified;
            // ReferenceCode joins the trimmed invoice and the forecast order, so Factura "A123 "
            // and Orden 2 give "A123/2".
            oPaymentSync.ReferenceCode = toPrevis.Factura.Trim() + "/" + toPrevis.Orden.ToString();
            oPaymentSync.IsVoided = false;
            oPaymentSync.InDispute = false;
            oPaymentSync.BankAccountId = toPrevis.Banco;

            return oPaymentSync;
        }

        /// <summary>
        /// Handles a forecast without a collection date whose stored collection is flagged deleted.
        /// It looks up the stored collection GUID, caches it under the trimmed forecast GUID and
        /// calls UpdateSnCobroEstadoSincro with state 1. Nothing happens when no collection GUID is
        /// stored. No PaymentAppliedSync is built, but the cache entry lets the sync log include
        /// this collection.
        /// </summary>
        internal void CreateSimulatedPaymentAppliedInfo(SincroPreviClDTO toPrevis, string codigoEmpresa, string numFra)
        {
            string guidCobroPkGenerado;


            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                guidCobroPkGenerado = oAccesoDatos.getGuidCobroPrevision(codigoEmpresa, numFra, toPrevis.Orden, toPrevis.Periodo, toPrevis.Impagado);

                if (string.IsNullOrEmpty(guidCobroPkGenerado)) return;

                if (cacheGUIDsCobros.ContainsKey(toPrevis.GUID_ID.Trim()))
                {
                    cacheGUIDsCobros[toPrevis.GUID_ID.Trim()] = guidCobroPkGenerado;
                }
                else
                {
                    cacheGUIDsCobros.Add(toPrevis.GUID_ID.Trim(), guidCobroPkGenerado);
                }

                oAccesoDatos.UpdateSnCobroEstadoSincro(guidCobroPkGenerado, 1);
            }
        }

        /// <summary>
        /// Resolves a forecast's collection GUID and builds its applied payment. A stored GUID
        /// keeps its stored entry number and deleted flag, and a deleted one is sent with REMOVE.
        /// Otherwise a new upper-case GUID is generated and takes the next counter value, which
        /// advances the caller's counter.
        /// </summary>
        internal PaymentAppliedSync GetObjInvoicePaymentAppliedSyncNormalSend(SincroPreviClDTO toPrevis, string codigoEmpresa, string numFra, ref int contadorEntryNumber)
        {
            string guidCobroPkGenerado = "";
            int isEntryNumber = 1;
            bool isDeleted = false;


            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                guidCobroPkGenerado = oAccesoDatos.getGuidCobroPrevision(codigoEmpresa, numFra, toPrevis.Orden, toPrevis.Periodo, toPrevis.Impagado);

                if (string.IsNullOrEmpty(guidCobroPkGenerado))
                {
                    guidCobroPkGenerado = System.Guid.NewGuid().ToString().ToUpper();
                    // Post-increment: the collection gets the current value and the counter moves
                    // on, so 8 is used and the counter becomes 9.
                    isEntryNumber = contadorEntryNumber++;
                }
                else
                {
                    isEntryNumber = oAccesoDatos.GetEntryNumCobroPrevision(guidCobroPkGenerado);

                    isDeleted = oAccesoDatos.GetDeletedCobroPrevision(guidCobroPkGenerado);
                }
            }



            // Both caches are overwritten on a duplicate key, so the last forecast processed for
            // that key wins.
            if (cacheEntryNumsCobros.ContainsKey(guidCobroPkGenerado))
            {
                cacheEntryNumsCobros[guidCobroPkGenerado] = isEntryNumber;
            }
            else
            {
                cacheEntryNumsCobros.Add(guidCobroPkGenerado, isEntryNumber);
            }




            PaymentAppliedSync oPaymentAppliedSync = new PaymentAppliedSync();
            oPaymentAppliedSync.OnMatchAction = isDeleted ? WelreVo.NetStandard20.Models.MatchAction.REMOVE : WelreVo.NetStandard20.Models.MatchAction.CREATE_UPDATE;
            // 09/02/2021: Para grabar la información del cobro en tabla intermedia, para tan solo Cobros enviados y modificados, y así no enviar los cobros pendientes.
            if (cacheGUIDsCobros.ContainsKey(toPrevis.GUID_ID.Trim()))
            {
                cacheGUIDsCobros[toPrevis.GUID_ID.Trim()] = guidCobroPkGenerado;
            }
            else
            {
                cacheGUIDsCobros.Add(toPrevis.GUID_ID.Trim(), guidCobroPkGenerado);
            }
            oPaymentAppliedSync.ErpKey = guidCobroPkGenerado;
            // 01/06/2022. 
            oPaymentAppliedSync.InvoiceErpKey = _ErpKey;
            // The applied payment links the invoice (_ErpKey) to the payment whose ErpKey is the
            // forecast GUID, matching the PaymentSync built for the same forecast.
            oPaymentAppliedSync.PaymentErpKey = toPrevis.GUID_ID.Trim();
            oPaymentAppliedSync.EntryNumber = isEntryNumber;
            // 01/06/2022. 
            oPaymentAppliedSync.ApplyToInvoiceDate = toPrevis.Cobro;
            oPaymentAppliedSync.PaymentAppliedAmount = toPrevis.ImporteDiv;
            // Created is set to the collection date, not to a creation timestamp.
            oPaymentAppliedSync.Created = toPrevis.Cobro;
            oPaymentAppliedSync.Modified = toPrevis.Modified;

            return oPaymentAppliedSync;
        }

        /// <summary>
        /// Returns whether the stored collection linked to this forecast's GUID is flagged deleted.
        /// addInvoicePaymentsToBulkSyncObjectNormalSend calls it only for forecasts without a
        /// collection date.
        /// </summary>
        internal bool InvoicePaymentAppliedDeleted(SincroPreviClDTO toPrevis)
        {
            bool isDeleted = false;

            using (var oAccesoDatos = new SageNetworkDocumentoVentaDA(tipoDocumento))
            {
                isDeleted = oAccesoDatos.GetDeletedCobroPrevisionByCoberpkey(toPrevis.GUID_ID);
            }

            return isDeleted;
        }
        #endregion

        #region "Métodos privados"

        /// <summary>
        /// Suma los impuestos de la factura proporcionada.
        /// </summary>
        /// <param name="tcEmpresa">Empresa Contable en Operativa</param>
        /// <param name="tcFactura">Factura Venta de la empresa</param>
        /// <param name="tnTipoDivisa">1. Divisa Empresa, 2. Divisa</param>
        /// <returns>Impuestos sumados por factura proporcionada según divisa</returns>
        private decimal impuestosFacturaDivisaEmpresa(string tcEmpresa, string tcFactura, int tnTipoDivisa)
        {
            // Sums tax from the ivareper table for one invoice. tnTipoDivisa 1 adds iva and
            // recargo; any other value adds ivadiv and recdiv. Returns 0 when the query fails or
            // finds no rows.
            decimal lnImpuestos = 0;
            List<DB.QueryParams> oParams = new List<DB.QueryParams>();
            oParams.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            oParams.Add(new DB.QueryParams("@factura", tcFactura, SqlDbType.Char));

            string fldTxt = (tnTipoDivisa == 1 ? "SUM(iva+recargo)" : "SUM(ivadiv+recdiv)") + " as impuestos";

            string sSql =
            @"select empresa, numfra, " + fldTxt +
            @" from " + DB.SQLDatabase("gestion", "ivareper") +
            @" where empresa=@empresa and numfra=@factura group by empresa, factura";

            DataTable odt = new DataTable();
            if (DB.SQLExecParams(sSql, ref odt, oParams))
            {
                if (odt.Rows.Count > 0)
                {
                    lnImpuestos = Convert.ToDecimal(odt.Rows[0]["impuestos"]);
                }
            }

            oParams.Clear();
            FUNCTIONS._DisposeDatatable(odt);
            return lnImpuestos;
        }

        /// <summary>
        /// True when a facturae row exists for the company and accounting entry. False when none
        /// exists or the query fails. The header sends null instead when the invoice has no entry.
        /// </summary>
        private bool esFrae(string tcEmpresa, string tcAsi)
        {
            bool llRet = false;

            List<DB.QueryParams> oParams = new List<DB.QueryParams>();
            oParams.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            oParams.Add(new DB.QueryParams("@asi", tcAsi, SqlDbType.Char));

            string sSql =
            @"select empresa, asi from " + DB.SQLDatabase("gestion", "facturae") +
            @" where empresa=@empresa and asi=@asi";

            DataTable odt = new DataTable();
            if (DB.SQLExecParams(sSql, ref odt, oParams))
            {
                llRet = odt.Rows.Count > 0;
            }

            oParams.Clear();
            FUNCTIONS._DisposeDatatable(odt);
            return llRet;
        }

        #endregion

        #region "Métodos públicos estáticos"

        /// <summary>
        /// Builds a key for a virtual line, which has no stored GUID. It joins company, number,
        /// series, description and the date's day of year with hyphens, so "01", "123", "A",
        /// "Texto" and 14 February give "01-123-A-Texto-45". Two virtual lines on one invoice with
        /// the same description and date get the same key.
        /// </summary>
        internal static string _Construir_Guid_Id_Virtual(obveVanLinFRA toLin)
        {
            return toLin._Empresa.Trim() + "-" + toLin._Numero.Trim() + "-" + toLin._Letra.Trim() + "-" + toLin._Definicion.Trim() + "-" + Convert.ToString(toLin._Fecha.DayOfYear).Trim();
        }

        /// <summary>
        /// Función para consultar Campos Fecha de previsiones de cobros a clientes relacionadas con la factura proporcionada.
        /// </summary>
        /// <param name="tcEmpresa">Empresa Operativa</param>
        /// <param name="tcFactura">Factura Proporcionada</param>
        /// <param name="tnPeriodo">Año Factura</param>
        /// <param name="tcCliente">Código de Cliente</param>
        /// <param name="tdFechaMaxCobro"></param>
        /// <param name="tdFechaMaxVencim"></param>
        /// <param name="tnImportePendienteCobroDiv"></param>
        /// <param name="tlPrevisionesRefundidas"></param>
        /// <param name="tlPrevisionesEnPagares"></param>
        internal static void fechaMaximaPrevisionesCobroFacturaVenta(string tcEmpresa, string tcFactura, int tnPeriodo, string tcCliente,
                                                                out DateTime? tdFechaMaxCobro, out DateTime? tdFechaMaxVencim, out decimal tnImportePendienteCobroDiv,
                                                                out bool tlPrevisionesRefundidas, out bool tlPrevisionesEnPagares)
        {
            // Reads the invoice's forecasts and, for those with a refundir value, the forecasts of
            // the invoices named there. From them it derives the latest collection date, the
            // latest due date, the outstanding amount in invoice currency and two flags. All
            // outputs start at null, 0 or false, which is what callers get when the first query
            // fails or returns nothing.
            string lcSql = string.Empty;

            tdFechaMaxCobro = null;
            tdFechaMaxVencim = null;
            tnImportePendienteCobroDiv = 0;
            tlPrevisionesRefundidas = false;
            tlPrevisionesEnPagares = false;

            DateTime? ldFechaMaxCobroPrevisiones = null;
            DateTime? ldFechaMaxCobroRefundidas = null;
            DateTime? ldFechaMaxVencimPrevisiones = null;
            DateTime? ldFechaMaxVencimRefundidas = null;

            DataTable lodtResultsPrevis = new DataTable();
            DataTable lodtResultsRefundidas = new DataTable();

            #region "Consulta General de Previsiones de Cobro Facturas de Venta"
            List<DB.QueryParams> odParams = new List<DB.QueryParams>();
            odParams.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            odParams.Add(new DB.QueryParams("@factura", tcFactura, SqlDbType.Char));
            odParams.Add(new DB.QueryParams("@periodo", tnPeriodo.ToString(), SqlDbType.Int));
            odParams.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));

            // The left join brings totaldiv from the invoice header; the first row's value is used
            // below.
            lcSql = @" select prev.empresa, prev.factura, prev.importe, prev.importediv, prev.banco, prev.asiento, prev.remesa, prev.refundir, prev.pagare, prev.vencim, prev.cobro, totaldiv " +
                    @" from " + DB.SQLDatabase("comunes", "previ_cl") + @" prev " +
                    @" left join " + DB.SQLDatabase("gestion", "c_factuven") + @" fac " +
                    @" on prev.EMPRESA = fac.EMPRESA and prev.FACTURA = fac.NUMERO " +
                    @" where prev.empresa=@empresa and prev.factura=@factura and prev.periodo=@periodo and prev.cliente=@cliente";

            lodtResultsPrevis = new DataTable();
            if (DB.SQLExecParams(lcSql, ref lodtResultsPrevis, odParams) && lodtResultsPrevis.Rows.Count > 0)
            {
                // Each flag is set when any row has a non-blank refundir or pagare, respectively.
                tlPrevisionesRefundidas = lodtResultsPrevis.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir"))).Count() > 0;
                tlPrevisionesEnPagares = lodtResultsPrevis.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("pagare"))).Count() > 0;

                decimal totaldiv = 0;
                if (lodtResultsPrevis.Rows[0]["totaldiv"] != null && lodtResultsPrevis.Rows[0]["totaldiv"] != DBNull.Value)
                {
                    totaldiv = Convert.ToDecimal(lodtResultsPrevis.Rows[0]["totaldiv"]);
                }
                // Outstanding equals totaldiv minus the importediv of forecasts with a blank
                // refundir that have a bank or an accounting entry. Example: totaldiv 1000, with a
                // 400 forecast that has a bank and a 600 one without, gives 600.
                tnImportePendienteCobroDiv = totaldiv - lodtResultsPrevis.AsEnumerable().Where(row => (!string.IsNullOrWhiteSpace(row.Field<string>("banco")) || row.Field<bool>("asiento")) &&
                string.IsNullOrWhiteSpace(row.Field<string>("refundir"))).Sum(row => row.Field<decimal>("importediv"));

                EnumerableRowCollection<DataRow> lerRowFull = lodtResultsPrevis.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("refundir")));
                EnumerableRowCollection<DataRow> lerRowRefund = lodtResultsPrevis.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir")));

                // Latest collection date among forecasts with a blank refundir that have a bank,
                // an entry or a non-zero remesa. LINQ Max over nullable dates returns null for an
                // empty set.
                ldFechaMaxCobroPrevisiones = lerRowFull.Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("banco")) ||
                row.Field<bool>("asiento") || row.Field<int>("remesa") != 0).Max(row => row.Field<DateTime?>("cobro"));

                // The due date considers every forecast with a blank refundir, regardless of bank
                // or entry.
                ldFechaMaxVencimPrevisiones = lerRowFull.Max(row => row.Field<DateTime?>("vencim"));

                if (lerRowRefund.Count() > 0)
                {
                    List<string> refundidas = lerRowRefund.Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir"))).Select(row => row.Field<string>("refundir")).Distinct().ToList();

                    if (refundidas.Count > 0)
                    {
                        // Parameters are rebuilt without @factura, because the merged invoices get
                        // numbered parameters instead.
                        odParams.Clear();
                        odParams.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
                        odParams.Add(new DB.QueryParams("@periodo", tnPeriodo.ToString(), SqlDbType.Int));
                        odParams.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));

                        // One parameter is added per distinct merged invoice; two give "and
                        // (factura=@factura0  or factura=@factura1  )".
                        int ii = 0;
                        string lcFilterFacturas = "and (factura=";
                        foreach (string lcFactura in refundidas)
                        {
                            string nomParamFactura = "@factura" + ii.ToString().Trim();
                            odParams.Add(new DB.QueryParams(nomParamFactura, lcFactura, SqlDbType.Char));
                            lcFilterFacturas += nomParamFactura + " " + (ii < refundidas.Count - 1 ? " or factura=" : " ");
                            ii++;
                        }
                        lcFilterFacturas += ")";

                        lcSql = @" select empresa, factura, importe, banco, asiento, remesa, refundir, pagare, vencim, cobro " +
                        @" from " + DB.SQLDatabase("comunes", "previ_cl") +
                        @" where empresa=@empresa " + lcFilterFacturas + " and periodo=@periodo and cliente=@cliente";

                        lodtResultsRefundidas = new DataTable();
                        if (DB.SQLExecParams(lcSql, ref lodtResultsRefundidas, odParams) && lodtResultsRefundidas.Rows.Count > 0)
                        {
                            // Same date rules as for the invoice's own forecasts, applied to every
                            // row of the merged invoices.
                            ldFechaMaxCobroRefundidas = lodtResultsRefundidas.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("banco")) ||
                                                        row.Field<bool>("asiento") || row.Field<int>("remesa") != 0).Max(row => row.Field<DateTime?>("cobro"));
                            ldFechaMaxVencimRefundidas = lodtResultsRefundidas.AsEnumerable().Max(row => row.Field<DateTime?>("vencim"));
                        }
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(lodtResultsPrevis);
            FUNCTIONS._DisposeDatatable(lodtResultsRefundidas);
            #endregion

            #region Asignación de Fechas de Cobro y Vencimiento Máximos
            // Each output takes the later of the two dates, or whichever one exists. For example,
            // own forecasts up to 10 March and merged ones up to 2 April give 2 April. The
            // comparison between the two dates is reached only when both have values.
            tdFechaMaxCobro = (!ldFechaMaxCobroPrevisiones.HasValue && !ldFechaMaxCobroRefundidas.HasValue) ? null :
                              (!ldFechaMaxCobroPrevisiones.HasValue) ? ldFechaMaxCobroRefundidas :
                              (!ldFechaMaxCobroRefundidas.HasValue) ? ldFechaMaxCobroPrevisiones :
                              (ldFechaMaxCobroPrevisiones > ldFechaMaxCobroRefundidas) ? ldFechaMaxCobroPrevisiones : ldFechaMaxCobroRefundidas;
            tdFechaMaxVencim = (!ldFechaMaxVencimPrevisiones.HasValue && !ldFechaMaxVencimRefundidas.HasValue) ? null :
                               (!ldFechaMaxVencimPrevisiones.HasValue) ? ldFechaMaxVencimRefundidas :
                               (!ldFechaMaxVencimRefundidas.HasValue) ? ldFechaMaxVencimPrevisiones :
                               (ldFechaMaxVencimPrevisiones > ldFechaMaxVencimRefundidas) ? ldFechaMaxVencimPrevisiones : ldFechaMaxVencimRefundidas;
            #endregion
        }

        /// <summary>
        /// Función para obtener las previsiones de refundidas sin importe
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFactura"></param>
        /// <param name="tnPeriodo"></param>
        /// <param name="tcCliente"></param>
        /// <param name="resultados"></param>
        /// <returns></returns>
        private static decimal pendienteCobroRefundidas(string tcEmpresa, string tcFactura, int tnPeriodo, string tcCliente, DataTable resultados)
        {
            // For each row of resultados with a non-blank refundir, reads the forecasts of that
            // merged invoice. The row's importediv is added when those forecasts have a non-zero
            // amount with no bank, entry, remittance or pagare, and none with any of them.
            // Example: merged forecasts of 300 and 200, neither with a bank, add the row's amount;
            // if one had a bank, nothing is added.
            string lcSql = string.Empty;

            #region "Consulta Previsiones de Refundidas sin Importe"
            DataTable lodtResultsRefundidas = new DataTable();
            decimal lnRet = 0;

            List<DB.QueryParams> odParams = new List<DB.QueryParams>();
            odParams.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            odParams.Add(new DB.QueryParams("@periodo", tnPeriodo.ToString(), SqlDbType.Int));
            odParams.Add(new DB.QueryParams("@cliente", tcCliente, SqlDbType.Char));

            foreach (DataRow _row in resultados.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("refundir"))))
            {
                odParams.Add(new DB.QueryParams("@factura", _row.Field<string>("refundir"), SqlDbType.Char));

                lcSql = @" select empresa, factura, importe, importediv, banco, asiento, remesa, pagare " +
                        @" from " + DB.SQLDatabase("comunes", "previ_cl") +
                        @" where empresa=@empresa and factura=@factura and periodo=@periodo and cliente=@cliente";

                if (DB.SQLExecParams(lcSql, ref lodtResultsRefundidas, odParams))
                {
                    decimal lnImporteDivisa = lodtResultsRefundidas.AsEnumerable().Where(x =>
                    string.IsNullOrWhiteSpace(x.Field<string>("banco")) &&
                    !x.Field<bool>("asiento") &&
                    x.Field<int>("remesa") == 0 &&
                    string.IsNullOrWhiteSpace(x.Field<string>("pagare"))).Sum(x => x.Field<decimal>("importediv"));

                    decimal lnImporteDivisaRetenida = lodtResultsRefundidas.AsEnumerable().Where(x =>
                    !string.IsNullOrWhiteSpace(x.Field<string>("banco")) ||
                    x.Field<bool>("asiento") ||
                    x.Field<int>("remesa") != 0 ||
                    !string.IsNullOrWhiteSpace(x.Field<string>("pagare"))).Sum(x => x.Field<decimal>("importediv"));

                    if (lnImporteDivisa != 0 && lnImporteDivisaRetenida == 0)
                    {
                        lnRet += _row.Field<decimal>("importediv");
                    }
                }

                FUNCTIONS._DisposeDatatable(lodtResultsRefundidas);
                // @factura is removed after each query so that the next row can add its own value
                // under the same name.
                if (odParams.Any(p => p.NameParam == "@factura")) { odParams.RemoveAll(p => p.NameParam == "@factura"); }
            }
            #endregion
            return lnRet;
        }
        #endregion
    }
}
