/*
 * For a _Codigo, _Vacaciones tests a date; the second overload also fills the two DateTime ref
 * arguments tdFechaIVaca and tdFechaFVaca.
 */
using System;

namespace brinoria.interficies
{
    public interface IVacaciones
    {
        string _Codigo { get; set; }
        bool _GirosMesesCompletos { get; set; }
        bool _Vacaciones(DateTime tdFecha);
        bool _Vacaciones(DateTime tdFecha, ref DateTime tdFechaIVaca, ref DateTime tdFechaFVaca);
    }
}
