/*
 * Extends the section maintenance with offline deletion tracking in CTRL_SEC. The relation id is
 * not a fixed value here. Instead, _Load asks RevisarTablaControlManten for the section's control
 * entry, receives the id by reference, and records in esRevisarTablaControlOk whether an entry was
 * found. _Delete relies on that state, so a delete is tracked only after a load of the same
 * record.
 */
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using gardenix.offline.DataAccess;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtSecciones : ManteExtGenerico
    {
        public ManteExtSecciones(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        private readonly string tablaExtendida = "CTRL_SEC";
        private Seccion oSeccion;
        /// <summary>
        /// Filled by reference during _Load; it stays 0 until a load finds a control entry.
        /// </summary>
        private int idTabrel;
        /// <summary>
        /// Result of the control lookup made at load time, reused by _Delete instead of checking
        /// again.
        /// </summary>
        private bool esRevisarTablaControlOk;

        public ManteExtSecciones(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }


        public override bool _Load()
        {

            var lResult = base._Load();
            if (lResult && _eBeforeAfter == TipoExecute.After)
            {

                var dictionaryCondiciones = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };

                // The found id is passed to SoloLecturaOffline only when an entry exists;
                // otherwise the flag is cleared and nothing else happens.
                if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, _Mante._Codigo, ref idTabrel, cEjercicio))
                {
                    var idTabrel_ = new List<string> { _manteExtGenericoDA.SQLString(idTabrel) };
                    SoloLecturaOffline(idTabrel_, tablaExtendida, dictionaryCondiciones);
                    esRevisarTablaControlOk = true;
                    return lResult;
                }

                esRevisarTablaControlOk = false;
            }
            return lResult;
        }

        public override bool _Delete()
        {
            var lResult = true;
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oSeccion is null)
                {
                    oSeccion = (Seccion)_Mante;
                }
                lResult = base._Delete();
                if (!string.IsNullOrEmpty(oSeccion._Codigo))
                {
                    #region controlar borrado
                    // When the flag is set, a MANTENIMIENTOS net delete filtered by code is
                    // queued. The CTRL_SEC row is removed either way, with an empty key column
                    // name.
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if(esRevisarTablaControlOk)
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oSeccion._DataBase, oSeccion._Tabla, 1, cEjercicio,
                                                           " where codigo = " + _manteExtGenericoDA.SQLString(oSeccion._Codigo));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oSeccion._Codigo, "", cEjercicio);
                    }
                    #endregion controlar borrado
                    return lResult;
                }
            }
            return true;
        }
    }
}
