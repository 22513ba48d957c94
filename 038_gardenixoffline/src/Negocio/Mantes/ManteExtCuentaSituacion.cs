/*
 * Adds offline-mode handling to a record held in `_Mante` as a `CuentaSituacion`, using the
 * control table `CTRL_CINV` and relation id 431. After the base load, `_Load` calls
 * `SoloLecturaOffline` with the fiscal year and the record code. In the Before phase of a delete,
 * `_Delete` may queue an offline delete and then removes the control-table row. Both methods run
 * in the phase given by `_eBeforeAfter`.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System.Collections.Generic;
using gardenix.offline.DataAccess;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCuentaSituacion : ManteExtGenerico
    {
        /// <summary>
        /// Holds the main record, cast once in `_Delete` and kept for later calls on this instance.
        /// </summary>
        private CuentaSituacion oCuentaSituacion = null;

        public ManteExtCuentaSituacion (IMante _mantePrincipal,gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        /// <summary>
        /// Control table and relation id, used both for the read-only lookup and for the delete
        /// control calls.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_CINV";
        private readonly int idTabrel = 431;

        public ManteExtCuentaSituacion(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {
        }

        #region Explotacion
        public override bool _Load()
        {
            bool ret = base._Load();
            if (ret && (_eBeforeAfter == TipoExecute.After))
            {
                Dictionary<string, string> diccionarioWhere = new Dictionary<string, string>()
                {
                    {"ejercicio" , _manteExtGenericoDA.SQLString(cEjercicio)},
                    {"codigo", _manteExtGenericoDA.SQLString( ((CuentaSituacion)_Mante)._Codigo) }
                };

                // The relation id goes through `SQLString` before being passed as the single list
                // entry, like the year and code in the where dictionary.
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, diccionarioWhere);
            }

            return ret;
        }

        public override bool _Delete()
        {
            bool ret = true;

            // Records that are new or still waiting for a code skip the base delete and offline
            // handling, and the method returns true.
            if (((CuentaSituacion)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((CuentaSituacion)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCuentaSituacion == null)
                {
                    oCuentaSituacion = (CuentaSituacion)_Mante;
                }

                ret = base._Delete();

                if (!string.IsNullOrEmpty(oCuentaSituacion._Codigo))
                {
                    // Offline bookkeeping runs only in the Before phase and only when
                    // `CondicionControlMantenimiento` accepts relation 431.
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // When `RevisarTablaControlManten` returns true, a delete filtered by
                        // `codigo` is queued under the key `MANTENIMIENTOS`. The control row is
                        // deleted in either case.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCuentaSituacion._Codigo, cEjercicio,"",""))
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oCuentaSituacion._DataBase, oCuentaSituacion._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oCuentaSituacion._Codigo));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCuentaSituacion._Codigo, "codigo", cEjercicio,"","");
                    }
                    // Returns the base delete result. An empty code falls through to return true.
                    return ret;
                }
            }
            return true;
        }
        #endregion
    }
}
