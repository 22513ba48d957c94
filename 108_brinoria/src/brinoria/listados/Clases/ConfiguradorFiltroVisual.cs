/*
 * Holds one filter's visual settings: from and to bounds, a single value, a list of values, and
 * whether the filter is a range, which starts as true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.listados.Clases
{
    public class ConfiguradorFiltroVisual : ICloneable
    {
        public string _Desde { get; set; }
        public string _Hasta { get; set; }
        public string _Unico { get; set; }
        public List<string> _Lista { get; set; }

        public bool _Intervalo { get; set; } = true;

        public object Clone()
        {
            // Clone needs a non-null _Lista and builds a new list from it, so edits to the clone's
            // list leave the original untouched.
            return new ConfiguradorFiltroVisual
            {
                _Desde = _Desde,
                _Hasta = _Hasta,
                _Unico = _Unico,
                _Lista = new List<string>(_Lista),
                _Intervalo = _Intervalo
            };
        }
    }
}
