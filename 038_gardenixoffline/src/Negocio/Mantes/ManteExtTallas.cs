/*
 * Adds offline handling to the Talla maintenance. An After-phase load checks read-only state by
 * code, but only when the global wl_color setting is true. A Before-phase delete queues removal of
 * the record and drops its control row. Unlike the year-keyed screens, the control table lookups
 * here take no fiscal year.
 */
using gardenix.offline.DataAccess;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtTallas : ManteExtGenerico
    {
        private Talla oTalla;

        /// <summary>
        /// Read once in the constructor from the global variable wl_color. A later change to that
        /// variable is not seen by this instance.
        /// </summary>
        private readonly bool bTallasYColores;

        public ManteExtTallas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        readonly string tablaExtendida = "CTRL_TALL";
        readonly int idTabrel = 30;

        public ManteExtTallas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            this.bTallasYColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        }

        public override bool _Load()
        {
            bool lLoad = base._Load();
            if (lLoad)
            {
                //---------- OFFLINE ----------//
                if (this._eBeforeAfter == TipoExecute.After)
                {
                    // When the setting is false, no read-only check is made and the record stays
                    // as the base load left it.
                    if (this.bTallasYColores)
                    {
                        Dictionary<string, string> filtrosWhere = new Dictionary<string, string>
                        {
                            { "codigo", _manteExtGenericoDA.SQLString(((Talla)this._Mante)._Codigo) },
                        };
                        this.SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, this.tablaExtendida, filtrosWhere);
                    }
                }
            }
            return lLoad;
        }

        public override bool _Delete()
        {
            bool lDelete = true;

            // New records and records awaiting a code are skipped, and true is returned without
            // calling the base delete.
            if (((Talla)this._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Talla)this._Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oTalla == null)
                {
                    this.oTalla = (Talla)this._Mante;
                }

                lDelete = base._Delete();

                if (!string.IsNullOrEmpty(this.oTalla._Codigo))
                {
                    //---------- OFFLINE ----------//
                    if (this._eBeforeAfter == TipoExecute.Before)
                    {
                        if (this._offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The delete is queued only when the control table holds this code.
                            // The control row is deleted either way, and cEjercicio is still
                            // passed to InsertDeleteNet.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oTalla._Codigo))
                            {
                                this._offlineConfig.InsertDeleteNet("ARTICULO", this.oTalla._DataBase, this.oTalla._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oTalla._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oTalla._Codigo, "codigo");
                        }
                    }
                    // Returns the base result after the offline steps. An empty code falls through
                    // to return true instead.
                    return lDelete;
                }
            }
            return true;
        }
    }
}
