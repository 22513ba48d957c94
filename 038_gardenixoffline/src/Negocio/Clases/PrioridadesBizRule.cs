/*
 * Loads the data groups shown on the offline priorities screen and works out which side owns each
 * one. The owners are Ambos, Central and Sucursal, held as the indices 0, 1 and 2. It then writes
 * the user's choices back through the offline unit of work. FillData must run first, because it
 * fills the visible send list, the data-control list and the full group list that the save methods
 * read. Priorities are stored as indices but edited as labels, so each save maps the label back
 * with Array.IndexOf over the same three-entry arrays. Saving a group also copies its value to the
 * other groups that share its Clave, and SavePrioridades reports its progress to subscribed
 * observers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.formul;
using brinoria.files;

using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.DataAccess.Repository;

using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Clase de negocio para gestión de prioridades
    /// </summary>
    public class PrioridadesBizRule : IDisposable, IProgresoObservable<ProgresoProceso>
    {
        /// <summary>
        /// Visible groups with their send priority; FillData fills them and SavePrioridades turns
        /// each entry's Prioridad label back into an index.
        /// </summary>
        public IList<TabrelnetDto> ListaPrioridadesEnvio;
        /// <summary>
        /// Data-control rows that remain after FillData drops groups with no send or receive
        /// selection; SetCtrlDatos edits their labels and SaveControlDatos stores them.
        /// </summary>
        public IList<PrioridadDto> ListaControlDatos;
        /// <summary>
        /// Connection configuration rows loaded on first need by FillDataCargarDatos and then
        /// reused by FillData and SetCtrlDatos without reloading.
        /// </summary>
        private IList<TabnetconfDto> _tabnetConfs;
        private bool disposed;

        #region IProgresoObservable
        /// <summary>
        /// Lista de observadores de progreso
        /// </summary>
		private List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();
        /// <summary>
		/// Método para agregar observadores a la lista
		/// </summary>
		/// <param name="toObservador">Observador que esta realizando la carga o cualquier otra operación</param>
        public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            // An observer already in the list is not added again, so it is notified once per
            // progress step.
            if (!this._lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            return this._lisObservadores as IDisposable;
        }
        /// <summary>
		/// Método para quitar observadores de la lista
		/// </summary>
		/// <param name="toObservador">Observador que esta realizando la carga o cualquier otra operación</param>
        public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            if (this._lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }
        #endregion

        /// <summary>
        /// Labels indexed by priority value (0 Ambos, 1 Central, 2 Sucursal), so any stored
        /// priority read through this array must lie in 0..2.
        /// </summary>
        string[] valores = { "Ambos", "Central", "Sucursal" };
        /// <summary>
        /// Same labels, used for the data-control values stored in CTRL_DATOS.
        /// </summary>
        string[] valoresExt = { "Ambos", "Central", "Sucursal" };
        private IOfflineUnitOfWork _offlineUnitOfWork = null;

        /// <summary>
        /// Every group, visible or not, kept by FillData so that SaveControlDatos can find the
        /// hidden groups that share a key.
        /// </summary>
        private IList<TabrelnetDto> dtTabrelnet;
        /// <summary>
        /// Default owner label by group name, filled by LoadConfiIni and matched against each
        /// group's Nombre.
        /// </summary>
        public Dictionary<string, string> configini = new Dictionary<string, string>();

        /// <summary>
		/// Constructor de la clase
		/// </summary>
		/// 
        public PrioridadesBizRule(IOfflineUnitOfWork offlineUnitOfWork)
        {
            _offlineUnitOfWork = offlineUnitOfWork;
        }

        ~PrioridadesBizRule()
        {
            this.Dispose();
        }

        /// <summary>
        /// Método para saber si hay datos
        /// </summary>
        public bool HayDatos()
        {
            return _offlineUnitOfWork.TabnetconfRepository.HayDatos();
        }

        /// <summary>
        /// Método que carga datos en el form
        /// </summary>
        public void FillData()
        {
            // LoadConfiIni uses Add, which throws on a key that is already present, so the
            // defaults are loaded only while the dictionary is empty.
            if (configini.Count == 0)
            {
                LoadConfiIni();
            }
            this.ListaPrioridadesEnvio = _offlineUnitOfWork.TabrelnetRepository.GetTabrelnetsVisibles();
            dtTabrelnet = _offlineUnitOfWork.TabrelnetRepository.GetAll();
            foreach (var tabrelnet in this.ListaPrioridadesEnvio)
            {
                // Negative stored priorities are treated as 0, the unset case.
                var prio = Math.Max(tabrelnet._prioridad, 0);

                string aux = tabrelnet.Nombre;
                // With no stored priority the default table decides: a group named Clientes maps
                // to Central, so _prioridad becomes 1 and the label becomes Central. A name that
                // is absent from the table keeps whatever label it already had.
                if (prio == 0)
                {
                    if (configini.ContainsKey(aux)   )
                    {
                        // The default owner text is mapped to its index in valores.
                        tabrelnet._prioridad = Array.IndexOf(valores, configini[aux]);
                        tabrelnet.Prioridad = valores[tabrelnet._prioridad];
                    }
                }
                else
                {
                    tabrelnet.Prioridad = valores[prio];
                }
            }

            // A stored priority row overrides both the group's own value and the default chosen in
            // the loop above.
            this.ListaControlDatos = _offlineUnitOfWork.PrioridadRepository.GetPrioridades();

            foreach (var tabrelnet in this.ListaPrioridadesEnvio)
            {
                var pex = this.ListaControlDatos.Where(p => p.IdTabrel == tabrelnet.Id).FirstOrDefault();
                if (pex != null)
                {
                    int valor = pex.Prio_datos;
                    tabrelnet._prioridad = valor;
                    tabrelnet.Prioridad = valores[valor];
                }
            }

            // Walks backwards so that RemoveAt does not shift the entries still to be checked.
            for (var ii = this.ListaControlDatos.Count - 1; ii >= 0; ii--)
            {
                if (_tabnetConfs == null) FillDataCargarDatos();

                var listatabnet = _tabnetConfs.Where(t => t.IDTABREL == this.ListaControlDatos[ii].IdTabrel);
                bool enviar = false;
                bool recibir = false;
                // A group counts as sent or received when any of its configuration rows selects
                // that; the loop stops once both have been found.
                foreach (var reg in listatabnet)
                {
                    if (!enviar && reg.SELENVIAR)
                    {
                        enviar = true;
                    }
                    if (!recibir && reg.SELRECIBIR)
                    {
                        recibir = true;
                    }
                    if (enviar && recibir)
                    {
                        break;
                    }
                }

                // Groups that no configuration sends or receives are left out of the data-control
                // list.
                if (!enviar && !recibir)
                {
                    this.ListaControlDatos.RemoveAt(ii);
                }
            }

            // Controlar que se muestre en el grid la prioridad del control de datos
            foreach (var prioDto in this.ListaControlDatos)
            {
                prioDto.Prioridad = valoresExt[prioDto.Ctrl_datos];
            }
        }

        /// <summary>
        /// Método para obtener los tabnetconfigs filtrados
        /// </summary>        
        public void FillDataCargarDatos()
        {
            _tabnetConfs = _offlineUnitOfWork.TabnetconfRepository.GetTabnetConfs();
        }

        /// <summary>
        /// Método para asignar un valor al campo de control de datos 
        /// </summary>
        public void SetCtrlDatos(int id, int valor)
        {
            var prio = this.ListaControlDatos.Where(u => u.IdTabrel == id).Select(u => u.Prio_datos).FirstOrDefault();

            if (_tabnetConfs == null) FillDataCargarDatos();
            
            // Same send-and-receive check as in FillData, applied to the one group being edited.
            var listatabnet = _tabnetConfs.Where(t => t.IDTABREL == id);
            var enviar = false;
            var recibir = false;
            foreach (var reg in listatabnet)
            {
                if (!enviar && reg.SELENVIAR)
                {
                    enviar = true;
                }
                if (!recibir && reg.SELRECIBIR)
                {
                    recibir = true;
                }
                if (enviar && recibir)
                {
                    break;
                }
            }

            var tempprio = 0;
            // Only a group that some configuration both sends and receives can take Central (1) or
            // Sucursal (2); in any other case the label falls back to Ambos. For example, valor 2
            // gives Sucursal when both are selected and Ambos when only sending is.
            if (enviar && recibir)
            {
                switch (valor)
                {
                    case 1:
                        tempprio = 1;
                        break;
                    case 2:
                        tempprio = 2;
                        break;
                    default:
                        tempprio = 0;
                        break;
                }
            }

            // Only the in-memory label changes here; SaveControlDatos writes it to the database.
            foreach (var ctrl in this.ListaControlDatos)
            {
                if (ctrl.IdTabrel == id)
                {
                    { ctrl.Prioridad = valoresExt[tempprio]; };
                }
            }
        }


        /// <summary>
        /// Carga las prioridades por defecto de cada grupo de datos
        /// </summary>
        private void LoadConfiIni()
        {
            // Values must be labels from valores, because FillData turns them into indices with
            // Array.IndexOf.
            configini.Add("Albaranes de compra", "Sucursal");
            configini.Add("Albaranes de producción", "Sucursal");
            configini.Add("Albaranes de regularización", "Sucursal");
            configini.Add("Albaranes de transformación", "Sucursal");
            configini.Add("Albaranes de traspaso", "Sucursal");
            configini.Add("Albaranes de venta", "Sucursal");
            configini.Add("Artículos", "Central");
            configini.Add("Clientes", "Central");
            configini.Add("Depósitos de compra", "Sucursal");
            configini.Add("Depósitos de venta", "Sucursal");
            configini.Add("Documentos y movimientos arqueados", "Sucursal");
            configini.Add("Documentos y movimientos no arqueados", "Sucursal");
            configini.Add("Facturas de compra", "Sucursal");
            configini.Add("Facturas de venta", "Sucursal");
            configini.Add("Gestión de perfiles", "Central");
            configini.Add("Inventarios de regularización", "Sucursal");
            configini.Add("Mantenimientos generales", "Central");
            configini.Add("Partes de coste no asignados", "Sucursal");
            configini.Add("Pedidos de compra", "Sucursal");
            configini.Add("Pedidos de venta", "Sucursal");
            configini.Add("Presupuestos de venta", "Sucursal");
            configini.Add("Proveedores", "Sucursal");
            configini.Add("Solicitudes de material", "Sucursal");
            configini.Add("Stock inicial", "Sucursal");
            configini.Add("Stock actual", "Central");

            configini.Add("Stocks", "Central");
            configini.Add("Stock", "Central");
           
            configini.Add("Transitario - DUA", "Sucursal");
        }
        /// <summary>
        /// Método que guarda el control de datos de la ventana en bd Prioridades
        /// </summary>
        public bool SaveControlDatos()
        {
            // The current user's code, with trailing spaces removed before it is compared with
            // SUPERVISOR.
            var usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).TrimEnd();

            var _Configurator = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // Control values are saved only on a central installation, or on a branch when the
            // user is SUPERVISOR. In any other case nothing is written, and the method still
            // returns true.
            if (_Configurator.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "CENTRAL" ||
                (_Configurator.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL" && usuario == "SUPERVISOR"))
            {
                foreach (var prioDto in this.ListaControlDatos)
                {
                    var clave = prioDto.Clave;

                    var nva = prioDto.Prioridad;

                    var miPrio = _offlineUnitOfWork.PrioridadRepository.GetByPk(prioDto.IdTabrel);

                    // The edited label is turned back into its index; for example, Central becomes
                    // 1.
                    miPrio.CTRL_DATOS = Array.IndexOf(valoresExt, nva);
                    _offlineUnitOfWork.PrioridadRepository.Update(miPrio);

                    // Hidden groups that share the key and already have a row take the same
                    // control owner as the visible one.
                    var relators = dtTabrelnet.Where(t => t.Clave == clave && !t.Visible);
                    // dtTabrelnet comes from FillData, which must therefore have run before this
                    // method.
                    foreach (var rela in relators)
                    {
                        miPrio = _offlineUnitOfWork.PrioridadRepository.GetByPk(rela.Id);
                        if (miPrio == null) continue;

                        miPrio.CTRL_DATOS = Array.IndexOf(valoresExt, nva);
                        _offlineUnitOfWork.PrioridadRepository.Update(miPrio);
                    }
                }
                // All updates are committed in a single SaveChanges after the loop.
                _offlineUnitOfWork.SaveChanges();
            }
            return true;
        }
        /// <summary>
        /// Método que guarda los datos de la ventana en bd Prioridades
        /// </summary>
        public bool SavePrioridades()
        {
            bool resultado = true;

            int progres = 0;

            DataAccess.Model.prioridad prioridad;
            int prio;

            var contador = 0;
            // Each visible group advances progress by 99 divided by the list size plus ten
            // percent, rounded. With 20 groups that is 99 / 22 = 4.5, so the last group reports 90
            // and OnCompleted then marks the end.
            var porcentaje = 99.0m / Math.Round(ListaPrioridadesEnvio.Count * 1.1m);

            // Observers are started and shown a progress of 1 before any group is processed.
            this._lisObservadores.ForEach(loEle => loEle.OnStart());
            this._lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));

            foreach (var tabrelnetDto in ListaPrioridadesEnvio)
            {
                // Para las que no son visibles se aplica la del hermano principal
                if (tabrelnetDto.Visible)
                {
                    // The edited label becomes the index that is stored for this group and for its
                    // siblings.
                    prio = Array.IndexOf(valores, tabrelnetDto.Prioridad);

                    //Actualizar grupos
                    _offlineUnitOfWork.PrioridadRepository.UpdatePrioridades(tabrelnetDto, prio);

                    // All other groups with the same Clave receive the priority of this visible
                    // one.
                    var gruposubtabla = _offlineUnitOfWork.TabrelnetRepository.GetIdsByClave(tabrelnetDto.Clave);
                    foreach (var prioritabrel in gruposubtabla)
                    {
                        if (tabrelnetDto.Id != prioritabrel.Id)
                        {
                            prioridad = _offlineUnitOfWork.PrioridadRepository.GetByPk(prioritabrel.Id);
                            // A sibling with no row gets a new one with both its send and control
                            // values set to the priority. An existing row only has its send value
                            // changed, so its control value stays as it was.
                            if (prioridad == null)
                            {
                                prioridad = new DataAccess.Model.prioridad { IDTABREL = prioritabrel.Id, PRIO_DATOS = prio, CTRL_DATOS = prio };
                                _offlineUnitOfWork.PrioridadRepository.Insert(prioridad);
                            }
                            else
                            {
                                prioridad.PRIO_DATOS = prio;
                                _offlineUnitOfWork.PrioridadRepository.Update(prioridad);
                            }
                        }
                    }

                    contador++;
                    progres = Convert.ToInt32(contador * porcentaje);
                    this._lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", progres, "")));
                }
            }
            // Changes are committed once after every group, and only then are observers told that
            // the process has completed.
            _offlineUnitOfWork.SaveChanges();
            this._lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return resultado;
        }

        /// <summary>
        /// Busca en la lista de TabrelnetCombo los grupos dependientes de los ids recibidos y los añade a la lista de prioridades
        /// </summary>
        /// <param name="idsBuscados">Ids de las prioridades a buscar sus pareja</param>
        /// <param name="lstPrioridades">Lista de prioridades a rellenar</param>
        public void AddPrioridadesDependientes(List<int> idsBuscados, ref List<int> lstPrioridades)
        {
            // Reads all groups once and searches them in memory for each id.
            List<TabrelnetDto> modelo = this._offlineUnitOfWork.TabrelnetRepository.GetAll().ToList();
            foreach (int id in idsBuscados)
            {
                // Ids with no matching group are skipped.
                TabrelnetDto tabrelnetBuscado = modelo.Where(t => t.Id.Equals(id)).FirstOrDefault();
                if (tabrelnetBuscado != null)
                {
                    // The result includes the searched id itself plus every group that shares its
                    // key. Nothing is deduplicated, so two searched ids with the same key add that
                    // key's ids twice.
                    List<int> lstDependientes = modelo.Where(t => t.Clave.Equals(tabrelnetBuscado.Clave)).Select(x => x.Id).ToList();

                    lstPrioridades.AddRange(lstDependientes);
                }
            }
        }

        /// <summary>
        /// Busca en la lista de TabrelnetCombo los grupos dependientes de los ids recibidos y los añade a la lista de prioridades
        /// </summary>
        /// <param name="value">Id de la prioridad a buscar sus pareja</param>
        /// <param name="lstPrioridades">Lista de prioridades a rellenar</param>
        public void AddPrioridadesDependientes(int value, ref List<int> lstPrioridades)
        {
            // Single-id form of the method above, following the same rules.
            List<TabrelnetDto> modelo = this._offlineUnitOfWork.TabrelnetRepository.GetAll().ToList();

            TabrelnetDto tabrelnetBuscado = modelo.Where(t => t.Id.Equals(value)).FirstOrDefault();
            if (tabrelnetBuscado != null)
            {
                List<int> lstDependientes = modelo.Where(t => t.Clave.Equals(tabrelnetBuscado.Clave)).Select(x => x.Id).ToList();

                lstPrioridades.AddRange(lstDependientes);
            }
        }
        /// <summary>
        /// Método que libera los recursos de memoria
        /// </summary>
        public void Dispose()
        {
            // The flag makes later calls, including the one from the finalizer, do nothing once
            // the unit of work has been disposed.
            if (disposed)
                return;
            _offlineUnitOfWork.Dispose();
            disposed = true;
        }
        /// <summary>
        /// Shared instance resolved from the dependency container when the type is initialised.
        /// </summary>
        public static PrioridadesBizRule prioBizzRule = DependencyInjector.Instance.Retrieve<PrioridadesBizRule>();
    }
}
