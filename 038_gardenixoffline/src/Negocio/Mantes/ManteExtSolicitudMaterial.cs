/*
 * Adds offline tracking to the DocPedInt maintenance. An After-phase load decides read-only state
 * and, when deletion control is active, snapshots the keys of every line, reception, lot and
 * series. An After-phase save rebuilds the same snapshot from the edited document and queues a
 * delete through InsertDeleteNet for each key that has disappeared. A Before-phase delete of the
 * whole document queues a header delete and sets a flag that makes the next After-phase save skip
 * its work. The snapshot lists are shared between _Load and _Save, so _Load must run first for the
 * comparison to mean anything.
 */
using brinoria.docsven;
using brinoria.interficies;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.docsven.Clases;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtSolicitudMaterial : ManteExtGenerico
    {
        public ManteExtSolicitudMaterial(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        readonly string tablaExtendida = "CTRL_PEDIN";
        readonly int idTabrel = 223;
        /// <summary>
        /// Set by a Before-phase delete and reset to false by the next After-phase _Save. That save
        /// skips both the base save and the deletion comparison.
        /// </summary>
        private bool lDeleteDocumentoEntero = false;

        /// <summary>
        /// Keys captured at load time. Each entry holds empresa, numero and the line numbers down
        /// to its own level, and is compared against the keys rebuilt at save time.
        /// </summary>
        List<OfflineConfig.CamposFiltroExtendido> listaLineasIniciales = new List<OfflineConfig.CamposFiltroExtendido>();
        List<OfflineConfig.CamposFiltroExtendido> listaRecepcionesIniciales = new List<OfflineConfig.CamposFiltroExtendido>();
        List<OfflineConfig.CamposFiltroExtendido> listaLotesIniciales = new List<OfflineConfig.CamposFiltroExtendido>();
        List<OfflineConfig.CamposFiltroExtendido> listaSeriesIniciales = new List<OfflineConfig.CamposFiltroExtendido>();

        public ManteExtSolicitudMaterial(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        public override bool _Load()
        {
            bool lLoad = base._Load();
            if (lLoad)
            {
                //---------- OFFLINE ----------//
                if (this._eBeforeAfter == TipoExecute.After)
                {
                    // Filter keyed by company and document number. The same dictionary is reused
                    // for the deletion-control check below.
                    Dictionary<string, string> filtrosWhere = new Dictionary<string, string>
                    {
                        { "empresa", ((DocPedInt)this._Mante)._Empresa },
                        { "numero", _manteExtGenericoDA.SQLString(((DocPedInt)this._Mante)._Numero) },
                    };
                    this.SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);

                    //INICIO BORRADOS
                    if (this.bSoloLectura == false)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);

                            if (this.bControlBorrados)
                            {
                                CargaDatosInicialesFinales(ref listaLineasIniciales, ref listaRecepcionesIniciales, ref listaLotesIniciales, ref listaSeriesIniciales);
                            }
                        }
                    }
                }
            }
            return lLoad;
        }
        
        public override bool _Save()
        {
            bool lSave = true;

            // Nothing happens in the Before phase, and the base save is not called either.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            // After a whole-document delete, the flag is cleared instead. Only one save is skipped
            // per delete.
            if (!this.lDeleteDocumentoEntero) //Si se eliminó todo el documento se omite el update offline
            {
                lSave = base._Save();

                // The deletion comparison only runs when the document has a number that is not
                // blank.
                if (!string.IsNullOrEmpty(((DocPedInt)this._Mante)._Numero) && !String.IsNullOrWhiteSpace(((DocPedInt)this._Mante)._Numero))
                {
                    GestionarBorrados();
                }
            }
            else
            {
                this.lDeleteDocumentoEntero = false;
            }

            return lSave;
        }

        public override bool _Delete()
        {
            bool lDelete = true;
            
            // The base delete runs in both phases. The offline steps below run only in the Before
            // phase, and only when control applies to this relation identifier.
            lDelete = base._Delete();

            if (!string.IsNullOrEmpty(((DocPedInt)this._Mante)._Numero))
            {
                //---------- OFFLINE ----------//
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    if (this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        Dictionary<string, string> filtrosWhere = new Dictionary<string, string>
                        {
                            { "empresa", ((DocPedInt)this._Mante)._Empresa },
                            { "numero", ((DocPedInt)this._Mante)._Numero },
                        };
                        // The header delete is queued only when the control table holds this
                        // company and number. The control row is removed either way, and the flag
                        // is then set so the following After-phase save is skipped.
                        if (_offlineConfig.RevisarTablaControl(tablaExtendida, filtrosWhere))
                        {
                            this._offlineConfig.InsertDeleteNet("PEDINT_C", "COMUNES", "PEDINT_C", 2, cEjercicio, 
                                " where numero = " + _manteExtGenericoDA.SQLString(((DocPedInt)this._Mante)._Numero) + " and empresa = " + _manteExtGenericoDA.SQLString(((DocPedInt)this._Mante)._Empresa));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, ((DocPedInt)this._Mante)._Numero, "numero");
                        
                        this.lDeleteDocumentoEntero = true;
                    }
                }
                // With an empty number, true is returned instead of the base result.
                return lDelete;
            }
            return true;
        }

        private void CargaDatosInicialesFinales(ref List<OfflineConfig.CamposFiltroExtendido> listaLineas, ref List<OfflineConfig.CamposFiltroExtendido> listaRecepciones, ref List<OfflineConfig.CamposFiltroExtendido> listaLotes, ref List<OfflineConfig.CamposFiltroExtendido> listaSeries)
        {
            // Clearing first keeps repeated loads from piling up keys from an earlier state of the
            // document.
            listaLineas.Clear();
            listaRecepciones.Clear();
            listaLotes.Clear();
            listaSeries.Clear();
            foreach (DocPedIntLinea oLinea in ((DocPedInt)this._Mante)._DocPedIntLineas)
            {
                listaLineas.Add(new OfflineConfig.CamposFiltroExtendido {
                    campo1 = "empresa",
                    valor1 = ((DocPedInt)this._Mante)._Empresa,
                    campo2 = "numero",
                    valor2 = ((DocPedInt)this._Mante)._Numero,
                    campo3 = "linea",
                    valor3 = oLinea._Linea
                });
                foreach (DocPedIntLinAlbReg oRecepcion in oLinea._DocPedIntLinAlbReg)
                {
                    listaRecepciones.Add(new OfflineConfig.CamposFiltroExtendido {
                        campo1 = "empresa",
                        valor1 = ((DocPedInt)this._Mante)._Empresa,
                        campo2 = "numero",
                        valor2 = ((DocPedInt)this._Mante)._Numero,
                        campo3 = "lineapedin",
                        valor3 = oLinea._Linea,
                        campo4 = "linea",
                        valor4 = oRecepcion._Linea
                    });
                    // Lots and series are read from the reception, not the line. Their lineauni is
                    // the reception's line and their lineapedin is the request line.
                    foreach (DocPedIntLineaLotes oLote in oRecepcion._DocPedIntLinLotes)
                    {
                        listaLotes.Add(new OfflineConfig.CamposFiltroExtendido {
                            campo1 = "empresa",
                            valor1 = ((DocPedInt)this._Mante)._Empresa,
                            campo2 = "numero",
                            valor2 = ((DocPedInt)this._Mante)._Numero,
                            campo3 = "lineapedin",
                            valor3 = oLinea._Linea,
                            campo4 = "lineauni",
                            valor4 = oRecepcion._Linea,
                            campo5 = "linea",
                            valor5 = oLote._Linea
                        });
                    }
                    foreach (DocPedIntLineaSeries oSerie in oRecepcion._DocPedIntLinSeries)
                    {
                        listaSeries.Add(new OfflineConfig.CamposFiltroExtendido {
                            campo1 = "empresa",
                            valor1 = ((DocPedInt)this._Mante)._Empresa,
                            campo2 = "numero",
                            valor2 = ((DocPedInt)this._Mante)._Numero,
                            campo3 = "lineapedin",
                            valor3 = oLinea._Linea,
                            campo4 = "lineauni",
                            valor4 = oRecepcion._Linea,
                            campo5 = "linea",
                            valor5 = oSerie._Linea
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Only acts when deletion control was found active at load. The current document is
        /// snapshotted into new lists, and each level is compared with its load-time list.
        /// </summary>
        private void GestionarBorrados()
        {
            if (this.bControlBorrados)
            {
                List<OfflineConfig.CamposFiltroExtendido> listaLineasFinales = new List<OfflineConfig.CamposFiltroExtendido>();
                List<OfflineConfig.CamposFiltroExtendido> listaRecepcionesFinales = new List<OfflineConfig.CamposFiltroExtendido>();
                List<OfflineConfig.CamposFiltroExtendido> listaLotesFinales = new List<OfflineConfig.CamposFiltroExtendido>();
                List<OfflineConfig.CamposFiltroExtendido> listaSeriesFinales = new List<OfflineConfig.CamposFiltroExtendido>();

                CargaDatosInicialesFinales(ref listaLineasFinales, ref listaRecepcionesFinales, ref listaLotesFinales, ref listaSeriesFinales);

                GestionarLineas(listaLineasFinales);
                GestionarRecepciones(listaRecepcionesFinales);
                // Lots and series share one routine because their keys have the same five fields.
                // Both are deleted from PEDINT_LIN.
                GestionarLotesSeries(this.listaLotesIniciales, listaLotesFinales);
                GestionarLotesSeries(this.listaSeriesIniciales, listaSeriesFinales);
            }
        }
        private void GestionarLineas(List<OfflineConfig.CamposFiltroExtendido> listaLineasFinales)
        {
            String Database = "PEDINT_C";
            // One id and one starting order number are taken per call. iOrden then rises by one
            // per queued delete, so the deletes from this call carry consecutive orders.
            String idShell = this._offlineConfig.GenerarRandomId();
            int iOrden = this._offlineConfig.GetNewOrdenDeleteNet(Database);
            foreach (OfflineConfig.CamposFiltroExtendido oLinea in this.listaLineasIniciales)
            {
                if (!listaLineasFinales.Contains(oLinea))
                {
                    string cWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(oLinea.valor1) + " AND numero = " + _manteExtGenericoDA.SQLString(oLinea.valor2) + " AND linea = " + _manteExtGenericoDA.SQLString(oLinea.valor3);
                    this._offlineConfig.InsertDeleteNet(idShell, Database, "COMUNES", "PEDINT_D", 0, iOrden, cEjercicio, cWhere);
                    iOrden += 1;
                }
            }
        }
        /// <summary>
        /// Same comparison for receptions, deleting from PEDINT_REG by company, number, request
        /// line and reception line.
        /// </summary>
        private void GestionarRecepciones(List<OfflineConfig.CamposFiltroExtendido> listaRecepcionesFinales)
        {
            String Database = "PEDINT_C";
            String idShell = this._offlineConfig.GenerarRandomId();
            int iOrden = this._offlineConfig.GetNewOrdenDeleteNet(Database);
            foreach (OfflineConfig.CamposFiltroExtendido oRecepcion in this.listaRecepcionesIniciales)
            {
                if (!listaRecepcionesFinales.Contains(oRecepcion))
                {
                    string cWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(oRecepcion.valor1) + " AND numero = " + _manteExtGenericoDA.SQLString(oRecepcion.valor2) + " AND lineapedin = " + _manteExtGenericoDA.SQLString(oRecepcion.valor3) + " AND linea = " + _manteExtGenericoDA.SQLString(oRecepcion.valor4);
                    this._offlineConfig.InsertDeleteNet(idShell, Database, "COMUNES", "PEDINT_REG", 0, iOrden, cEjercicio, cWhere);
                    iOrden += 1;
                }
            }
        }
        /// <summary>
        /// Queues a PEDINT_LIN delete for each initial key missing from the final list. The where
        /// clause matches on all five key values.
        /// </summary>
        private void GestionarLotesSeries(List<OfflineConfig.CamposFiltroExtendido> datosIniciales, List<OfflineConfig.CamposFiltroExtendido> datosFinales)
        {
            String Database = "PEDINT_C";
            String idShell = this._offlineConfig.GenerarRandomId();
            int iOrden = this._offlineConfig.GetNewOrdenDeleteNet(Database);
            foreach (OfflineConfig.CamposFiltroExtendido oDato in datosIniciales)
            {
                if (!datosFinales.Contains(oDato))
                {
                    string cWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(oDato.valor1) + " AND numero = " + _manteExtGenericoDA.SQLString(oDato.valor2) +
                        " AND lineapedin = " + _manteExtGenericoDA.SQLString(oDato.valor3) + " AND lineauni = " + _manteExtGenericoDA.SQLString(oDato.valor4) +
                        " AND linea = " + _manteExtGenericoDA.SQLString(oDato.valor5);
                    this._offlineConfig.InsertDeleteNet(idShell, Database, "COMUNES", "PEDINT_LIN", 0, iOrden, cEjercicio, cWhere);
                    iOrden += 1;
                }
            }
        }
    }
}
