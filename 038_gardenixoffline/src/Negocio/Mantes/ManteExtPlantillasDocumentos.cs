using System;
using System.Collections.Generic;
using System.Linq;
using gardenix.offline.DataAccess;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPlantillasDocumentos : ManteExtGenerico
    {
        #region Constructors

        public ManteExtPlantillasDocumentos(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA) { _Mante = _mantePrincipal; }

        public ManteExtPlantillasDocumentos(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        #endregion

        #region Variables

        private readonly string tablaExtendida = "CTRL_PLANT";
        private readonly string claveTab = "MANTENIMIENTOS";
        private readonly int idTabrel = 440;

        PlantillasVenta oPlantillasVenta;

        private List<CamposFiltroExtendido> listaClientes = new List<CamposFiltroExtendido>();
        private List<CamposFiltroExtendido> listaLineas = new List<CamposFiltroExtendido>();
        private List<CamposFiltroExtendido> listaPlanificaciones = new List<CamposFiltroExtendido>();
        private List<CamposFiltroExtendido> listaPersonalizaciones = new List<CamposFiltroExtendido>();
        #endregion

        #region Propiedades

        private string _DeleteNetID = string.Empty;
        #endregion

        #region Métodos

        public override bool _Load()
        {
            var bSuccess = base._Load();
            
            if (bSuccess && _eBeforeAfter == TipoExecute.After)
            {
                var dicWhereMante = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };

                // Marks the template read-only offline when the CTRL_PLANT control table says it
                // came from the server, keyed by the template code.
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, dicWhereMante);

                // Deletion tracking runs only when the record is opened for viewing, is not locked
                // read-only, and the offline config enables control for table id 440. In any other
                // case the snapshots stay empty or stale.
                if (((brinoria.ewbase.ewMante)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !this.bSoloLectura && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                {
                    ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, dicWhereMante);

                    
                    // bControlBorrados is set by ControlBorradosOffline. When it is false, nothing
                    // is snapshotted and _Save queues no deletions.
                    if (this.bControlBorrados)
                    {
                        listaClientes.Clear();
                        if (((PlantillasVenta)_Mante)._Clientes != null && ((PlantillasVenta)_Mante)._Clientes._Items != null)
                        {
                            // Snapshot of the client keys as loaded (plantilla, linea, cliente).
                            // GestionarClientesBorrados compares it with the rows present after
                            // saving, and any key missing then is queued as a server delete.
                            listaClientes = ((PlantillasVenta)_Mante)._Clientes._Items.Select(t=> new CamposFiltroExtendido() { campo1 = "plantilla", valor1 = t._Plantilla, campo2 = "linea", valor2 = t._Linea, campo3 = "cliente", valor3 = t._Cliente }).ToList();
                        }
                        listaLineas.Clear();
                        if (((PlantillasVenta)_Mante)._Lineas != null && ((PlantillasVenta)_Mante)._Lineas._Items != null)
                        {
                            // Snapshot of the line keys (plantilla, linea) as loaded, used the
                            // same way by GestionarLineasBorradas.
                            listaLineas = ((PlantillasVenta)_Mante)._Lineas._Items.Select(t => new CamposFiltroExtendido() { campo1 = "plantilla", valor1 = t._Plantilla, campo2 = "linea", valor2 = t._Linea }).ToList();
                        }
                        
                        listaPlanificaciones.Clear();
                        if (((PlantillasVenta)_Mante)._Planificacion != null)
                        {
                            // Snapshot of the schedule keys (empresa, plantilla, linea, guid_id).
                            // guid_id is kept so that PLANTHDOC rows can be matched later through
                            // guid_pla.
                            listaPlanificaciones = ((PlantillasVenta)_Mante)._Planificacion.Select(t => new CamposFiltroExtendido() { campo1 = "empresa", valor1 = t._Empresa, campo2 = "plantilla", valor2 = t._Plantilla, campo3 = "linea", valor3 = t._Linea, campo4 = "guid_id", valor4 = t._Guid }).ToList();
                        }

                        listaPersonalizaciones.Clear();
                        if (((PlantillasVenta)_Mante)._Personalizaciones != null)
                        {
                            // There is no null check on _Items. If _Personalizaciones is null on
                            // a later load, the list stays empty and nothing is compared on save.
                            listaPersonalizaciones = ((PlantillasVenta)_Mante)._Personalizaciones._Items.Select(t => new CamposFiltroExtendido() {campo1= "plantilla", valor1=t._Plantilla, campo2= "cliente", valor2=t._Cliente, campo3= "articulo", valor3=t._Articulo, campo4= "talla", valor4=t._Talla, campo5= "color", valor5=t._Color }).ToList();
                        }
                    }
                }
            }

            return bSuccess;
        }

        public override bool _Save()
        {
            bool bSuccess = base._Save();

            //Si estoy en el before, no continuo y devuelvo lo que ha hecho el método original para que continue su cauce
            if (_eBeforeAfter == TipoExecute.Before)
                return true;

            //Gestión de borrados. Después de guardar, comparo los datos que habia en la lista de cargar y la que queda, para ver que se ha borrado en la ultima gestion, e insertamos un registro del deletenet por cada linea que no exista.
            if (!string.IsNullOrEmpty(((PlantillasVenta)_Mante)._Codigo))
            {
                //Necesitamos el ID maestro
                _DeleteNetID = _offlineConfig.GenerarRandomId();

                //Comprobamos lo que se ha borrado y generamos el DELETENET
                GestionarBorrados();
            }
            return bSuccess;
        }

        public override bool _Delete()
        {
            // Delete handling is skipped while the record is being modified or directly inserted,
            // and true is returned so the host carries on.
            if (((PlantillasVenta)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((PlantillasVenta)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                // The template is cached the first time, so the Before and After phases both read
                // the same instance.
                if (oPlantillasVenta == null)
                    oPlantillasVenta = (PlantillasVenta)_Mante;

                //Variable para controlar el retorno devuelto por e código original del _Delete del mantenimiento
                var bSuccess = base._Delete();

                //Controlamos si el código es valido
                if (!string.IsNullOrEmpty(oPlantillasVenta._Codigo))
                {
                    //En el before se genera el DELETENET y se limpia la tabla de control del mantenimiento extendido
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The server is told to delete the template only if the control table
                        // shows it is known there. The control row is removed either way.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oPlantillasVenta._Codigo))
                        {
                            // The overload used here takes no master id and sets order 1, so the
                            // template delete is queued as its own single instruction.
                            _offlineConfig.InsertDeleteNet(claveTab, oPlantillasVenta._DataBase, oPlantillasVenta._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oPlantillasVenta._Codigo));
                        }

                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oPlantillasVenta._Codigo);
                    }

                    return bSuccess;
                }
            }
            return true;
        }

        /// <summary>
        /// Genera los DELETENET necesarios para que los movimientos se repliquen en el servidor
        /// </summary>
        private void GestionarBorrados()
        {
            GestionarClientesBorrados();
            GestionarLineasBorradas();
            GestionarPlanificacionesBorradas();
            GestionarPersonalizaciones();
        }
        private void GestionarClientesBorrados()
        {
            var listaClientesActuales = new List<CamposFiltroExtendido>();
            if (((PlantillasVenta)_Mante)._Clientes != null && ((PlantillasVenta)_Mante)._Clientes._Items != null)
            {
                listaClientesActuales = ((PlantillasVenta)_Mante)._Clientes._Items.Select(t => new CamposFiltroExtendido() { campo1 = "plantilla", valor1 = t._Plantilla, campo2 = "linea", valor2 = t._Linea, campo3 = "cliente", valor3 = t._Cliente }).ToList();
            }

            if (bControlBorrados)
            {
                //Sacamos el orden consecutivo actual del deletenet
                int ordenDeleteNet = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                //Comparo cada variable de la lista inicial (recogida en el _Load), con la lista actualizada (la que contiene los datos que se va a guardar). 
                //Con eso detecto los datos borrados
                foreach (var item in listaClientes)
                {
                    // Contains compares items with CamposFiltroExtendido's equality. Unless that
                    // type overrides Equals, it is reference equality, and items built in _Load
                    // never equal items built here, so every loaded client would count as deleted.
                    if (!listaClientesActuales.Contains(item))
                    {
                        // linea is inserted into the SQL unquoted, so it must be numeric.
                        // plantilla and cliente go through SQLString.
                        var whereDeleteNet = $" WHERE plantilla = {_manteExtGenericoDA.SQLString(item.valor1)} AND linea = {item.valor2} AND cliente = {_manteExtGenericoDA.SQLString(item.valor3)}";
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, claveTab, "GESTION", "D_PLANTCLI", 2, ordenDeleteNet, cEjercicio, whereDeleteNet);
                        ordenDeleteNet++;
                    }
                }
            }
        }
        private void GestionarLineasBorradas()
        {
            var listaLineasActuales = new List<CamposFiltroExtendido>();
            if (((PlantillasVenta)_Mante)._Lineas != null && ((PlantillasVenta)_Mante)._Lineas._Items != null)
            {
                listaLineasActuales = ((PlantillasVenta)_Mante)._Lineas._Items.Select(t => new CamposFiltroExtendido() { campo1 = "plantilla", valor1 = t._Plantilla, campo2 = "linea", valor2 = t._Linea, }).ToList();
            }

            if (bControlBorrados)
            {
                //Sacamos el orden consecutivo actual del deletenet
                int ordenDeleteNet = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                //Comparo cada variable de la lista inicial (recogida en el _Load), con la lista actualizada (la que contiene los datos que se va a guardar). 
                //Con eso detecto los datos borrados
                foreach (var item in listaLineas)
                {
                    if (!listaLineasActuales.Contains(item))
                    {
                        // linea is inserted unquoted here as well. In the schedule filter it is
                        // quoted through SQLString.
                        var whereDeleteNet = $" WHERE plantilla = {_manteExtGenericoDA.SQLString(item.valor1)} AND linea = {item.valor2}";
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, claveTab, "GESTION", "D_PLANTLIN", 2, ordenDeleteNet, cEjercicio, whereDeleteNet);
                        ordenDeleteNet++;
                    }
                }
            }
        }
        private void GestionarPlanificacionesBorradas()
        {
            var listaPlanificacionesActuales = new List<CamposFiltroExtendido>();
            if (((PlantillasVenta)_Mante)._Planificacion != null)
            {
                listaPlanificacionesActuales = ((PlantillasVenta)_Mante)._Planificacion.Select(t => new CamposFiltroExtendido() { campo1 = "empresa", valor1 = t._Empresa, campo2 = "plantilla", valor2 = t._Plantilla, campo3 = "linea", valor3 = t._Linea, campo4 = "guid_id", valor4 = t._Guid }).ToList();

                // This check sits inside the null test, unlike the other categories. If
                // _Planificacion is null at save time, no schedule deletions are queued, even if
                // schedules were loaded.
                if (bControlBorrados)
                {
                    //Sacamos el orden consecutivo actual del deletenet
                    int ordenDeleteNet = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                    //Comparo cada variable de la lista inicial (recogida en el _Load), con la lista actualizada (la que contiene los datos que se va a guardar). 
                    //Con eso detecto los datos borrados
                    foreach (var item in listaPlanificaciones)
                    {
                        if (!listaPlanificacionesActuales.Contains(item))
                        {
                            var whereDeleteNet = " WHERE empresa = " + _manteExtGenericoDA.SQLString(item.valor1) + " AND plantilla = " + _manteExtGenericoDA.SQLString(item.valor2) + " AND linea = " + _manteExtGenericoDA.SQLString(item.valor3) + " AND guid_id = " + _manteExtGenericoDA.SQLString(item.valor4);
                            _offlineConfig.InsertDeleteNet(_DeleteNetID, claveTab, "GESTION", "D_PLANTPLA", 2, ordenDeleteNet, cEjercicio, whereDeleteNet);
                            ordenDeleteNet++;
                            // When _DeletePLANTHDOC is set, a removed schedule also queues a
                            // PLANTHDOC delete matched on guid_pla. It takes the next order
                            // number, so it follows the D_PLANTPLA instruction for the same
                            // schedule.
                            if (((PlantillasVenta)_Mante)._DeletePLANTHDOC)
                            {
                                whereDeleteNet = " WHERE empresa = " + _manteExtGenericoDA.SQLString(item.valor1) + " AND plantilla = " + _manteExtGenericoDA.SQLString(item.valor2) + " AND guid_pla = " + _manteExtGenericoDA.SQLString(item.valor4);
                                _offlineConfig.InsertDeleteNet(_DeleteNetID, claveTab, "GESTION", "PLANTHDOC", 2, ordenDeleteNet, cEjercicio, whereDeleteNet);
                                ordenDeleteNet++;
                            }
                        }
                    }
                }
            }
        }
        private void GestionarPersonalizaciones()
        {
            var listaPersonalizacionesActuales = new List<CamposFiltroExtendido>();
            if (((PlantillasVenta)_Mante)._Personalizaciones != null)
            {
                listaPersonalizacionesActuales = ((PlantillasVenta)_Mante)._Personalizaciones._Items.Select(t => new CamposFiltroExtendido() { campo1 = "plantilla", valor1 = t._Plantilla, campo2 = "cliente", valor2 = t._Cliente, campo3 = "articulo", valor3 = t._Articulo, campo4 = "talla", valor4 = t._Talla, campo5 = "color", valor5 = t._Color }).ToList();
            }

            if (bControlBorrados)
            {
                //Sacamos el orden consecutivo actual del deletenet
                int ordenDeleteNet = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                //Comparo cada variable de la lista inicial (recogida en el _Load), con la lista actualizada (la que contiene los datos que se va a guardar). 
                //Con eso detecto los datos borrados
                foreach (var item in listaPersonalizaciones)
                {
                    if (!listaPersonalizacionesActuales.Contains(item))
                    {
                        var whereDeleteNet = " WHERE plantilla = " + _manteExtGenericoDA.SQLString(item.valor1) + " AND cliente = " + _manteExtGenericoDA.SQLString(item.valor2) + " AND articulo = " + _manteExtGenericoDA.SQLString(item.valor3) + " AND talla = " + _manteExtGenericoDA.SQLString(item.valor4) + " AND color = " + _manteExtGenericoDA.SQLString(item.valor5);
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, claveTab, "GESTION", "PLANCLIART", 2, ordenDeleteNet, cEjercicio, whereDeleteNet);
                        ordenDeleteNet++;
                    }
                }
            }

        }
        #endregion
    }
}
