/*
 * Lazily filters Secundaria lines, keeping input order and dropping lines with a blank _Secundaria
 * or incomplete second-level data.
 */
using System.Collections.Generic;

namespace brinoria.contabilidad.Predefinidos
{
    static class LinqSecundariasPredefinidos
    {
        public static IEnumerable<SecundariasPredefinidos.Secundaria> DescartarLineasIncorrectas(this IEnumerable<SecundariasPredefinidos.Secundaria> lineas)
        {
            foreach (SecundariasPredefinidos.Secundaria linea in lineas)
            {
                if (!string.IsNullOrWhiteSpace(linea._Secundaria))
                {
                    // A line with a blank _Secnivel2 is skipped unless it has _PrimeraSecundaria
                    // set; for example, flag false and _Secnivel2 " " drops it.
                    if (!string.IsNullOrWhiteSpace(linea._Secundaria) && string.IsNullOrWhiteSpace(linea._Secnivel2) && !linea._PrimeraSecundaria)
                        continue;
                    yield return linea;
                }
            }
        }
    }
}
