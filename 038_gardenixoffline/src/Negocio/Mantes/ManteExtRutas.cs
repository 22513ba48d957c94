/*
 * Extends the route maintenance so that zones removed from a route are propagated offline. When an
 * existing route is loaded for editing with deletion control enabled, its zone codes are copied
 * into listaZonas. After the save, each code missing from the route's current zones queues a net
 * delete on COMUNES.ZONAS. Load also passes the CTRL_RUTAS entry to SoloLecturaOffline, and Delete
 * queues a net delete of the route itself and clears its control row. The zone snapshot ties _Load
 * to the following _Save, so a save only sees removals made since the last load.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Mantes;
using brinoria.cliente;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static brinoria.cliente.Ruta.ZonasRuta;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtRutas : ManteExtGenerico
    {
        public ManteExtRutas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        private readonly string tablaExtendida = "CTRL_RUTAS";
        readonly int idTabrel = 43;
        /// <summary>
        /// Zone codes captured at load time, which GestionarZonasBorradas uses as its baseline for
        /// comparison.
        /// </summary>
        private BindingList<string> listaZonas = new BindingList<string>();
        /// <summary>
        /// After an editing load, this points at the route's own zone items.
        /// </summary>
        private BindingList<ZonaRuta> zonas = new BindingList<ZonaRuta>();
        private Ruta oRuta;
        public ManteExtRutas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            var lResult = base._Load();

            if (lResult && _eBeforeAfter == TipoExecute.After)
            {
                var dictionaryCondiciones = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };
                var idTabrel_ = new List<string> { _manteExtGenericoDA.SQLString(idTabrel) };
                SoloLecturaOffline(idTabrel_, tablaExtendida, dictionaryCondiciones);

                // Snapshots are taken only for a record opened for editing, not for new ones.
                if (((brinoria.ewbase.ewMante)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    zonas.Clear();
                    zonas = ((Ruta)_Mante)._ZonasRuta._Items;

                    // ControlBorradosOffline sets bControlBorrados, and listaZonas is refilled
                    // only when it is set. Without deletion control, the previous snapshot is left
                    // as it was.
                    if (!bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, dictionaryCondiciones);
                        if (bControlBorrados)
                        {
                            listaZonas.Clear();
                            foreach (var zona in zonas)
                                listaZonas.Add(zona._Zona);
                        }
                    }
                }
            }
            return lResult;
        }

        /// <summary>
        /// In the Before phase this returns true regardless of the base save. Zone removals are
        /// handled only in the After phase, once the route has a code, and the base result is
        /// returned then.
        /// </summary>
        public override bool _Save()
        {
            var lResult = base._Save();
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            if (oRuta is null)
            {
                oRuta = (Ruta)_Mante;
            }

            if(!string.IsNullOrEmpty(oRuta._Codigo))
            {
                GestionarZonasBorradas();
            }

            return lResult;
        }
        /// <summary>
        /// For a route with a code, a Before-phase delete queues a CLIENTES net delete filtered by
        /// code and clears the CTRL_RUTAS row, passing an empty key column name.
        /// </summary>
        public override bool _Delete()
        {
            var lResult = true;
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oRuta is null)
                {
                    oRuta = (Ruta)_Mante;
                }
                lResult = base._Delete();
                if (!string.IsNullOrEmpty(oRuta._Codigo))
                {
                    #region controlar borrado
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oRuta._Codigo, cEjercicio))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oRuta._DataBase, oRuta._Tabla, 1, cEjercicio,
                                                           " where codigo = " + _manteExtGenericoDA.SQLString(oRuta._Codigo));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oRuta._Codigo, "", cEjercicio);
                    }
                    #endregion controlar borrado
                    return lResult;
                }
            }
            return true;
        }

        
        /// <summary>
        /// Worked example: loaded zones Z1, Z2 and Z3 with saved zones Z1 and Z3 give one entry for
        /// Z2, with a where clause on zona and ruta. All entries in one save share one random id
        /// and take consecutive order numbers, starting from GetNewOrdenDeleteNet for CLIENTES.
        /// </summary>
        private void GestionarZonasBorradas()
        {
            var listaZonasFinal = GetZonasFinales();

            #region control borrado
            if (bControlBorrados)
            {
                string tabla = "CLIENTES";
                string idUnico = _offlineConfig.GenerarRandomId();
                int nOrden = _offlineConfig.GetNewOrdenDeleteNet(tabla);
                foreach (string zona in listaZonas)
                {
                    if (!listaZonasFinal.Contains(zona))
                    {
                        string whereClause = " WHERE zona = " + _manteExtGenericoDA.SQLString(zona) + " AND ruta = " + _manteExtGenericoDA.SQLString(oRuta._Codigo);
                        _offlineConfig.InsertDeleteNet(idUnico, tabla, "COMUNES", "ZONAS", 0, nOrden, cEjercicio, whereClause);
                        // The order advances only for zones actually queued, so the numbers in a
                        // batch have no gaps.
                        ++nOrden;
                    }
                }
            }
            #endregion control borrado
        }

        /// <summary>
        /// Rebuilds the zone codes from the route's current items at save time. An empty route
        /// yields an empty list, so every snapshotted zone counts as removed.
        /// </summary>
        private List<string> GetZonasFinales()
        {
            List<string> zonasFinal = new List<string>();
            foreach(var zona in oRuta._ZonasRuta._Items)
            {
                zonasFinal.Add(zona._Zona);
            }
            return zonasFinal;
        }
    }
}
