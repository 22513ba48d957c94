/*
 * Adds offline-mode handling to the colour maintenance, used only when the colours setting is on.
 * After a successful load, it runs a read-only check against CTRL_COLO, keyed by code alone. In
 * the Before phase of a delete, it checks that control table with no exercise or extra key. If the
 * check passes, it calls InsertDeleteNet under the ARTICULO group. It then removes the control row
 * keyed by code.
 */
using gardenix.offline.DataAccess;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtColores : ManteExtGenerico
    {
        /// <summary>
        /// Cast of _Mante made on the first delete and reused on this instance.
        /// </summary>
        private Colores oColor;

        #region PROPIEDADES
        /// <summary>
        /// Convert.ToBoolean turns a null global value into false, which disables the load check.
        /// </summary>
        private readonly bool bTallasYColores;
        private readonly string tablaExtendida = "CTRL_COLO";
        private readonly int idTabrel = 29;
        #endregion

        #region CONSTRUCTORES
        public ManteExtColores(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtColores(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            bTallasYColores = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        }
        #endregion

        #region METODOS

        public override bool _Load()
        {
            bool bLoad = base._Load();
            // The read-only check also needs the colours setting; the delete path does not check
            // that setting.
            if (bLoad && _eBeforeAfter == TipoExecute.After && bTallasYColores)
            {
                Dictionary<string, string> identificadorMaestraColor = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificadorMaestraColor);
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
                if (oColor == null)
                {
                    oColor = (Colores)_Mante;
                }
                bDelete = base._Delete();
                // An empty code skips the offline work, and the method returns true regardless of
                // the base result.
                if (!string.IsNullOrEmpty(oColor._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // Colours are checked by code only, with empty exercise and extra-key
                        // arguments.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oColor._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oColor._DataBase, oColor._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oColor._Codigo));

                        }
                        // Called whether or not the check passed.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oColor._Codigo, "codigo");
                    }

                    return bDelete;
                }
            }
            return true;
        }

      
        #endregion
    }
}
