/*
 * Adds offline control to Almacen maintenance using control table "CTRL_ALM", relation id 108 and
 * key "MANTENIMIENTOS". After a load, it checks read-only status. When the record is being edited,
 * is writable and is under maintenance control, it also snapshots the secondary-plan rows into
 * listaSecundarias. After a save, GestionarSecundariasBorradas compares that snapshot with the
 * current rows and queues a delete for each row that has gone, so a load must come before the
 * save. Delete is refused while a branch still uses the warehouse; otherwise the Before phase
 * queues the delete and clears the control row.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.articulo;
using static brinoria.articulo.Almacen;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtAlmacenoffline : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_ALM";
        private readonly int idTabrel = 108;
        private readonly string claveTab = "MANTENIMIENTOS";
        private Almacen oAlmacen = null;
        /// <summary>
        /// Snapshot of the plan rows (secnivel1, secnivel2, plancont) taken at load.
        /// GestionarSecundariasBorradas reads it after a save to find rows that were removed.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> listaSecundarias = new List<OfflineConfig.CamposFiltroExtendido>();
        private readonly brinoria.ewbase.ewMante mantePrincipal;
        private readonly FormMante formMante;
        public offlinePaginaArticulos usercontrolTabManteBase = null;
        public articulosOffline ManteTRelarticulos = null;
        private readonly Empresa _oEmpresa;

        public ManteExtAlmacenoffline(brinoria.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtAlmacenoffline(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            // Read from the global company once per instance; every constructor chains here.
            _oEmpresa = EW_GLOBAL._Empresa as Empresa;
        }

        /// <summary>
        /// Keeps the form and its _ewMante; the other constructors leave both unset.
        /// </summary>
        public ManteExtAlmacenoffline(FormMante toForm, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this.formMante = toForm;
            this.mantePrincipal = toForm._ewMante;
        }

        public override bool _Load()
        {
            bool result = base._Load();

            if (result && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo", _manteExtGenericoDA.SQLString(((Almacen)this._Mante)._Codigo)}
                };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);

                //Comprobamos los datos secundarios borrados con Control de Borrados
                if (((Almacen)this._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && bSoloLectura == false && _offlineConfig.CondicionControlMantenimiento(idTabrel) == true)
                {
                    // Only when bControlBorrados comes back true is a new snapshot taken.
                    ControlBorradosOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, filtros);
                    if (bControlBorrados == true)
                    {
                        // The old snapshot is cleared first. If the planes or their items are
                        // null, the list stays empty, and the save step then finds nothing to
                        // delete.
                        listaSecundarias.Clear();
                        if (((Almacen)this._Mante)._AlmacenPlanes != null && ((Almacen)this._Mante)._AlmacenPlanes._Items != null)
                        {
                            listaSecundarias = ((Almacen)this._Mante)._AlmacenPlanes._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                            {
                                campo1 = "secnivel1",
                                valor1 = t._Secundaria,
                                campo2 = "secnivel2",
                                valor2 = t._Secnivel2,
                                campo3 = "plancont",
                                valor3 = t._Plancont
                            }).ToList();
                        }
                    }
                }
            }

            return result;
        }

        public override bool _Save()
        {
            bool result = base._Save();

            // The Before phase returns true at once and ignores the base result; the comparison
            // needs the saved state of the After phase.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (!String.IsNullOrEmpty(((Almacen)this._Mante)._Codigo))
            {
                GestionarSecundariasBorradas();
            }

            return result;
        }

        public override bool _Delete()
        {
            // A warehouse still assigned to a branch cannot be deleted. The message is set only in
            // the Before phase, but both phases return false.
            if (_manteExtGenericoDA.ExisteEnSucurAlm(this._Mante._Codigo))
            {
                if (this._eBeforeAfter == TipoExecute.Before)
                {
                    this._Error_Message = "No se puede eliminar el almacén porque está incluido en configuración de una sucursal, si quiere eliminar el almacén debe desasignar el almacén en la sucursal correspondiente";
                }
                return false;
            }
            // Removes the branch-warehouse links before the main delete. Its result is replaced
            // below once base._Delete runs.
            bool result = _manteExtGenericoDA.DeleteFromSucurAlm(this._Mante._Codigo);

            if (((Almacen)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Almacen)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oAlmacen == null) { oAlmacen = (Almacen)this._Mante; }
                result = base._Delete();
                if (!String.IsNullOrEmpty(oAlmacen._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        // Like the other hooks, but it queues under claveTab and removes the
                        // control row whether or not the control table listed the code.
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oAlmacen._Codigo, cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet(claveTab, oAlmacen._DataBase, oAlmacen._Tabla, 2, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oAlmacen._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oAlmacen._Codigo, "codigo", cEjercicio);
                        }
                    }
                    return result;
                }
            }

            return true;
        }

        /// <summary>
        /// Needs the snapshot from _Load. With an empty snapshot, or with bControlBorrados false,
        /// nothing is queued.
        /// </summary>
        private void GestionarSecundariasBorradas()
        {
            //Borrar registros de los planes de secundaria que se hayan eliminado por conectividad.
            List<OfflineConfig.CamposFiltroExtendido> listaSecundariasActual = new List<OfflineConfig.CamposFiltroExtendido>();
            if (((Almacen)this._Mante)._AlmacenPlanes != null && ((Almacen)this._Mante)._AlmacenPlanes._Items != null)
            {
                listaSecundariasActual = ((Almacen)this._Mante)._AlmacenPlanes._Items.Select(t => new OfflineConfig.CamposFiltroExtendido
                {
                    campo1 = "secnivel1",
                    valor1 = t._Secundaria,
                    campo2 = "secnivel2",
                    valor2 = t._Secnivel2,
                    campo3 = "plancont",
                    valor3 = t._Plancont
                }).ToList();

                if (bControlBorrados == true)
                {
                    // All deletes from one save share this id, and their order numbers are
                    // consecutive.
                    string randomId = _offlineConfig.GenerarRandomId();
                    int orden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                    // Each snapshot entry that Contains does not find in the current list is
                    // treated as removed. For example, if GetNewOrdenDeleteNet returns 5 and two
                    // plan rows are gone, they are queued with orders 5 and 6.
                    foreach (OfflineConfig.CamposFiltroExtendido secundary in listaSecundarias)
                    {
                        if (listaSecundariasActual.Contains(secundary) == false)
                        {
                            // The row is matched on all three plan columns plus the warehouse
                            // code, and every value passes through SQLString.
                            string whereParams = " WHERE secnivel1 = " + _manteExtGenericoDA.SQLString(secundary.valor1) + " AND secnivel2 = " + _manteExtGenericoDA.SQLString(secundary.valor2) + " AND plancont = " + _manteExtGenericoDA.SQLString(secundary.valor3) + " AND almacen = " + _manteExtGenericoDA.SQLString(((Almacen)this._Mante)._Codigo);
                            _offlineConfig.InsertDeleteNet(randomId, claveTab, "GESTION", "ALMA_ANALI", 0, orden, cEjercicio, whereParams);
                            orden++;
                        }
                    }
                }
            }
        }
    }
}
