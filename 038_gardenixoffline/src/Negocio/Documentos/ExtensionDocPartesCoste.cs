using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using static CallaBex.S50.Fabricacion.Negocio.Documentos.PartesCostes;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Documentos
{
    /// <summary>
    /// Extensión del documento Partes de costes para gestionar la modificación
    /// de lineas y cabeceras desde el plugin SageMovil
    /// </summary>
    public class ExtensionDocPartesCoste : ManteExtGenerico, IDisposable
    {
        /// <summary>
        /// Indica si tenemos que gestionar los borrados de las lineas y cabecera del documento
        /// </summary>
        protected internal bool _ControlBorradosTablaControl; // para guardar los valores recuperados de la IDoc correspondiente

        /// <summary>
        /// Deletion type used when queueing a deletion: set to 2 for the whole of a header delete,
        /// and while a line is being removed the shown handler sets it to 0 first and back to 2
        /// afterwards.
        /// </summary>
        protected internal int _TipoBorrado;

        private bool disposed = false;

        /// <summary>
        /// Nos indica si hay que bloquear el documento y hacerlo solo de lectura en funcion de la configuración
        /// </summary>
        public new bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }


        /// <summary>
        /// Constructor del objeto ExtensionOffline
        /// </summary>
        /// <param name="_mantePrincipal">el manteParte donde queremos gestionar la extensión</param>
        /// <param name="_manteExtGenericoDA">Data access donde realizar acciones en la base de datos</param>
        public ExtensionDocPartesCoste(IMante _mantePrincipal, IManteExtGenericoDA _manteExtGenericoDA) : this(_manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        /// <summary>
        /// Constructor del objeto ExtensionOffline
        /// </summary>
        /// <param name="_manteExtGenericoDA">Data access donde realizar acciones en la base de datos</param>
        public ExtensionDocPartesCoste(IManteExtGenericoDA _manteExtGenericoDA) : base(_manteExtGenericoDA)
        {
            // The exercise comes from the global variable when the object is built, so a later
            // change of exercise in the session does not reach an instance that already exists.
            cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        }

        // tabla extendida
        private readonly string tablaExtendida = "CTRL_PARCO";

        // idTabrel del partcost.exe
        private readonly int idTabrel = 292;

        // Para detectar lineas borradas se necesita el listado de lineas antiguo y nuevo
        private List<int> listaLineas = new List<int>();

        #region Control de borrados

        // para asegurar si hay borrados, le pasamos el objeto Detalle original y uno nuevo donde
        // guardaremos el listado de lineas existentes en cada iteración del Handler
        // Detalle nuevo solo guarda en memoria los datos del detalle
        private PartesCostesDetalle detalle = new PartesCostesDetalle();

        /// <summary>
        /// Deletenetid donde guardamos el valor si no queremos crear uno nuevo en cada ocasión
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        #endregion

        /// <summary>
        /// Destructor del objeto
        /// </summary>
        ~ExtensionDocPartesCoste()
        {
            Dispose();
        }


        /// <summary>
        /// Inhabilitar el documento si se cumple la condición de extensión
        /// </summary>
        /// <returns>Nos devuelve true si se ha cargado correctamente el documento</returns>
        public override bool _Load()
        {
            bool lResult = base._Load();

            // All work happens in the After pass, once the base load has succeeded and the header
            // number is available.
            if (lResult && this._eBeforeAfter == TipoExecute.After)
            {
                // creamos la cadena que filtra los registros de la tabla control de borrados
                Dictionary<string, string> cWhere = new Dictionary<string, string>
                    {
                        { "numero", _manteExtGenericoDA.SQLString(((PartesCostes)_Mante)._Numero) },
                        { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                        { "empresa", _manteExtGenericoDA.SQLString(cEmpresa) }
                    };

                // primero revisamos que documento estamos cargando comprobando si la cabecera tiene numero
                if (!string.IsNullOrEmpty(((PartesCostes)_Mante)._Numero))
                {
                    // revisamos CTRL_PARCO y miramos si el documento tiene configuración de sólo lectura
                    // como es un documentos con Cliente estandar directo
                    SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, cWhere);

                    // activamos los controles de borrados para todos los usuarios (por defecto)
                    List<string> lIDocTrabajo = new List<string> { "159" };

                    // Unsubscribe before any new subscription, so loading the document again does
                    // not stack handlers and queue each deleted line more than once.
                    if (this.detalle != null)
                    {
                        this.detalle._onDeleteItem -= Detalle__onDeleteItem;
                    }

                    // This repeats the outer check on the number and always holds at this point.
                    if (!string.IsNullOrEmpty(((PartesCostes)_Mante)._Numero))
                    {
                        // The read-only check can run a second time when the priority condition
                        // for IDoc 159 holds; otherwise the result of the first call above stands.
                        if (_offlineConfig.CondicionPrioridadDocumentos(lIDocTrabajo))
                        {
                            SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, cWhere);
                        }

                        // Cleared on every load so that a document loaded without the maintenance
                        // condition does not clear control records it never read.
                        this._ControlBorradosTablaControl = false;
                        if (_offlineConfig.CondicionControlMantenimiento(159))
                        {
                            ControlBorradosOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, cWhere);
                            // Once set, _Delete removes the control records for this company,
                            // exercise and number, whatever bControlBorrados ends up being.
                            this._ControlBorradosTablaControl = true;
                            // revisamos si usamos existe el valor en tabla control o usamos uno genérico creado nuevo
                            _DeleteNetID = _offlineConfig.GenerarRandomId();

                            // bControlBorrados is set by the base class, presumably from the
                            // ControlBorradosOffline call above, so the order of these two steps
                            // matters.
                            if (bControlBorrados)
                            {
                                // si tenemos que gestionar los borrados, generamos dos vectores de comparación
                                // guardamos el listado final de las lineas del documento
                                var mante = _Mante as PartesCostes;
                                // Replaces the detail object created in the field initializer with
                                // the live detail of the document, so the handler fires on real
                                // line deletions.
                                detalle = (PartesCostesDetalle)mante._Detalle;
                                // y suscribimos el movimiento de lineas
                                detalle._onDeleteItem += new PartesCostesDetalle.Delegar_DeleteItem(Detalle__onDeleteItem);
                            }
                        }
                    }
                }
            }

            return lResult;
        }


        /// <summary>
        /// Método para controlar los borrados del movimiento
        /// </summary>
        /// <returns>Nos devuelve true si realiza la acción correctamente</returns>
        public override bool _Delete()
        {
            // Set before the base delete so any deletion queued during this call is recorded as
            // type 2.
            _TipoBorrado = 2;

            bool lResult = base._Delete();

            // The Before pass only takes a snapshot of the current line numbers;
            // GestionarLineasBorradas compares against it in the After pass.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                RegistrosIniciales();
                return true;
            }

            if (bControlBorrados)
            {
                string cWhere = string.Empty;

                // registramos el borrado de la cabecera
                cWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((PartesCostes)_Mante)._Empresa) +
                    " AND numero = " + _manteExtGenericoDA.SQLString(((PartesCostes)_Mante)._Numero) + " ";
                // The header entry is queued with the number as its filter; the lines removed
                // along with the header are then queued by comparing with the snapshot taken in
                // the Before pass.
                _offlineConfig.InsertDeleteNet("PARTESCOSTES", "GESTION", "C_PARTES", _TipoBorrado, cEjercicio, cWhere);

                // y ahora se gestionan las lineas borradas
                GestionarLineasBorradas();
            }

            // reseteamos la variable para las próximas lineas
            _TipoBorrado = 0;

            // Control records are removed even when bControlBorrados is false, as long as the
            // maintenance condition held when the document was loaded.
            if (_ControlBorradosTablaControl)
            {
                List<OfflineConfig.CamposFiltro> lCamposFiltro = new List<OfflineConfig.CamposFiltro>
                {
                    new OfflineConfig.CamposFiltro{campo = "Empresa", valor = ((PartesCostes)_Mante)._Empresa },
                    new OfflineConfig.CamposFiltro{campo = "Ejercicio", valor = cEjercicio },
                    new OfflineConfig.CamposFiltro{campo = "Numero", valor = ((PartesCostes)_Mante)._Numero },
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, lCamposFiltro);
            }

            return lResult;
        }


        /// <summary>
        /// Dispose of the object 
        /// </summary>
        public void Dispose()
        {
            // Also reached from the finalizer, so a second call must do nothing.
            if (disposed)
            {
                return;
            }

            // Dereferences detalle before the null check below, so if detalle is null this line
            // throws.
            detalle._onDeleteItem -= Detalle__onDeleteItem;

            if (detalle != null)
            {
                detalle = null;
            }

            disposed = true;
        }


        /// <summary>
        /// Método de control de borrados de las lineas del documento
        /// </summary>
        /// <param name="e">Parámetros generados actuales de la línea</param>
        private void Detalle__onDeleteItem(ref EventArgDeleteItem e)
        {
            // Documents without a number are ignored, which matches the check made in _Load before
            // subscribing.
            if (!string.IsNullOrEmpty(((PartesCostes)_Mante)._Numero))
            {
                // controlamos solo en el ereventos AFTER
                if (e.BeforeAfter == TipoExecute.After)
                {
                    // registramos la última linea borrada
                    _TipoBorrado = 0;
                    // Called with _TipoBorrado at 0, so individual line deletions are queued as
                    // type 0, unlike the type 2 used for a header delete.
                    GestionarLineasBorradas();

                    // activamos el borrado de nuevo
                    _TipoBorrado = 2;
                }
                else
                {
                    // attention: cuando entramos en el BEFORE es la primera ocasión que cargamos las lineas del documento
                    RegistrosIniciales();
                }
            }
        }


        /// <summary>
        /// Context: cuando entramos en el BEFORE es la primera ocasión que cargamos las lineas del documento
        /// por tanto es el momento para revisar que la colección con las lineas Originales o lineas de partida
        /// </summary>
        private void RegistrosIniciales()
        {
            // Without deletion control the snapshot keeps its previous contents, so a later
            // comparison may use stale numbers.
            if (bControlBorrados)
            {
                // obtenemos el listado inicial de las lineas
                listaLineas = GetLineasFinales();
            }
        }


        /// <summary>
        /// Método para registrar las lineas borradas respecto a las lineas iniciales de la tabla
        /// </summary>
        private void GestionarLineasBorradas()
        {
            // The snapshot must already hold the line numbers from before the deletion; if it is
            // empty, nothing is queued.
            if (bControlBorrados)
            {
                // obtenemos la lista del documento
                List<int> listaLineasFinales = GetLineasFinales();

                // generamos el registro de un deletenetid común para todas las lineas borradas en una sola iteración
                string cTabla = "PARTESCOSTES";
                string cWhere = string.Empty;
                // One new ID for each call, shared by every line queued in this pass; this is not
                // _DeleteNetID.
                string deleteNetID = _offlineConfig.GenerarRandomId();
                // Order numbers are consecutive within the pass: if the first value is 7 and three
                // lines are missing, they get 7, 8 and 9.
                int nOrden = _offlineConfig.GetNewOrdenDeleteNet(cTabla);

                // Lines with number 0 or below are skipped as unsaved; a number that appears twice
                // in the snapshot would be queued twice.
                foreach (int nLinea in listaLineas)
                {
                    // buscamos las lineas que ya no existen en nuestra colección
                    if (!listaLineasFinales.Contains(nLinea) && nLinea > 0)
                    {
                        // escribimos las lineas borradas en la cola de salida (C_PARTES Temporal)
                        cWhere = " WHERE empresa = " + _manteExtGenericoDA.SQLString(((PartesCostes)_Mante)._Empresa) +
                            " AND numero = " + _manteExtGenericoDA.SQLString(((PartesCostes)_Mante)._Numero) +
                            " AND linea = " + _manteExtGenericoDA.SQLString(nLinea) + " ";
                        _offlineConfig.InsertDeleteNet(deleteNetID, cTabla, "GESTION", "D_PARTES", _TipoBorrado, nOrden, cEjercicio, cWhere);
                        nOrden++;
                    }
                }

                // finalmente guardamos el listado definitivo para un borrado posterior
                listaLineas.Clear();
                // The snapshot becomes the current lines, so the next deletion is compared against
                // this state and not against the original one.
                foreach (int linea in listaLineasFinales)
                {
                    listaLineas.Add(linea);
                }
            }
        }


        /// <summary>
        /// función que carga en un vector las lineas del documento actual
        /// </summary>
        /// <returns>Nos devuelve un vector numérico con las lineas cargadas en el documento en el momento de realizar la consulta</returns>
        private List<int> GetLineasFinales()
        {
            List<int> lLineas = new List<int>();

            foreach (PartesCostesDetalle.Linia linea in ((PartesCostesDetalle)((PartesCostes)_Mante)._Detalle)._Items)
            {
                // Collects _LineaReal rather than the position in the list, so reordering lines
                // does not look like a deletion.
                lLineas.Add(linea._LineaReal);
            }

            return lLineas;
        }
        
    }
}
