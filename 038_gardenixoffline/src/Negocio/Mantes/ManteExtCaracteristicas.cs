/*
 * Adds offline-mode handling to the article-characteristics maintenance. After a successful load,
 * it runs a read-only check against CTRL_CARAC, keyed by the current exercise and the record code.
 * In the Before phase of a delete, it checks that control table with the same code and exercise.
 * If the check passes, it calls InsertDeleteNet under the ARTICULO group. It then removes the
 * control row.
 */
using gardenix.offline.DataAccess;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCaracteristicas : ManteExtGenerico
    {
        /// <summary>
        /// Cast of _Mante made on the first delete and kept for later calls on this instance.
        /// </summary>
        private Caracteristica oCarasteristica;

        #region PROPIEDADES
        private readonly string tablaExtendida = "CTRL_CARAC";
        private readonly int idTabrel = 12;

        #endregion

        #region CONSTRUCTORES
        public ManteExtCaracteristicas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtCaracteristicas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }
        #endregion

        #region METODOS

        public override bool _Load()
        {
            bool bLoad = base._Load();
            // Only after a successful base load and only in the After phase.
            if (bLoad && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> identificador = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) }, { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificador);
            }
            return bLoad;
        }
        public override bool _Delete()
        {
            bool bDelete = true;
            // New records and records waiting for a code return true without calling the base
            // delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCarasteristica == null)
                {
                    oCarasteristica = (Caracteristica)_Mante;
                }
                bDelete = base._Delete();
                // An empty code skips the offline work, and the base result is replaced by the
                // final return true.
                if (!string.IsNullOrEmpty(oCarasteristica._Codigo))
                {
                    // The bookkeeping runs only in the Before phase, and only when the control
                    // condition for relation 12 holds.
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCarasteristica._Codigo, cEjercicio, "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oCarasteristica._DataBase, oCarasteristica._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCarasteristica._Codigo));

                        }
                        // Called whether or not the check passed, keyed by code and the current
                        // exercise.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCarasteristica._Codigo, "codigo", cEjercicio);
                    }

                    return bDelete;
                }
            }
            return true;
        }



        #endregion

    }
}
