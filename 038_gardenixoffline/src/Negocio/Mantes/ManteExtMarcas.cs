/*
 * Adds offline control to the brand maintenance. After a successful base load it applies read-only
 * rules keyed by fiscal year and code. Deleting an existing brand runs the base delete in each
 * phase. In the before phase, when control is enabled for idTabrel, it also queues a delete of the
 * brand row under the ARTICULO source and removes the brand's control entry.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtMarcas : ManteExtGenerico
    {
        /// <summary>
        /// Chains to the data-access constructor, then attaches the main record.
        /// </summary>
        public ManteExtMarcas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        #region Variables
        private readonly string tablaExtendida = "CTRL_MARCA";
        private readonly int idTabrel = 16;
        /// <summary>
        /// Cached on the first delete so that both phases refer to the same record.
        /// </summary>
        private Marca oMarca = null;
        #endregion

        #region Constructor

        public ManteExtMarcas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        #endregion

        #region eventos mantenimiento

        public override bool _Load()
        {
            bool bResultado = base._Load();
            if (bResultado && _eBeforeAfter == TipoExecute.After)
            {
                #region Restricciones SoloLectura
                Dictionary<string, string> dic_params = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio, 0,' ',false)},
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo, 0,' ',false)},
                };
                List<string> parametros = new List<string>()
                    {
                        _manteExtGenericoDA.SQLString(idTabrel,0,' ',false),
                    };
                SoloLecturaOffline(parametros, tablaExtendida, dic_params);
                #endregion
            }
            return bResultado;
        }
        public override bool _Delete()
        {
            bool bResultado = true;

            // New records and records still awaiting a code skip everything and return true.
            if (((Marca)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Marca)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oMarca == null)
                {
                    this.oMarca = (Marca)this._Mante;
                }

                bResultado = base._Delete();

                if (!string.IsNullOrEmpty(oMarca._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // A delete is queued only when the control-table check for this code and
                        // year is true; the entry is removed either way.
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oMarca._Codigo, this.cEjercicio, "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oMarca._DataBase, oMarca._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oMarca._Codigo, 0, ' ', false));
                        }
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oMarca._Codigo, "codigo", this.cEjercicio, "", "");
                    }
                }
                else
                {
                    // An empty code returns true, ignoring the base delete result.
                    return true;
                }
            }
            return bResultado;
        }

        #endregion
    }
}
