/*
 * Adds offline handling to the Subfamilia maintenance. An After-phase load checks read-only state
 * by fiscal year and code, and for a record being edited it snapshots the keys of its discount
 * lines. An After-phase save compares that snapshot with the current discounts and queues a
 * DESC_SUB delete for each line that is gone. A Before-phase delete queues removal of the record
 * itself and drops its control row. listaDescuentos is filled by _Load and read by _Save.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtSubFamilias : ManteExtGenerico
    {
        /// <summary>
        /// Cached on the first _Delete call and reused afterwards.
        /// </summary>
        private Subfamilia oSubFamilia;
        public ManteExtSubFamilias(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        readonly string tablaExtendida = "CTRL_SUBFA";
        readonly int idTabrel = 23;

        /// <summary>
        /// Discount keys (subfam, linea) captured at load time.
        /// </summary>
        List<OfflineConfig.CamposFiltroExtendido> listaDescuentos = new List<OfflineConfig.CamposFiltroExtendido>();

        public ManteExtSubFamilias(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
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
                    Dictionary<string, string> filtrosWhere = new Dictionary<string, string>
                    {
                        { "ejercicio", _manteExtGenericoDA.SQLString(this.cEjercicio) },
                        { "codigo", _manteExtGenericoDA.SQLString(((Subfamilia)this._Mante)._Codigo) },
                    };
                    this.SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);

                    //INICIO BORRADOS
                    if (((Subfamilia)this._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && this.bSoloLectura == false)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);

                            if (this.bControlBorrados)
                            {
                                // The list is cleared before refilling. A missing discount
                                // collection leaves an empty snapshot, and then no discount is
                                // queued for deletion.
                                listaDescuentos.Clear();
                                if (((Subfamilia)this._Mante)._Descuentos != null && (((Subfamilia)this._Mante)._Descuentos)._Items != null)
                                {
                                    // INICIO BORRADOS DESCUENTOS
                                    listaDescuentos = (((Subfamilia)this._Mante)._Descuentos)._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "subfam", valor1 = t._Subfam, campo2 = "linea", valor2 = t._Linia }).ToList();
                                    // FIN BORRADOS DESCUENTOS
                                }
                            }
                        }
                    }
                }
            }
            return lLoad;
        }

        public override bool _Save()
        {
            // The base save runs before the phase check, so it also runs in the Before phase.
            bool lSave = base._Save();

            if (this._eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            // The discount comparison only runs for a record with a code.
            if (!string.IsNullOrEmpty(((Subfamilia)this._Mante)._Codigo))
            {
                //INICIO CONTROL BORRADOS DESCUENTOS
                GestionarDescuentosBorrados();
                //FIN CONTROL BORRADOS DESCUENTOS
            }

            return lSave;
        }

        public override bool _Delete()
        {
            bool lDelete = true;

            // New records and records awaiting a code are skipped, and true is returned without
            // calling the base delete.
            if (((Subfamilia)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Subfamilia)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oSubFamilia == null)
                {
                    this.oSubFamilia = (Subfamilia)this._Mante;
                }

                lDelete = base._Delete();

                // With an empty code, true is returned instead of the base result.
                if (!string.IsNullOrEmpty(this.oSubFamilia._Codigo))
                {
                    //---------- OFFLINE ----------//
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        if (this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The delete is queued only when the control table holds the code for
                            // this year. The control row is deleted regardless, here with an empty
                            // key column name.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oSubFamilia._Codigo, cEjercicio))
                            {
                                this._offlineConfig.InsertDeleteNet("ARTICULO", this.oSubFamilia._DataBase, this.oSubFamilia._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oSubFamilia._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oSubFamilia._Codigo, "", cEjercicio);
                        }
                    }
                    return lDelete;
                }
            }
            return true;
        }

        // INICIO CONTROL BORRADOS DESCUENTOS
        private void GestionarDescuentosBorrados()
        {
            List<OfflineConfig.CamposFiltroExtendido> listaDescuentosFinales = new List<OfflineConfig.CamposFiltroExtendido>();
            
            if (((Subfamilia)this._Mante)._Descuentos != null && (((Subfamilia)this._Mante)._Descuentos)._Items != null)
            {
                listaDescuentosFinales = (((Subfamilia)this._Mante)._Descuentos)._Items.Select(t => new OfflineConfig.CamposFiltroExtendido { campo1 = "subfam", valor1 = t._Subfam, campo2 = "linea", valor2 = t._Linia }).ToList();

                if (this.bControlBorrados)
                {
                    String Database = "ARTICULO";
                    String idShell = this._offlineConfig.GenerarRandomId();
                    int iOrden = this._offlineConfig.GetNewOrdenDeleteNet(Database);
                    foreach (OfflineConfig.CamposFiltroExtendido oDescuento in this.listaDescuentos)
                    {
                        if (!listaDescuentosFinales.Contains(oDescuento))
                        {
                            // The subfam condition uses the record's current code rather than the
                            // stored valor1.
                            string cWhere = " WHERE linea = " + _manteExtGenericoDA.SQLString(oDescuento.valor2) + " and subfam = " + _manteExtGenericoDA.SQLString(((Subfamilia)this._Mante)._Codigo);
                            this._offlineConfig.InsertDeleteNet(idShell, Database, "COMUNES", "DESC_SUB", 0, iOrden, cEjercicio, cWhere);
                            iOrden += 1;
                        }
                    }
                }
            }
        }
        // FIN CONTROL BORRADOS DESCUENTOS
    }
}
