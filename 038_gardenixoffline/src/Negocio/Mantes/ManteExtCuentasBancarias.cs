/*
 * Adds offline control to the CuentaBancaria maintenance. After a successful load, it checks the
 * control table by fiscal year and account code to decide whether the record is read-only. Before
 * a delete, it records the removal through InsertDeleteNet and drops the control row. The main
 * maintenance object comes from the two-argument constructor and is cast to CuentaBancaria
 * wherever it is read.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCuentasBancarias : ManteExtGenerico
    {
        /// <summary>
        /// Cached main record. It is set on the first _Delete call and reused by later calls.
        /// </summary>
        private CuentaBancaria oCuentaBancaria;

        public ManteExtCuentasBancarias(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        /// <summary>
        /// Control table name and relation identifier passed to every offline check below. Both are
        /// fixed for this screen.
        /// </summary>
        readonly string tablaExtendida = "CTRL_BANC";
        readonly int idTabrel = 109;

        public ManteExtCuentasBancarias(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        public override bool _Load()
        {
            // The base load always runs first. The offline read-only check only follows when the
            // base load succeeds, and only in the After phase.
            bool lLoad = base._Load();
            if (lLoad)
            {
                //---------- OFFLINE ----------//
                if (this._eBeforeAfter == TipoExecute.After)
                {
                    Dictionary<string, string> filtrosWhere = new Dictionary<string, string>
                    {
                        { "ejercicio", _manteExtGenericoDA.SQLString(this.cEjercicio) },
                        { "codigo", _manteExtGenericoDA.SQLString(((CuentaBancaria)this._Mante)._Codigo) },
                    };
                    this.SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);
                }
            }
            return lLoad;
        }

        public override bool _Delete()
        {
            bool lDelete = true;

            // New records and records still waiting for a code are skipped. The method returns
            // true without calling the base delete.
            if (((CuentaBancaria)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((CuentaBancaria)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oCuentaBancaria == null)
                {
                    this.oCuentaBancaria = (CuentaBancaria)this._Mante;
                }

                lDelete = base._Delete();

                // With an empty code, the base result is discarded and true is returned. Otherwise
                // the base result is returned after the offline steps.
                if (!string.IsNullOrEmpty(this.oCuentaBancaria._Codigo))
                {
                    //---------- OFFLINE ----------//
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        if (this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The delete is only queued when the control table holds this code for
                            // the current year. The control row is removed in either case.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oCuentaBancaria._Codigo, cEjercicio))
                            {
                                this._offlineConfig.InsertDeleteNet("MANTENIMIENTOS", this.oCuentaBancaria._DataBase, this.oCuentaBancaria._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oCuentaBancaria._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oCuentaBancaria._Codigo, "codigo", cEjercicio);
                        }
                    }
                    return lDelete;
                }
            }
            return true;
        }
    }
}
