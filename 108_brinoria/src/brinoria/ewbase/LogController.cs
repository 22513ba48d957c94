/*
 * Classifies a record change by comparing an old and a new field dictionary, and raises
 * _LogAsignado only when something changed. _Log is the entry point. LogMovimientos decides the
 * movement type and calls itself for fields that hold a nested dictionary or a list of
 * dictionaries. A null old set means a new record, a null new set means a deletion, and two sets
 * are compared field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.enumerations;

namespace brinoria.ewbase
{
    public class LogController
    {
        #region ---------------------------eventos------------------------------
        public event _LogAsignado_Handler _LogAsignado;
        #endregion

        #region ---------------------------constructores------------------------------
        public LogController()
        {
        }
        #endregion

        #region ---------------------------metodos------------------------------
        #region ------------(metodos publicos)--------------
        /// <summary>
        /// Two null arguments leave NingunCambio, and no event is raised. The return value is true
        /// in every case, so callers learn of a change only through the event.
        /// </summary>
        public bool _Log(object toEntidad, Dictionary<string, object> toValuesOld, Dictionary<string, object> toValuesNew)
        {
            eLogTipoMovimiento laLogMovimiento = eLogTipoMovimiento.NingunCambio;

            if (toValuesOld != null || toValuesNew != null)
                laLogMovimiento = LogMovimientos(toValuesOld, toValuesNew);

            if (laLogMovimiento != eLogTipoMovimiento.NingunCambio)
                _LogAsignado?.Invoke(laLogMovimiento, toEntidad, toValuesOld, toValuesNew);

            return true;
        }
        #endregion

        #region ------------(metodos privados)--------------
        /// <summary>
        /// Plain fields are compared first: both sets are filtered, ordered by key and matched pair
        /// by pair, so a different key set or value gives Modificacion at once. For example,
        /// {A:1,B:"x"} against {A:1,B:"y"} returns Modificacion without looking at nested fields.
        /// Values are compared with Equals, so a boxed int 5 matches another boxed int 5 but not a
        /// long 5.
        /// </summary>
        private eLogTipoMovimiento LogMovimientos(Dictionary<string, object> toValuesOld, Dictionary<string, object> toValuesNew)
        {
            eLogTipoMovimiento laLogMovimiento = eLogTipoMovimiento.NingunCambio;

            if (toValuesOld == null && toValuesNew != null)
                laLogMovimiento = eLogTipoMovimiento.Nuevo;

            else if (toValuesOld != null && toValuesNew == null)
                laLogMovimiento = eLogTipoMovimiento.Borrado;

            else if (toValuesOld != null && toValuesNew != null)
            {
                //Añadido para excluir los campos que contienen Diccionarios (campos ligados en el log)
                var lstExcluidos = toValuesOld.ToList().Where(p => p.Value != null && (p.Value.GetType() == typeof(Dictionary<string, object>) || p.Value.GetType() == typeof(List<Dictionary<string, object>>))).Select(p => p.Key).ToList();

                //Siempre tiene que haber cambios
                if (!toValuesOld.Where(p => lstExcluidos is null || !lstExcluidos.Contains(p.Key)).OrderBy(k => k.Key).SequenceEqual(toValuesNew.Where(p => lstExcluidos is null || !lstExcluidos.Contains(p.Key)).OrderBy(k => k.Key)))
                    return eLogTipoMovimiento.Modificacion;

                // Nested fields are picked from the old values by exact runtime type, so a
                // subclass of Dictionary is compared as a plain field. The loop stops at the first
                // Modificacion.
                if (lstExcluidos != null && lstExcluidos.Count() > 0)
                {
                    foreach (string item in lstExcluidos)
                    {
                        // A nested field is checked only when its old value is non-null and both
                        // sets contain the key; otherwise it is skipped.
                        if (toValuesOld[item] != null && toValuesOld.ContainsKey(item) && toValuesNew.ContainsKey(item))
                        {
                            // A nested dictionary counts as changed whenever the recursive call
                            // reports anything but NingunCambio, so a nested new value of null
                            // (Borrado) also becomes Modificacion.
                            if (toValuesOld[item] is Dictionary<string, object>)
                                laLogMovimiento = LogMovimientos((Dictionary<string, object>)toValuesOld[item], (Dictionary<string, object>)toValuesNew[item]) == eLogTipoMovimiento.NingunCambio ? eLogTipoMovimiento.NingunCambio : eLogTipoMovimiento.Modificacion;
                            else if (toValuesOld[item] is List<Dictionary<string, object>>)
                            {
                                // Lists of different lengths count as Modificacion without their
                                // items being compared. Lists of equal length are compared item by
                                // item at the same index, so a reordering also counts as a change.
                                int lnCountOldList = ((List<Dictionary<string, object>>)toValuesOld[item]).Count();
                                int lnCountNewList = ((List<Dictionary<string, object>>)toValuesNew[item]).Count();

                                // el count es distinto
                                if (lnCountOldList != lnCountNewList)
                                    laLogMovimiento = eLogTipoMovimiento.Modificacion;
                                else
                                {
                                    // como el count es el mismo; tenemos que comprobar si hay algun cambio
                                    for (int i = 0; i < lnCountOldList; i++)
                                    {
                                        laLogMovimiento = LogMovimientos(((List<Dictionary<string, object>>)toValuesOld[item])[i], ((List<Dictionary<string, object>>)toValuesNew[item])[i]);

                                        // ya tenemos cambios; rompemos el bucle
                                        if (laLogMovimiento == eLogTipoMovimiento.Modificacion)
                                            break;
                                    }
                                }
                            }

                            // ya tenemos algun cambio; ya no hay mas que comprobar
                            // rompemos el bucle
                            if (laLogMovimiento == eLogTipoMovimiento.Modificacion)
                                break;
                        }
                    }
                }
            }

            return laLogMovimiento;
        }
        #endregion
        #endregion

        /// <summary>
        /// Receives the detected movement together with the entity and both dictionaries exactly as
        /// they were passed to _Log.
        /// </summary>
        public delegate void _LogAsignado_Handler(eLogTipoMovimiento teLogMovimiento, object toEntidad, Dictionary<string, object> toLogOld, Dictionary<string, object> toLogNew);
    }
}
