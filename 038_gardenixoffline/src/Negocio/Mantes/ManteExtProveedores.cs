/*
 * Adds offline control to supplier maintenance (Proveedor) on top of ManteExtGenerico. After a
 * successful load in the After phase, it checks read-only status against control table CTRL_PRO by
 * exercise and code with relation id 48. In either phase, it keeps the supplier's delivery
 * relation in detalle. Saving hands the work to ConfManteProveedores: RegistrosIniciales runs in
 * Before, and ComprobacionesEliminacionDetalles runs in After before the base save. Deletion
 * records a net delete and clears control rows in the Before phase. Dispose and the finalizer drop
 * the detalle reference.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.global;
using brinoria.global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtProveedores : ManteExtGenerico, IDisposable
    {
        #region Variables

        private readonly string tablaExtendida = "CTRL_PRO";
        private readonly int idTabrel = 48;
        /// <summary>
        /// Created lazily on the first save and bound to the supplier cached at that time.
        /// </summary>
        private ConfManteProveedores cnf;

        private Proveedor oProveedor;
        private bool disposed = false;

        /// <summary>
        /// Starts as an empty instance and is replaced in _Load whenever the supplier has a code.
        /// </summary>
        Proveedor.EntregasProveedor detalle = new Proveedor.EntregasProveedor();

        #endregion

        #region Constructor

        public ManteExtProveedores(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtProveedores(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        ~ManteExtProveedores()
        {
            this.Dispose();
        }

        #endregion Constructor

        #region _Events
        public override bool _Load()
        {
            bool rNoError = base._Load();
            if (rNoError && this._eBeforeAfter == TipoExecute.After)
            {
                // Filters by the inherited exercise together with the supplier code, both passed
                // through SQLString.
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    {
                        "ejercicio",
                        this._manteExtGenericoDA.SQLString(base.cEjercicio)
                    },
                    {
                        "codigo",
                        this._manteExtGenericoDA.SQLString(((Proveedor)this._Mante)._Codigo)
                    }
                };
                this.SoloLecturaOffline(new List<string>
                {
                        this._manteExtGenericoDA.SQLString(this.idTabrel)
                }, this.tablaExtendida, filtros);
            }

            // This runs outside the phase check, so it happens in both the Before and After loads.
            if(!string.IsNullOrEmpty(((Proveedor)this._Mante)._Codigo))
            {
                detalle = ((Proveedor)this._Mante)._TRelEntregas;
            }

            return rNoError;
        }

        public override bool _Save()
        {
            bool returnValue = true;

            if (this.oProveedor == null)
            {
                this.oProveedor = (Proveedor)base._Mante;
            }

            if (this.cnf == null)
            {
                this.cnf = new ConfManteProveedores(this.oProveedor);
            }

            // In the Before phase only the initial records are prepared, and true is returned
            // without calling base._Save.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                this.cnf.RegistrosIniciales();
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                // The detail-removal checks run before the base save in the After phase, and the
                // base result is returned.
                this.cnf.ComprobacionesEliminacionDetalles();
                returnValue = base._Save();
            }

            return returnValue;
        }
        public override bool _Delete()
        {
            bool returnValue = true;


            // Suppliers that are still new or waiting for a code skip deletion work and return
            // true.
            if (((Proveedor)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Proveedor)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                if (this.oProveedor == null) { this.oProveedor = (Proveedor)base._Mante; }
                returnValue = base._Delete();

                if (!string.IsNullOrEmpty(this.oProveedor._Codigo))
                {
                    // Offline bookkeeping happens in the Before phase, and only when maintenance
                    // control holds for relation id 48.
                    if (this._eBeforeAfter == TipoExecute.Before && this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oProveedor._Codigo, this.cEjercicio, "", ""))
                        {
                            this._offlineConfig.InsertDeleteNet("PROVEED", this.oProveedor._DataBase, this.oProveedor._Tabla, 1, this.cEjercicio,
                                                                " Where codigo = " + this._manteExtGenericoDA.SQLString(this.oProveedor._Codigo));
                        }

                        // Runs whenever the condition holds, whether or not a control row was
                        // found above.
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oProveedor._Codigo, "", this.cEjercicio, "", "");
                    }

                    return returnValue;
                }

            }


            return true;

        }

        #endregion _Events

        // DISPOSE Clases desechables
        public void Dispose()
        {
            // Later calls find disposed set and do nothing.
            if (!disposed)
            {
                if (detalle != null) { detalle = null; }

                disposed = true;
            }
        }

    }
}
