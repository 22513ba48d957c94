/*
 * Adds offline-mode handling to the sales-channel maintenance. After a load, it runs a read-only
 * check against CTRL_CAN, keyed by code and company. Before deleting a stored channel, it checks
 * that control table and, if the check passes, calls InsertDeleteNet under the CLIENTES group. It
 * then removes the control row. The company is taken from the global wc_empresa variable when the
 * object is built.
 */
using gardenix.offline.DataAccess;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCanales : ManteExtGenerico
    {
        private Canal oCanal;

        #region PROPIEDADES
        /// <summary>
        /// Control table and relation id shared by the load check and the delete bookkeeping, so
        /// both always refer to the same entry.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_CAN";
        private readonly int idTabrel = 253;

        #endregion

        #region CONSTRUCTORES
        public ManteExtCanales(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtCanales(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            // Set once at construction, so every load and delete on this instance uses the company
            // active at that moment.
            cEmpresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
        }
        #endregion

        #region METODOS

        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> identificador = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }, { "empresa", _manteExtGenericoDA.SQLString(cEmpresa) } };
                // The relation id is formatted with SQLString, the same as the identifier values.
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificador);
            }
            return bLoad;
        }
        public override bool _Delete()
        {
            bool bDelete = true;
            // New records and records waiting for a code have nothing stored offline, so they
            // return true without running the base delete.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCanal == null)
                {
                    oCanal = (Canal)_Mante;
                }
                bDelete = base._Delete();
                // With an empty code the base result is ignored and the method returns true at the
                // end.
                if (!string.IsNullOrEmpty(oCanal._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {

                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCanal._Codigo, "", "empresa", cEmpresa))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oCanal._DataBase, oCanal._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCanal._Codigo));

                        }
                        // Called whether or not the check passed; here the company comes from the
                        // channel's own _Empresa, while the check above used cEmpresa.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCanal._Codigo, "", "", "empresa" , oCanal._Empresa);
                    }

                    return bDelete;
                }
            }
            return true;
        }



        #endregion
    }
}
