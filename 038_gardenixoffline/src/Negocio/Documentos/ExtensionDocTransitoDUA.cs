/*
 * Extends a TransitoDUA maintenance with offline control, and its hooks do their control work only
 * in the After pass. After a load it marks the document read-only when the priority condition
 * holds. When the control condition holds, it records whether deletions are controlled and
 * snapshots the line numbers of the type 0 and type 1 details. After a save it compares the
 * current line numbers with that snapshot, writes a deletion record for each missing line and then
 * replaces the snapshot. After a delete it records the header deletion and removes the
 * control-table row. _Load must run first; otherwise _ControlBorrados stays false and nothing is
 * recorded.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.docscompra;
using brinoria.interficies;
using System.ComponentModel;
using System.Collections.Generic;
using brinoria.ewbase;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Negocio.Documentos
{
    public class ExtensionDocTransitoDUA : ManteExtGenerico
    {
        /// <summary>
        /// Nombre de la tabla extendida a través de la que se sabe
        /// si el documento está bloqueado o no
        /// </summary>
        private readonly string tablaExtendida = "CTRL_TRDUA";

        /// <summary>
        /// Indica si hay controlados estos documentos
        /// </summary>
        protected internal bool _ControlBorrados;

        /// <summary>
        /// Indica si en la tabla control se han realizado las comprobaciones de borrado controlado
        /// para esta instancia en este momento
        /// </summary>
        protected internal bool _ControlBorradosTablaControl;

        /// <summary>
        /// Deletion type written into the delete records: set to 2 while records are written and
        /// reset to 0 afterwards.
        /// </summary>
        protected internal int _TipoBorrado;

        /// <summary>
        /// Line numbers of the type 0 details as of the last load or save; compared with the
        /// current lines to find deleted ones.
        /// </summary>
        private List<int> listaLineasTipo0 = new List<int>();

        private List<int> listaLineasTipo1 = new List<int>();

        /// <summary>
        /// Chains to the other constructor, which sets cEjercicio from the global wc_any variable,
        /// then attaches the main maintenance that every hook casts to TransitoDUA.
        /// </summary>
        public ExtensionDocTransitoDUA(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        protected internal string _DeleteNetID = string.Empty;

        public ExtensionDocTransitoDUA(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            cEjercicio = global::brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        public override bool _Load()
        {
            // If the base load fails, no control checks run and false is returned.
            bool resultadoBase = base._Load();

            if (resultadoBase)
            {
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    return true;
                }

                // The same single parameter feeds both the priority condition and the control
                // condition.
                List<string> parametros = new List<string> { "282" };
                //Control si el documento está bloqueado o no
                if (_offlineConfig.CondicionPrioridadDocumentos(parametros))
                {
                    // Read-only is decided by the control-table lookup for this company, number
                    // and Proveedor value.
                    bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, cEmpresa,
                       ((TransitoDUA)_Mante)._Numero, "Proveedor", ((TransitoDUA)_Mante)._Proveedor);
                }

                // 2026-03-02 [16374] - Controlamos si se debe depurar esta tabla en el borrado controlado
                _ControlBorradosTablaControl = false;
                if (_offlineConfig.CondicionControlDocumentos(parametros))
                {
                    _ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, cEmpresa,
                    ((TransitoDUA)_Mante)._Numero, "Proveedor", ((TransitoDUA)_Mante)._Proveedor);
                    _ControlBorradosTablaControl = true;

                    _DeleteNetID = _offlineConfig.GenerarRandomId();

                    // The snapshot is taken only here, so the lines present at load are the
                    // baseline for detecting deletions on the next save.
                    RegistrosIniciales();
                }
            }
            return resultadoBase;
        }

        public override bool _Delete()
        {
            // Set before the base delete and kept for the header record written in the After pass.
            _TipoBorrado = 2;

            // Ejecuta el _Delete.
            bool bResultado = base._Delete();

            // The Before pass returns the base result and records nothing; the header deletion is
            // recorded only in the After pass.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return bResultado;
            }

            if (_ControlBorrados)
            {
                string cFiltro = string.Empty;

                // Each value is quoted by SQLString before it is joined into the filter text.
                cFiltro = " Where empresa = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Empresa) + @"
                             and numero = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Numero) + @"
                             and proveed = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Proveedor);

                _offlineConfig.InsertDeleteNet("C_TRANSDUA", "GESTION", "C_TRANSDUA", _TipoBorrado, cEjercicio, cFiltro);
            }

            // The control-table row is matched on company, year, number and supplier, and removed
            // after the header deletion has been recorded.
            _TipoBorrado = 0;
            if (_ControlBorrados)
            {
                List<OfflineConfig.CamposFiltro> lstCamposFiltro = new List<OfflineConfig.CamposFiltro>
                { new OfflineConfig.CamposFiltro(){campo = "Empresa", valor = ((TransitoDUA)_Mante)._Empresa},
                  new OfflineConfig.CamposFiltro(){campo = "Ejercicio", valor = cEjercicio}, 
                  new OfflineConfig.CamposFiltro(){campo = "Numero", valor = ((TransitoDUA)_Mante)._Numero},
                  new OfflineConfig.CamposFiltro(){campo = "Proveedor", valor = ((TransitoDUA)_Mante)._Proveedor}
                };

                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lstCamposFiltro);
            }
            return bResultado;
        }

        public override bool _Save()
        {
            bool resultadoBase = base._Save();
            // Line tracking runs only in the After pass and only once the document has a number;
            // the base result is returned either way.
            if (_eBeforeAfter == TipoExecute.After)
            {
                if (!string.IsNullOrEmpty(((TransitoDUA)_Mante)._Numero))
                {
                    // Type 0 is handled before type 1; each call gets its own net ID, so the two
                    // types' deletions are grouped apart.
                    GestionarLineasBorradas(0);
                    GestionarLineasBorradas(1);
                }
            }
            return resultadoBase;
        }

        private void RegistrosIniciales()
        {
            if (_ControlBorrados)
            {
                listaLineasTipo0 = GetLineasFinales(0);
                listaLineasTipo1 = GetLineasFinales(1);
            }
        }

        private void GestionarLineasBorradas(int tnTipo)
        {
            if (_ControlBorrados)
            {
                List<int> listaLineasNuevas = GetLineasFinales(tnTipo);
                /// Busca las líneas borradas en la lista final en comparación con lista inicial.
                /// Si para un número de línea alguna de las líneas de la lista final es coincidente 
                /// , entonces para dicha línea no se debe generar registro en el borrado controlado. En caso contrario sí se debe generar línea en el borrado controlado.

                string cTabla = "C_TRANSDUA";
                // A fresh ID per call; the order counter starts at the next free value for
                // C_TRANSDUA and rises by one per written record.
                string cNetID = _offlineConfig.GenerarRandomId();
                int nUltimoIndiceBorrado = _offlineConfig.GetNewOrdenDeleteNet(cTabla);
                _TipoBorrado = 2;
                if (tnTipo == 0)
                {
                    foreach (int lineaIni in listaLineasTipo0)
                    {
                        if (!listaLineasNuevas.Contains(lineaIni))
                        {
                            string cFiltro = " Where empresa = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Empresa) +
                                      " and numero = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Numero) +
                                      " and proveedor = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Proveedor) +
                                      " and tipo = 0 and linea = " + _manteExtGenericoDA.SQLString(lineaIni) + " ";
                            _offlineConfig.InsertDeleteNet(cNetID, cTabla, "GESTION", "D_TRANSDUA", _TipoBorrado, nUltimoIndiceBorrado, cEjercicio, cFiltro);

                            nUltimoIndiceBorrado += 1;
                        }
                    }
                    _TipoBorrado = 0;
                    // Replacing the snapshot with the current lines keeps a later save from
                    // recording the same deletion twice.
                    listaLineasTipo0.Clear();
                    foreach (int linia in listaLineasNuevas)
                    {
                        listaLineasTipo0.Add(linia);
                    }
                }
                else
                {
                    foreach (int lineaIni in listaLineasTipo1)
                    {
                        if (!listaLineasNuevas.Contains(lineaIni))
                        {
                            string cFiltro = " Where empresa = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Empresa) +
                                      " and numero = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Numero) +
                                      " and proveedor = " + _manteExtGenericoDA.SQLString(((TransitoDUA)_Mante)._Proveedor) +
                                      " and tipo = 1 and linea = " + _manteExtGenericoDA.SQLString(lineaIni) + " ";
                            _offlineConfig.InsertDeleteNet(cNetID, cTabla, "GESTION", "D_TRANSDUA", _TipoBorrado, nUltimoIndiceBorrado, cEjercicio, cFiltro);

                            nUltimoIndiceBorrado += 1;
                        }
                    }
                    _TipoBorrado = 0;
                    listaLineasTipo1.Clear();
                    foreach (int linia in listaLineasNuevas)
                    {
                        listaLineasTipo1.Add(linia);
                    }
                }
            }
        }

        private List<int> GetLineasFinales(int tnTipo)
        {
            List<int> listaLineasNuevas = new List<int>();

            BindingList<TransitoDUA.TransitoDUADetalle.Linia> listaLineas = new BindingList<TransitoDUA.TransitoDUADetalle.Linia>();

            // Every child relation is cast to TransitoDUADetalle; if several have the requested
            // type the last one wins, and if none does the list is empty.
            foreach (IManteTRel relacionHija in ((TransitoDUA)_Mante)._ListewManteTRel)
            {
                if (((TransitoDUA.TransitoDUADetalle)relacionHija)._Tipo == tnTipo)
                {
                    // A detail with no items is loaded first, so unloaded lines are not mistaken
                    // for deleted ones; a detail that is truly empty is reloaded on each call.
                    if (( (TransitoDUA.TransitoDUADetalle)relacionHija)._Items.Count == 0)
                    {
                        relacionHija._Load();
                    }
                    listaLineas = ( (TransitoDUA.TransitoDUADetalle)relacionHija)._Items;
                }
            }

            foreach (TransitoDUA.TransitoDUADetalle.Linia linea in listaLineas)
            {
                listaLineasNuevas.Add(linea._Linea);
            }

            return listaLineasNuevas;
        }
    }
}
