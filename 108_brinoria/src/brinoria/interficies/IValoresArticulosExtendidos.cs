/*
 * Holds article, unit, weight and lot values; _Caducidad is nullable, so an entry may have no
 * date.
 */
using System;

namespace brinoria.interficies
{
    public interface IValoresArticulosExtendidos
    {
        string    _Articulo { get; set; }
        decimal   _Unidades { get; set; }
        decimal   _Peso { get; set; }
        string    _Lote { get; set; }
        DateTime? _Caducidad { get; set; }
    }
}
