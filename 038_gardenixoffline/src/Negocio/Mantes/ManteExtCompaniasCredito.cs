/*
 * Adds offline-mode handling to the credit-company maintenance. After a successful load, it runs a
 * read-only check against CTRL_CCRED, keyed by the current exercise and the record code. In the
 * Before phase of a delete, it checks that control table with the same keys. If the check passes,
 * it calls InsertDeleteNet under the CLIENTES group. It then removes the control row for that code
 * and exercise.
 */
using gardenix.offline.DataAccess;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCompaniasCredito : ManteExtGenerico
    {
        /// <summary>
        /// Cast of _Mante made on the first delete and kept for later calls on this instance.
        /// </summary>
        private CompaniaCredito oCompaniaCredito;

        #region PROPIEDADES
        private readonly string tablaExtendida = "CTRL_CCRED";
        private readonly int idTabrel = 362;

        #endregion

        #region CONSTRUCTORES
        public ManteExtCompaniasCredito(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtCompaniasCredito(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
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
            // Records still being entered or waiting for a code have no stored data, so they
            // return true without calling the base delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCompaniaCredito == null)
                {
                    oCompaniaCredito = (CompaniaCredito)_Mante;
                }
                bDelete = base._Delete();
                // With an empty code the base result is dropped and the final return true is
                // reached.
                if (!string.IsNullOrEmpty(oCompaniaCredito._Codigo))
                {
                    // Bookkeeping is limited to the Before phase and to cases where relation 362
                    // passes the control condition.
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCompaniaCredito._Codigo, cEjercicio, "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oCompaniaCredito._DataBase, oCompaniaCredito._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCompaniaCredito._Codigo));

                        }
                        // Called whether or not the check passed, with the same code and exercise.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCompaniaCredito._Codigo, "codigo", cEjercicio);
                    }

                    return bDelete;
                }
            }
            return true;
        }
        #endregion
    }
}
